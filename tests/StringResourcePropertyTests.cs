/*
 * Drives the string and resource parameter editors of one added row through their list dialogs,
 * reusing InDialog, AddRow and Rows from NumericPropertyTests. Each test first sets the row's
 * type, which swaps in the editor that Editor<T> finds. The dialog steps run while the dialog is
 * open, and its rows come back after it closes. SaveAndReopen stores the definition, opens it
 * again, moves window to the new window and reselects the row, so lookups after it read the
 * reopened state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Xunit;

namespace ApplicationTest.Tests
{
	public class StringResourcePropertyTests : IDisposable
	{
		readonly Gui gui = new Gui();
		/// <summary>
		/// Reassigned by SaveAndReopen.
		/// </summary>
		TestCreationForm window;

		public StringResourcePropertyTests()
		{
			window = gui.New();
			Gui.Find<Button>(Pane, "button_Add").PerformClick();
		}

		public void Dispose() { gui.Dispose(); }

		Control Pane { get { return Gui.All(window).OfType<TestParamCollectionEditPane>().Single(); } }
		Control Row { get { return Gui.Find<Control>(Pane, "editors").Controls[0]; } }
		Control Editor<T>() where T : Control { return Gui.All(window).OfType<T>().Single(); }

		/// <summary>The choices a default combo offers when dropped down, space separated.</summary>
		static string Offered(ComboBox combo)
		{
			// Dropping the list down and pumping messages before the read lets the combo fill its
			// items. GetItemText gives the shown text of each item.
			combo.DroppedDown = true;
			Application.DoEvents();
			combo.DroppedDown = false;
			return string.Join(" ", combo.Items.Cast<object>().Select(combo.GetItemText));
		}

		void SaveAndReopen()
		{
			Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
			gui.Coordinator.OpenDefinition(gui.Fixture.Catalog.Categorize().Single(), gui.Host);
			Application.DoEvents();
			window = gui.Windows.Last();
			Gui.Find<RadioButton>(Row, "radioButton_Selected").PerformClick();
		}

		static void SetType(Form dialog, int row, string type)
		{
			// Row indexes count the children of basepanel, with 0 as the first row.
			Gui.Type(Gui.Find<Control>(Gui.Find<Control>(dialog, "basepanel").Controls[row], "comboBox_resource"), type);
		}

		static void DeleteRow(Form dialog, int row)
		{
			// The row is selected first so that Delete acts on it.
			Gui.Find<RadioButton>(Gui.Find<Control>(dialog, "basepanel").Controls[row], "radioButton_Selected").PerformClick();
			Gui.Find<Button>(dialog, "button_Delete").PerformClick();
		}

		[Fact]
		public void TypicalStringsAreOfferedForTheDefaultAndKeptOverSaveAndReopen()
		{
			// Three strings are added, then an empty row that Delete removes again. Up moves slow
			// above auto, giving fast, slow, auto.
			Gui.Type(Gui.Find<Control>(Row, "comboBox_Type"), "String");
			string[] rows = NumericPropertyTests.InDialog<TypicalStringValueEditDialog>(Editor<StringParamPropertyEditor>(), "buttonTypicalEdit", d =>
			{
				NumericPropertyTests.AddRow(d, "fast");
				NumericPropertyTests.AddRow(d, "auto");
				NumericPropertyTests.AddRow(d, "slow");
				Gui.Find<Button>(d, "button_Add").PerformClick();
				Gui.Find<Button>(d, "button_Delete").PerformClick();
				Gui.Find<Button>(d, "button_Up").PerformClick();
			});
			Assert.Equal(new[] { "fast", "slow", "auto" }, rows);
			ComboBox value = Gui.Find<ComboBox>(Row, "comboBox_StrDefault");
			Assert.Equal("fast slow auto", Offered(value));
			Gui.Type(value, "slow");

			SaveAndReopen();
			Assert.Equal("slow", Gui.Find<ComboBox>(Row, "comboBox_StrDefault").Text);
			Assert.Equal(rows, NumericPropertyTests.InDialog<TypicalStringValueEditDialog>(Editor<StringParamPropertyEditor>(), "buttonTypicalEdit", d => { }));
			Assert.Empty(gui.Messages.Texts);
		}

		[Fact]
		public void ResourceTypesAreAddedUpToTheirNumberRemovedDownToOneAndChooseTheDefaultsOffered()
		{
			Gui.Type(Gui.Find<Control>(Row, "comboBox_Type"), "Resource");
			bool addLeft = true;
			// The list starts with an SMU row. CMU is set on the second row, and the third is left
			// without a type, which Rows shows as an empty string; Add is then disabled.
			string[] rows = NumericPropertyTests.InDialog<ResourceTypesEditDialog>(Editor<ResourceParamPropertyEditor>(), "buttonEdit", d =>
			{
				Gui.Find<Button>(d, "button_Add").PerformClick();
				SetType(d, 1, "CMU");
				Gui.Find<Button>(d, "button_Add").PerformClick();
				addLeft = Gui.Find<Button>(d, "button_Add").Enabled;
			});
			Assert.Equal(new[] { "SMU", "CMU", "" }, rows);
			Assert.False(addLeft);
			ComboBox value = Gui.Find<ComboBox>(Row, "comboBox_ResDefault");
			// The default offers SMU1 to SMU4 and CMU1; the untyped row adds nothing.
			Assert.Equal("SMU1 SMU2 SMU3 SMU4 CMU1", Offered(value));

			bool deleteLeft = true;
			rows = NumericPropertyTests.InDialog<ResourceTypesEditDialog>(Editor<ResourceParamPropertyEditor>(), "buttonEdit", d =>
			{
				// Removing SMU leaves CMU alone. Delete is disabled at one row, and the default
				// moves to CMU1.
				DeleteRow(d, 0);
				deleteLeft = Gui.Find<Button>(d, "button_Delete").Enabled;
			});
			Assert.Equal(new[] { "CMU" }, rows);
			Assert.False(deleteLeft);
			Assert.Equal("CMU1", value.Text);
			Assert.Equal("CMU1", Offered(value));

			SaveAndReopen();
			Assert.Equal("CMU1", Gui.Find<ComboBox>(Row, "comboBox_ResDefault").Text);
			Assert.Equal(rows, NumericPropertyTests.InDialog<ResourceTypesEditDialog>(Editor<ResourceParamPropertyEditor>(), "buttonEdit", d => { }));
			Assert.Empty(gui.Messages.Texts);
		}

		[Fact]
		public void ARowRemovedFromTheResourceTypesDialogLeavesIt()
		{
			Gui.Type(Gui.Find<Control>(Row, "comboBox_Type"), "Resource");
			string[] rows = NumericPropertyTests.InDialog<ResourceTypesEditDialog>(Editor<ResourceParamPropertyEditor>(), "buttonEdit", d =>
			{
				Gui.Find<Button>(d, "button_Add").PerformClick();
				SetType(d, 1, "CMU");
				// Calls the dialog's Remove directly on the first row instead of using the Delete
				// button.
				d.Remove((Agilent.B1500.GuiModels.Composition.IParamEditorUI)Gui.Find<Control>(d, "basepanel").Controls[0]);
			});
			Assert.Equal(new[] { "CMU" }, rows);
		}

		[Theory]
		[InlineData("SMU", false, "SMU", "SMU1 SMU2 SMU3 SMU4")]
		[InlineData(null, true, "", "SMU1 SMU2 SMU3 SMU4 CMU1 GNDU")]
		public void ADuplicateTypeIsDroppedAndOnlyRowsLeftOnNoTypeMeanAnyResource(string added, bool deleteFirst, string kept, string offered)
		{
			Gui.Type(Gui.Find<Control>(Row, "comboBox_Type"), "Resource");
			NumericPropertyTests.InDialog<ResourceTypesEditDialog>(Editor<ResourceParamPropertyEditor>(), "buttonEdit", d =>
			{
				Gui.Find<Button>(d, "button_Add").PerformClick();
				if (added != null) SetType(d, 1, added);
				if (deleteFirst) DeleteRow(d, 0);
			});
			Assert.Equal(new[] { kept }, NumericPropertyTests.InDialog<ResourceTypesEditDialog>(Editor<ResourceParamPropertyEditor>(), "buttonEdit", d => { }));
			Assert.Equal(offered, Offered(Gui.Find<ComboBox>(Row, "comboBox_ResDefault")));
		}
	}
}
