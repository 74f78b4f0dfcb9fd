/*
 * Drives the test-definition window through its numeric parameter editor and checks what the user
 * sees. The constructor opens a window and adds one parameter row, which every test then edits
 * through the Pane, Row, Editor and Default lookups. These lookups search the live control tree on
 * each read, so they follow the window after it is replaced. Dialog work goes through InDialog: it
 * registers a Gui.WhenShown handler before pressing the button, lets the steps use AddRow on the
 * open dialog, reads its rows and closes it. The string and resource tests also call the static
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Xunit;

namespace ApplicationTest.Tests
{
	public class NumericPropertyTests : IDisposable
	{
		readonly Gui gui = new Gui();
		/// <summary>
		/// Not readonly: the round-trip test points it at the reopened window, and every lookup
		/// below reads it.
		/// </summary>
		TestCreationForm window;

		public NumericPropertyTests()
		{
			window = gui.New();
			Click(Pane, "button_Add");
		}

		public void Dispose() { gui.Dispose(); }

		Control Pane { get { return Gui.All(window).OfType<TestParamCollectionEditPane>().Single(); } }
		Control Row { get { return Gui.Find<Control>(Pane, "editors").Controls[0]; } }
		/// <summary>
		/// Single throws unless exactly one numeric editor exists, so this fails once the row's
		/// type no longer shows that editor.
		/// </summary>
		Control Editor { get { return Gui.All(window).OfType<NumericParamPropertyEditor>().Single(); } }
		Control Default { get { return Gui.Find<Control>(Row, "textBox_NumDefault"); } }

		static void Click(Control parent, string button) { Gui.Find<Button>(parent, button).PerformClick(); }

		void Set(string field, string text) { Gui.Type(Gui.Find<Control>(Editor, field), text); }

		/// <summary>
		/// Read in the order Min, Max, Digits, Unit, which is the order of the round-trip
		/// assertion's expected array.
		/// </summary>
		string[] Fields { get { return new[] { "textBox_Min", "textBox_Max", "textBox_Digits", "comboBox_Unit" }.Select(f => Gui.Find<Control>(Editor, f).Text).ToArray(); } }

		/// <summary>What each row of a list dialog shows, its fields left to right.</summary>
		public static string[] Rows(Form dialog)
		{
			// Radio buttons carry the row selection, not a value, so they are left out. A row
			// whose fields are 1 and LOW gives "1 LOW"; a row with one empty field gives an empty
			// string.
			return Gui.Find<Control>(dialog, "basepanel").Controls.Cast<Control>()
				.Select(r => string.Join(" ", r.Controls.Cast<Control>().Where(c => !(c is RadioButton)).OrderBy(c => c.Left).Select(c => c.Text))).ToArray();
		}

		/// <summary>Adds a row to a list dialog and types the texts into its fields, left to right.</summary>
		public static void AddRow(Form dialog, params string[] texts)
		{
			Click(dialog, "button_Add");
			// The row just added is taken to be the last child of basepanel.
			Control row = Gui.Find<Control>(dialog, "basepanel").Controls.Cast<Control>().Last();
			// Only text boxes are filled, in the order of their left edges. Combo boxes in the row
			// are skipped, and passing more texts than there are text boxes throws.
			Control[] fields = row.Controls.Cast<Control>().Where(c => c is TextBoxBase).OrderBy(c => c.Left).ToArray();
			for (int i = 0; i < texts.Length; i++) Gui.Type(fields[i], texts[i]);
		}

		/// <summary>Presses the button, runs the steps in the dialog it opens, closes it; returns the rows it showed.</summary>
		public static string[] InDialog<T>(Control editor, string button, Action<T> steps) where T : Form
		{
			string[] rows = null;
			// Registered before the click because the click returns only after the modal dialog
			// closes. The rows are read inside the handler while the dialog is still open. If no
			// dialog of type T appears, rows stays null.
			Gui.WhenShown<T>(dialog =>
			{
				steps(dialog);
				rows = Rows(dialog);
				Click(dialog, "buttonClose");
			});
			Click(editor, button);
			return rows;
		}

		/// <summary>The typical values the default field's menu offers; picks the given one.</summary>
		string[] Offered(string pick)
		{
			ContextMenuStrip menu = Default.ContextMenuStrip;
			// The menu is shown at the field's top-left corner before its items are read, and
			// closed after the pick.
			menu.Show(Default, Point.Empty);
			// Only entries ending in " V" are kept, so other menu items drop out. The Single below
			// throws if pick is not among the items.
			string[] offered = menu.Items.OfType<ToolStripMenuItem>().Select(i => i.Text).Where(t => t.EndsWith(" V")).ToArray();
			menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == pick).PerformClick();
			menu.Close();
			return offered;
		}

		[Fact]
		public void RangeDigitsUnitTypicalsAndSymbolsAreWrittenCheckedAndKeptOverSaveAndReopen()
		{
			// With the range 0 to 10, typing 20 as the default is reported and the field falls
			// back to 0.
			Set("textBox_Min", "0");
			Set("textBox_Max", "10");
			Set("textBox_Digits", "3");
			Set("comboBox_Unit", "V");
			Gui.Type(Default, "20");
			Assert.Equal(new[] { "The default value 20 of parameter \"Param1\" is outside its range (0 to 10)." }, gui.Messages.Texts);
			Assert.Equal("0", Default.Text);

			string[] typicals = InDialog<TypicalValueEditDialog>(Editor, "buttonTypicalEdit", d =>
			{
				// Rows 1, 5 and 2 are added, plus an empty row that Delete removes again.
				// Selecting the second row (5) and moving it down gives 1, 2, 5.
				AddRow(d, "1");
				AddRow(d, "5");
				AddRow(d, "2");
				Click(d, "button_Add");
				Click(d, "button_Delete");
				Gui.Find<RadioButton>(Gui.Find<Control>(d, "basepanel").Controls[1], "radioButton_Selected").PerformClick();
				Click(d, "button_Down");
			});
			Assert.Equal(new[] { "1", "2", "5" }, typicals);
			// Picking 2 V from the default field's menu writes 2 into the field.
			Assert.Equal(new[] { "1 V", "2 V", "5 V" }, Offered("2 V"));
			Assert.Equal("2", Default.Text);
			InDialog<ValueAliasEditDialog>(Editor, "buttonSymbolEdit", d => { AddRow(d, "1", "LOW"); AddRow(d, "5", "HIGH"); });

			Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
			// Reopens the one stored definition. DoEvents lets the new window finish showing
			// before it is taken as the last window.
			gui.Coordinator.OpenDefinition(gui.Fixture.Catalog.Categorize().Single(), gui.Host);
			Application.DoEvents();
			window = gui.Windows.Last();
			// Selecting the row fills the numeric editor with that row's properties again.
			Gui.Find<RadioButton>(Row, "radioButton_Selected").PerformClick();
			Assert.Equal(new[] { "0", "10", "3", "V" }, Fields);
			Assert.Equal("2", Default.Text);
			Assert.Equal(new[] { "1", "2", "5" }, InDialog<TypicalValueEditDialog>(Editor, "buttonTypicalEdit", d => { }));
			Assert.Equal(new[] { "1 LOW", "5 HIGH" }, InDialog<ValueAliasEditDialog>(Editor, "buttonSymbolEdit", d => { }));
			// Only the out-of-range message from the start remains; saving and reopening add none.
			Assert.Single(gui.Messages.Texts);
		}

		[Fact]
		public void ADefaultLeftOutOfRangeIsReportedOncePerChangeAndPerClosedSymbolsDialog()
		{
			// A default of 8 followed by a maximum of 5 leaves the default out of range and gives
			// one message. Reselecting the row three times adds nothing, but closing the symbols
			// dialog repeats the same text once.
			Gui.Type(Default, "8");
			Set("textBox_Max", "5");
			Assert.Single(gui.Messages.Texts);
			for (int i = 0; i < 3; i++) Gui.Find<RadioButton>(Row, "radioButton_Selected").PerformClick();
			InDialog<ValueAliasEditDialog>(Editor, "buttonSymbolEdit", d => AddRow(d, "1", "LOW"));
			Assert.Equal(2, gui.Messages.Texts.Count);
			Assert.Equal(gui.Messages.Texts[0], gui.Messages.Texts[1]);
		}

		[Theory]
		[InlineData("1", "", "Every symbol of \"Param1\" needs a name.", 0)]
		[InlineData("abc", "LOW", null, 1)]
		public void AnEmptySymbolOrANonNumberIsReportedAndTheSymbolsDialogStaysOpen(string value, string symbol, string message, int boxes)
		{
			bool stayedOpen = false;
			int shownBoxes = 0;
			// In the first case an empty symbol name is reported through gui.Messages when closing
			// is tried. In the second, the non-number abc is reported by one message box and
			// stored as 0, as the last assertion expects.
			Gui.WhenShown<ValueAliasEditDialog>(d =>
			{
				// The rows of a dialog built before the messenger was set report through a message box.
				Timer timer = new Timer { Interval = 50 };
				timer.Tick += delegate
				{
					// The symbols dialog is modal itself, so it is excluded. The timer answers
					// only the first other modal box and then stops.
					Form shown = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Visible && f.Modal && f != d);
					if (shown == null) return;
					timer.Dispose();
					shownBoxes++;
					Gui.All(shown).OfType<Button>().Single().PerformClick();
				};
				timer.Start();
				AddRow(d, value, symbol);
				// Only the empty-symbol case tries to close early; the dialog must still be
				// visible afterwards.
				if (symbol.Length == 0) Click(d, "buttonClose");
				stayedOpen = d.Visible;
				// Naming the symbol LOW lets the final close go through in both cases.
				Gui.Type(Gui.Find<Control>(d, "textBoxAlias"), "LOW");
				Click(d, "buttonClose");
				timer.Dispose();
			});
			Click(Editor, "buttonSymbolEdit");
			Assert.True(stayedOpen);
			Assert.Equal(message == null ? new string[0] : new[] { message }, gui.Messages.Texts);
			Assert.Equal(boxes, shownBoxes);
			Assert.Equal(new[] { (value == "abc" ? "0" : value) + " LOW" }, InDialog<ValueAliasEditDialog>(Editor, "buttonSymbolEdit", d => { }));
		}

		/// <summary>
		/// Counts the calls of Told; a handler that was removed again must leave it at 0.
		/// </summary>
		int told;

		void Told(object sender, System.ComponentModel.CancelEventArgs e) { told++; }

		[Fact]
		public void ATypicalValuesHandlerRemovedAgainIsNotToldOfTheClose()
		{
			TypicalValueEditController typicals = new TypicalValueEditController(new IQualifiedDouble[0], 3, 1E-3, PhysicalUnit.Parse("V"), window);
			typicals.Completing += Told;
			typicals.Completing -= Told;
			Gui.WhenShown<TypicalValueEditDialog>(d => Click(d, "buttonClose"));
			// Invoke shows the typical-values dialog, which the handler closes at once.
			typicals.Invoke();
			Assert.Equal(0, told);
		}

		[Theory]
		[InlineData("buttonTypicalEdit", typeof(TypicalValueEditDialog))]
		[InlineData("buttonSymbolEdit", typeof(ValueAliasEditDialog))]
		public void EditSelectOnAFocusedButtonOpensItsDialog(string button, Type dialog)
		{
			Form opened = null;
			// Any form is caught, so the assertion checks which dialog type the menu command
			// opened.
			Gui.WhenShown<Form>(d => { opened = d; Click(d, "buttonClose"); });
			Gui.Find<Button>(Editor, button).Focus();
			Gui.MenuItem(window, "menuEdit_Select").PerformClick();
			Assert.IsType(dialog, opened);
		}

		[Fact]
		public void AnotherKindOfParameterOrNoneShowsItsOwnOrTheEmptyEditor()
		{
			// Among the visible property editors, the one with the lowest child index is taken as
			// the one shown, because it is frontmost in its parent's z-order.
			Func<string> shown = () => Gui.All(window).OfType<ParamPropertyEditor>().Where(e => e.Visible).OrderBy(e => e.Parent.Controls.GetChildIndex(e)).First().GetType().Name;
			Assert.Equal("NumericParamPropertyEditor", shown());
			Gui.Type(Gui.Find<Control>(Row, "comboBox_Type"), "String");
			Assert.Equal("StringParamPropertyEditor", shown());
			// After the switch to String, the row's numeric default proxy holds no values.
			Assert.Empty(((Agilent.B1500.GuiModels.NumericProxy)((TestParamEditor)Row).Proxy.NumDefvalueProxy).Enumerate());
			// Deleting the only row leaves the empty default editor.
			Click(Pane, "button_Delete");
			Assert.Equal("DefaultParamPropertyEditor", shown());
		}
	}
}
