/*
 * Drives the Output tab of the test-creation window and its analysis-parameter dialog through real
 * WinForms controls, then checks both what the page shows and what the saved definition holds.
 * Each test gets its own Gui from the field initializer, and Dispose releases it afterwards.
 * Helpers find controls by name, press buttons with PerformClick and pump messages with
 * Application.DoEvents so that handlers have run before the next lookup. Work inside the dialog is
 * handed to Gui.WhenShown before the button that opens the dialog is clicked, so it runs while the
 * dialog is up.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Xunit;

namespace ApplicationTest.Tests
{
	public class TestOutputTests : System.IDisposable
	{
		/// <summary>
		/// A new Gui per test instance, released by Dispose after that test.
		/// </summary>
		readonly Gui gui = new Gui();

		public void Dispose() { gui.Dispose(); }

		/// <summary>Selects the Output tab of the window and checks "Define own Output Parameters".</summary>
		static TestOutputPageUI OwnOutput(Form window)
		{
			TabControl tabs = Gui.Find<TabControl>(window, "mainTabControl");
			tabs.SelectedTab = tabs.TabPages["TestOutputTabPage"];
			// Lets the tab change be processed before the page is searched for.
			Application.DoEvents();
			// Single throws if the window holds no output page or more than one.
			TestOutputPageUI page = Gui.All(window).OfType<TestOutputPageUI>().Single();
			// The tests that follow depend on this box being checked: the first asserts that the
			// panes and the analysis button are enabled once it is.
			Gui.Find<CheckBox>(page, "checkBox_UseOutputParam").Checked = true;
			return page;
		}

		/// <summary>Presses Add on a pane of the page and types the texts into the fields of the (only) row.</summary>
		static void AddRow(Control pane, params string[] texts)
		{
			Gui.Find<Button>(pane, "button_Add").PerformClick();
			TextBox[] fields = Gui.All(pane).OfType<TextBox>().ToArray();
			// The i-th text goes into the i-th text box in the order Gui.All returns them. This is
			// only right while the pane has a single row, and more texts than boxes throws.
			for (int i = 0; i < texts.Length; i++) Gui.Type(fields[i], texts[i]);
		}

		static string Shown(Control pane)
		{
			// Joins every text box of the pane with commas. For example, the XY pane filled by
			// AddRow(…, "X", "Vg", "0", "5") reads "X,Vg,0,5".
			return string.Join(",", Gui.All(pane).OfType<TextBox>().Select(t => t.Text));
		}

		static Control[] Rows(IAnalysisParamSetupBaseUI pane)
		{
			// The Editors object is used as a Control, and its children, in Controls order, are
			// the parameter rows.
			return ((Control)pane.Editors).Controls.Cast<Control>().ToArray();
		}

		static void Press(IAnalysisParamSetupBaseUI pane, string button)
		{
			Gui.Find<Button>((Control)pane, button).PerformClick();
			// The pump makes the row added or deleted by the click visible to the next Rows call.
			Application.DoEvents();
		}

		static void AddParameter(IAnalysisParamSetupBaseUI pane, string name, string unit)
		{
			Press(pane, "button_Add");
			// Rows is read again for each field, and the last row is taken as the one Add just
			// created.
			Gui.Type(Gui.Find<Control>(Rows(pane).Last(), "textBox_Name"), name);
			Gui.Type(Gui.Find<Control>(Rows(pane).Last(), "comboBox_Unit"), unit);
		}

		static string Parameters(IOutputParameterAllocationSet set)
		{
			// Formats each entry as Name[Unit] and joins them with commas. For example, vectors Id
			// in A and Vg in V give "Id[A],Vg[V]".
			return string.Join(",", Enumerable.Range(0, set.Count).Select(i => set[i].Name + "[" + set[i].Unit + "]"));
		}

		[Fact]
		public void OwnOutputsAndAnalysisParametersAreSavedAndReopened()
		{
			TestCreationForm window = gui.New();
			TestOutputPageUI page = OwnOutput(window);
			Assert.True(page.XYGraphPane.Enabled && page.AnalysisParamButton.Enabled);
			AddRow(page.XYGraphPane, "X", "Vg", "0", "5");
			AddRow(page.ListDisplayPane, "Id");
			AddRow(page.OutputParamPane, "Vth", "Vg+1");
			Gui.Type(Gui.Find<Control>(page, "comboBox_MultipleAllocation"), "Append");
			page.AnalysisParamButton.Focus();	// the combo is alone in its parent, so Type cannot leave it
			// Registered before the click below opens the dialog.
			Gui.WhenShown<AnalysisParamSetupForm>(dialog =>
			{
				AddParameter(dialog.VectorSetupUI, "Id", "A");
				AddParameter(dialog.VectorSetupUI, "Vg", "V");
				AddParameter(dialog.ScalarSetupUI, "Gm", "A/V");
				Gui.Find<Button>(dialog, "button_Close").PerformClick();
			});
			page.AnalysisParamButton.PerformClick();

			Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
			// Single expects exactly one saved definition in the catalog after the save.
			IApplicationTestDescriptor saved = gui.Fixture.Catalog.Categorize().Single();
			gui.Coordinator.OpenDefinition(saved, gui.Host);
			Application.DoEvents();
			// The reopened definition gets a new window, which is taken as the last one in
			// gui.Windows.
			TestOutputPageUI reopened = OwnOutput(gui.Windows.Last());
			Assert.Equal("X,Vg,0,5", Shown(reopened.XYGraphPane));
			Assert.Equal("Id", Shown(reopened.ListDisplayPane));
			Assert.Equal("Vth,Vg+1", Shown(reopened.OutputParamPane));
			Assert.Equal("Append", Gui.Find<Control>(reopened, "comboBox_MultipleAllocation").Text);
			// The analysis parameters are read from the stored definition through the fixture, not
			// from the reopened window.
			IAnalysisDefinition analysis = gui.Fixture.RecallDefinition(saved).Analysis;
			Assert.True(analysis.Enabled);
			Assert.Equal("Id[A],Vg[V]", Parameters(analysis.Vectors));
			Assert.Equal("Gm[A/V]", Parameters(analysis.Scalars));
		}

		[Fact]
		public void AddAndDeleteSelectOneRowAndCloseIsRefusedWhileTwoNamesAreEqual()
		{
			TestOutputPageUI page = OwnOutput(gui.New());
			List<string> seen = new List<string>();
			Gui.WhenShown<AnalysisParamSetupForm>(dialog =>
			{
				IAnalysisParamSetupBaseUI vectors = dialog.VectorSetupUI;
				Press(vectors, "button_Add");
				Press(vectors, "button_Add");
				// After two Adds only the second new row is selected, which gives "1".
				seen.Add(string.Join(",", vectors.Editors.SelectedIndices));
				Press(vectors, "button_Delete");
				// One row is left, named Vector1, and it is now the selected index 0.
				seen.Add(Gui.Find<Control>(Rows(vectors).Single(), "textBox_Name").Text + " " + string.Join(",", vectors.Editors.SelectedIndices));
				// This scalar takes the name of the remaining vector, so the names clash across
				// the two panes.
				AddParameter(dialog.ScalarSetupUI, "Vector1", "");
				Button close = Gui.Find<Button>(dialog, "button_Close");
				// Recording "closed" in the same list proves the order: the first click must not
				// raise FormClosed before "refused" is added.
				dialog.FormClosed += delegate { seen.Add("closed"); };
				close.PerformClick();
				seen.Add("refused");
				// Renaming the scalar removes the clash, so the second click closes the dialog.
				Gui.Type(Gui.Find<Control>(Rows(dialog.ScalarSetupUI).Single(), "textBox_Name"), "Gm");
				close.PerformClick();
			});
			page.AnalysisParamButton.PerformClick();
			Assert.Equal(new[] { "1", "Vector1 0", "refused", "closed" }, seen);
			Assert.Equal(new[] { "The name \"Vector1\" is used more than once." }, gui.Messages.Texts);
			Assert.DoesNotContain(Application.OpenForms.OfType<AnalysisParamSetupForm>(), f => f.Visible);
		}

		[Fact]
		public void APageRefreshedWithAnotherAnalysisWritesItsTitleAllocationThere()
		{
			IAnalysisDefinition first = gui.Fixture.CreateDefinition().Analysis, second = gui.Fixture.CreateDefinition().Analysis;
			TestOutputPageUI page = new TestOutputPageUI();
			gui.Host.Controls.Add(page);
			// The controller starts bound to first and is then refreshed with second, so the combo
			// edit below must go to second only.
			TestOutputPageController controller = new TestOutputPageController(page, first);
			controller.SetItemizer(new Agilent.B1500.GuiModels.ItemizerBase());
			controller.Refresh(second);
			Gui.Type(Gui.Find<Control>(page, "comboBox_MultipleAllocation"), "Append");
			Gui.Find<CheckBox>(page, "checkBox_UseOutputParam").Focus();	// the combo is alone in its parent, so Type cannot leave it
			Assert.Equal("Append", second.Display.MultipleAllocation.Name);
			// first keeps its earlier allocation, which shows that the refresh rebound the page.
			Assert.NotEqual("Append", first.Display.MultipleAllocation.Name);
		}
	}
}
