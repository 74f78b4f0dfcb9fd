/*
 * Checks the property editor of a vector test parameter and the two dialogs it opens, one for
 * index ranges and one for named tables. It covers the messages given for bad input and what
 * survives a save and a reopen. Dialog work is passed to Gui.WhenShown before the opening button
 * is pressed. Table fills the separate grid editor from a WinForms timer that is started before
 * the call that opens the editor. gui.Messages keeps every message in order, so later asserts skip
 * those already checked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Xunit;

namespace ApplicationTest.Tests
{
	public class VectorPropertyTests : IDisposable
	{
		readonly Gui gui = new Gui();

		public void Dispose() { gui.Dispose(); }

		/// <summary>Adds a test parameter, makes it a vector and selects it; returns the property editor shown for it.</summary>
		static VectorParamPropertyEditor NewVector(Form window)
		{
			Control pane = Gui.All(window).OfType<TestParamCollectionEditPane>().Single();
			Gui.Find<Button>(pane, "button_Add").PerformClick();
			// The type combo is found by name in the pane, which is only unambiguous while the
			// pane has one row.
			Gui.Type(Gui.Find<Control>(pane, "comboBox_Type"), "Vector");
			return Selected(window);
		}

		static VectorParamPropertyEditor Selected(Form window)
		{
			// The pane is expected to hold a single row, so its one selection button is clicked.
			Gui.Find<RadioButton>(Gui.All(window).OfType<TestParamCollectionEditPane>().Single(), "radioButton_Selected").PerformClick();
			// Only one vector editor may be visible after the selection.
			return Gui.All(window).OfType<VectorParamPropertyEditor>().Single(e => e.Visible);
		}

		/// <summary>Presses the editor's button and runs the action on the modal dialog it opens.</summary>
		static void InDialog<T>(VectorParamPropertyEditor editor, string button, Action<T> action) where T : Form
		{
			// Registered first, because the click opens the dialog the action needs.
			Gui.WhenShown(action);
			Gui.Find<Button>(editor, button).PerformClick();
		}

		/// <summary>
		/// Rows are the children of "basepanel", in Controls order.
		/// </summary>
		static Control[] Rows(Form dialog) { return Gui.Find<Panel>(dialog, "basepanel").Controls.Cast<Control>().ToArray(); }

		static void Press(Form dialog, string button) { Gui.Find<Button>(dialog, button).PerformClick(); Application.DoEvents(); }

		/// <summary>Edits the table of a symbol row in the grid editor: "1 2; 3 4" is two rows of two cells.</summary>
		static void Table(Control row, string cells)
		{
			// Splits on ';' and then on spaces, dropping empty parts. For example, "1 2; 3 4"
			// becomes [["1","2"],["3","4"]].
			string[][] values = cells.Split(';').Select(r => r.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// Polls every 50 ms for the last visible form titled "Edit Table", and returns
				// until it appears.
				Form grid = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Visible && f.Text == "Edit Table");
				if (grid == null) return;
				// Disposed at once so the fill runs only one time.
				timer.Dispose();
				NumericUpDown[] counts = Gui.All(grid).OfType<NumericUpDown>().ToArray();
				counts[0].Value = values.Length;
				// The column count comes from the first row, so every row is expected to have as
				// many cells.
				counts[1].Value = values[0].Length;
				DataGridView view = Gui.All(grid).OfType<DataGridView>().Single();
				for (int r = 0; r < values.Length; r++)
					for (int c = 0; c < values[r].Length; c++) view[c, r].Value = values[r][c];
				Gui.All(grid).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
			};
			// Started before Select so that the tick can fill the grid once the editor is shown.
			timer.Start();
			((IEditMenu)Gui.Find<TextBoxVectorField>(row, "textBoxVector")).Select();
		}

		/// <summary>
		/// Gives, for example, "A=[1, 2; 3, 4]".
		/// </summary>
		static string Shown(Control row) { return Gui.Find<Control>(row, "textBoxAlias").Text + "=" + Gui.Find<Control>(row, "textBoxVector").Text; }

		static string Dimensions(Form dialog)
		{
			// Gives, for example, "1 3 1 2" for Dim1 from 1 to 3 and Dim2 from 1 to 2.
			return string.Join(" ", new[] { "textBox_Dim1Min", "textBox_Dim1Max", "textBox_Dim2Min", "textBox_Dim2Max" }.Select(n => Gui.Find<Control>(dialog, n).Text));
		}

		[Fact]
		public void DimensionsSymbolsAndDigitsAreSetCheckedAndSavedAsSet()
		{
			TestCreationForm window = gui.New();
			VectorParamPropertyEditor editor = NewVector(window);
			InDialog<VectorDimensionEditDialog>(editor, "buttonDimensionEdit", d =>
			{
				Gui.Type(Gui.Find<Control>(d, "textBox_Dim1Max"), "3");
				Gui.Type(Gui.Find<Control>(d, "textBox_Dim2Max"), "2");
				// A Min of 4 against a Max of 3 gives the first message.
				Gui.Type(Gui.Find<Control>(d, "textBox_Dim1Min"), "4");
				Press(d, "buttonClose");
			});
			Assert.Equal(new[] { "Min must not be greater than Max." }, gui.Messages.Texts);
			string[] before = null, after = null;
			bool stayedOpen = false;
			InDialog<VectorAliasEditDialog>(editor, "buttonSymbolEdit", d =>
			{
				Gui.Type(Gui.Find<Control>(Rows(d)[0], "textBoxAlias"), "A");
				// Row 0 becomes A with a 2×2 table.
				Table(Rows(d)[0], "1 2; 3 4");
				Press(d, "button_Add");
				Gui.Type(Gui.Find<Control>(Rows(d)[1], "textBoxAlias"), "B");
				Table(Rows(d)[1], "5 6; 7 8");
				// Up moves B above A.
				Press(d, "button_Up");
				Press(d, "button_Add");
				Gui.Type(Gui.Find<Control>(Rows(d)[2], "textBoxAlias"), "A");
				before = Rows(d).Select(Shown).ToArray();
				// The second A clashes with the first, so this close is refused.
				Press(d, "buttonClose");
				stayedOpen = d.Visible;
				// The Delete removes the third row, as the after list shows.
				Press(d, "button_Delete");
				after = Rows(d).Select(Shown).ToArray();
				Press(d, "buttonClose");
			});
			Assert.Equal(new[] { "B=[5, 6; 7, 8]", "A=[1, 2; 3, 4]", "A=[1, 2; 3, 4]" }, before);
			Assert.True(stayedOpen);
			Assert.Equal(new[] { "B=[5, 6; 7, 8]", "A=[1, 2; 3, 4]" }, after);
			// The duplicate name is the second message.
			Assert.Equal("The name \"A\" is used more than once.", gui.Messages.Texts.Skip(1).Single());

			// The default is table A; with Max below its values, a change of Digits finds it out of range.
			Gui.Type(Gui.Find<Control>(editor, "textBox_Max"), "3");
			Gui.Type(Gui.Find<Control>(editor, "textBox_Digits"), "5");
			Assert.StartsWith("The value 4 ", gui.Messages.Texts.Skip(2).Single());
			// Max is set back above the table values so that the save goes ahead without a further
			// message.
			Gui.Type(Gui.Find<Control>(editor, "textBox_Max"), "100");

			Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
			gui.Coordinator.OpenDefinition(gui.Fixture.Catalog.Categorize().Single(), gui.Host);
			Application.DoEvents();
			TestCreationForm reopened = gui.Windows.Last();
			Assert.NotSame(window, reopened);
			editor = Selected(reopened);
			// A is still the default after the reopen.
			Assert.Equal("A", Gui.Find<Control>(reopened, "textBox_VecDefault").Text);
			Assert.Equal("5 100", Gui.Find<Control>(editor, "textBox_Digits").Text + " " + Gui.Find<Control>(editor, "textBox_Max").Text);
			string dimensions = null;
			InDialog<VectorDimensionEditDialog>(editor, "buttonDimensionEdit", d => { dimensions = Dimensions(d); Press(d, "buttonClose"); });
			// Dim1Min reads 1, so the refused 4 was not kept while both Max values were.
			Assert.Equal("1 3 1 2", dimensions);
			InDialog<VectorAliasEditDialog>(editor, "buttonSymbolEdit", d => { after = Rows(d).Select(Shown).ToArray(); Press(d, "buttonClose"); });
			Assert.Equal(new[] { "B=[5, 6; 7, 8]", "A=[1, 2; 3, 4]" }, after);
			// Three messages in all: the reopen added none.
			Assert.Equal(3, gui.Messages.Texts.Count);
		}

		[Theory]
		[InlineData("textBox_Resolution", "1E-12")]
		[InlineData("comboBox_Unit", "V")]
		public void ResolutionAndUnitChangesCheckTheDefaultAgain(string field, string text)
		{
			VectorParamPropertyEditor editor = NewVector(gui.New());
			Gui.Type(Gui.Find<Control>(editor, "textBox_Min"), "1");
			// Raising Min to 1 gives no message by itself.
			Assert.Empty(gui.Messages.Texts);
			Gui.Type(Gui.Find<Control>(editor, field), text);
			// Changing the resolution or the unit checks the default again, and the message names
			// 0, which is below the Min of 1.
			Assert.StartsWith("The value 0 ", gui.Messages.Texts.Single());
		}

		[Fact]
		public void SeveralSelectedSymbolsAreDeletedTogetherAndACancellingSubscriberKeepsTheDialogOpen()
		{
			TestCreationForm window = gui.New();
			NewVector(window);
			TestParamEditor row = (TestParamEditor)Gui.Find<Control>(Gui.All(window).OfType<TestParamCollectionEditPane>().Single(), "editors").Controls[0];
			VectorParamPropertyProxy proxy = (VectorParamPropertyProxy)row.Proxy.Property;
			// The controller is built directly on the row's proxy, so the Completing event can be
			// hooked before the dialog opens.
			VectorAliasEditController symbols = new VectorAliasEditController(proxy, window);
			symbols.SetMessenger(gui.Messages);
			bool cancel = true, stayedOpen = false;
			// Close is cancelled for as long as cancel is true.
			symbols.Completing += (s, e) => e.Cancel = cancel;
			string[] left = null;
			Gui.WhenShown<VectorAliasEditDialog>(d =>
			{
				foreach (string name in new[] { "B", "C" })
				{
					Press(d, "button_Add");
					Gui.Type(Gui.Find<Control>(Rows(d).Last(), "textBoxAlias"), name);
				}
				// Selects rows 0 and 1 and clears row 2. The dialog holds the vector's existing
				// row plus B and C.
				for (int index = 0; index < 3; index++) Gui.Find<RadioButton>(Rows(d)[index], "radioButton_Selected").Checked = index < 2;
				Press(d, "button_Delete");
				left = Rows(d).Select(r => Gui.Find<Control>(r, "textBoxAlias").Text).ToArray();
				Press(d, "buttonClose");
				// The close cancelled by the subscriber must leave the dialog open, and must do so
				// without a message.
				stayedOpen = d.Visible;
				cancel = false;
				Press(d, "buttonClose");
			});
			symbols.Invoke();
			Assert.Equal(new[] { "C" }, left);
			Assert.True(stayedOpen);
			Assert.Empty(gui.Messages.Texts);
			// Only C is written back to the proxy.
			Assert.Equal("C", string.Join(",", Enumerable.Range(0, proxy.Values.Count).Select(i => proxy.Values[i].Name)));
		}
	}
}
