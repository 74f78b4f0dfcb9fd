/*
 * Drives the DUT parameter pane of a new test window opened through Gui. It types into fields the
 * way a user does and reads the rows back as "name=default:description". The tests cover adding,
 * moving, deleting and copy-pasting rows, saving and reopening, checking typed defaults, and how a
 * row selection interacts with the test parameter pane. Every message the editor reports lands in
 * gui.Messages, so an assertion on its count shows how many inputs were rejected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Xunit;

namespace ApplicationTest.Tests
{
	public class DutParameterTests : IDisposable
	{
		readonly Gui gui = new Gui();
		readonly TestCreationForm window;

		public DutParameterTests()
		{
			window = gui.New();
		}

		public void Dispose()
		{
			gui.Dispose();
		}

		static Control Pane(Form window) { return Gui.Find<Control>(window, "pane_DUTParam"); }
		void Press(string button) { Gui.Find<Button>(Pane(window), button).PerformClick(); }
		/// <summary>
		/// Cast assumes every child of the "editors" container is a DUTParamEditor.
		/// </summary>
		static DUTParamEditor[] Rows(Form window) { return Gui.Find<Control>(Pane(window), "editors").Controls.Cast<DUTParamEditor>().ToArray(); }
		DUTParamEditor Row(int index) { return Rows(window)[index]; }
		static string[] Shown(Form window) { return Rows(window).Select(r => r.ParamName + "=" + r.NumDefault + ":" + r.Description).ToArray(); }
		void Select(int index) { Gui.Find<RadioButton>(Row(index), "radioButton_Selected").PerformClick(); }

		[Fact]
		public void TheRowsAreWhatTheTestHoldsAfterAddRenameMoveDeleteCopyPasteAndASave()
		{
			// With no rows, the pane shows the label_NoEntry placeholder instead.
			Assert.Contains(Gui.All(Pane(window)), c => c.Name == "label_NoEntry");
			for (int i = 0; i < 3; i++) Press("button_Add");
			Assert.DoesNotContain(Gui.All(Pane(window)), c => c.Name == "label_NoEntry");
			// After each add, the newest row is the selected one.
			Assert.True(Row(2).Selected);
			string[][] typed = { new[] { "Vg", "1.5", "gate" }, new[] { "Vd", "3m", "drain" }, new[] { "Id", "2*Vd", "" } };
			for (int i = 0; i < 3; i++)
			{
				Gui.Type(Gui.Find<Control>(Row(i), "textBox_Name"), typed[i][0]);
				Gui.Type(Gui.Find<Control>(Row(i), "textBox_NumDefault"), typed[i][1]);
				Gui.Type(Gui.Find<Control>(Row(i), "textBox_Description"), typed[i][2]);
			}
			// Trace: moving Id up gives Vg, Id, Vd; deleting Vg gives Id, Vd with Id selected;
			// Paste stays disabled until Copy; pasting inserts Id_1 after Id and selects it.
			Select(2);
			Press("button_Up");
			Select(0);
			Press("button_Delete");
			Assert.True(Row(0).Selected);
			Assert.False(Gui.Find<Button>(Pane(window), "button_Paste").Enabled);
			Press("button_Copy");
			Press("button_Paste");
			// The default "3m" is expected back as 0.003, with the m suffix read as milli.
			string[] expected = { "Id=2*Vd:", "Id_1=2*Vd:", "Vd=0.003:drain" };
			Assert.Equal(expected, Shown(window));
			Assert.True(Row(1).Selected);

			Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
			window.Dispose();
			// Single assumes the save produced exactly one test in the catalog.
			IApplicationTestDescriptor saved = gui.Fixture.Catalog.Categorize().Single();
			IParameterDefinitionSet stored = gui.Fixture.RecallDefinition(saved).DutParameters;
			Assert.Equal(new[] { "Id", "Id_1", "Vd" }, Enumerable.Range(0, stored.Count).Select(i => stored[i].Model.Name));
			// The value is compared to 9 decimal places.
			Assert.Equal(0.003, ((INumericParameter)stored[2].Model).Value.Value, 9);
			gui.Coordinator.OpenDefinition(saved, gui.Host);
			// DoEvents lets the reopened window appear before it is searched for.
			Application.DoEvents();
			TestCreationForm reopened = gui.Windows.Single();
			Assert.Equal(expected, Shown(reopened));
			// Vx is not a parameter of this test, so the field keeps "2*Vd"; the single message
			// counted below is the only one in the whole test.
			Gui.Type(Gui.Find<Control>(Rows(reopened)[0], "textBox_NumDefault"), "Vx");
			Assert.Equal("Id=2*Vd:", Shown(reopened)[0]);
			Assert.Single(gui.Messages.Texts);
		}

		[Theory]
		[InlineData("-2.5u", "-2.5E-06")]
		[InlineData("2 * DutParam2 + sqrt(4)", "2 * DutParam2 + sqrt(4)")]
		[InlineData("abc", null)]
		[InlineData("1.2.3", null)]
		[InlineData("sqr(4)", null)]
		[InlineData("2*(DutParam2", null)]
		[InlineData("5G", null)]
		public void ADefaultIsANumberOrAnExpressionOfTheDefinitionsFunctionsAndVariablesAndAnythingElseIsReported(string typed, string shown)
		{
			Press("button_Add");
			Press("button_Add");
			Control field = Gui.Find<Control>(Row(0), "textBox_NumDefault");
			// Typing "1.5" first gives a rejected input a valid earlier value to fall back to.
			Gui.Type(field, "1.5");
			Gui.Type(field, typed);
			Assert.Equal(shown ?? "1.5", field.Text);
			// A rejected input adds one message, and an accepted one adds none. The second row is
			// named DutParam2, which is why the expression that uses it is accepted while the
			// unknown sqr is not.
			Assert.Equal(shown == null ? 1 : 0, gui.Messages.Texts.Count);
		}

		[Fact]
		public void ClickingARowSelectsOnlyItClearsTheTestParameterSelectionAndShowsTheNumericProperties()
		{
			Press("button_Add");
			Press("button_Add");
			Gui.Find<Button>(Gui.Find<Control>(window, "pane_TestParam"), "button_Add").PerformClick();
			RadioButton testRow = Gui.All(Gui.Find<Control>(window, "pane_TestParam")).OfType<RadioButton>().Single();
			// A newly added test parameter row starts out selected.
			Assert.True(testRow.Checked);
			// Selecting DUT row 0 must deselect the other DUT row and the test parameter row and
			// show the numeric property editor.
			Select(0);
			Assert.True(Row(0).Selected);
			Assert.False(Row(1).Selected);
			Assert.False(testRow.Checked);
			Assert.True(Gui.Find<Control>(window, "numericParamPropertyEditor").Visible);
		}
	}
}
