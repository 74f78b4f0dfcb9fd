/*
 * Checks the output-channel dialog of an AL Waveform test parameter: naming, moving rows, the
 * ten-row limit, deleting several rows at once, and what is written back and reopened. Each test
 * starts from a window whose single test parameter has been switched to AL Waveform. Channels
 * opens the dialog again for each step and hands the work to Gui.WhenShown before the button is
 * pressed. A close is expected to keep the dialog open and add a message when a name is empty or
 * repeated.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Xunit;

namespace ApplicationTest.Tests
{
	public class WaveformPropertyTests : IDisposable
	{
		readonly Gui gui = new Gui();

		public void Dispose() { gui.Dispose(); }

		static Control Pane(Form window) { return Gui.All(window).OfType<TestParamCollectionEditPane>().Single(); }

		/// <summary>Selects the (only) test parameter, presses "Assign Output Channels..." and runs the action on the dialog.</summary>
		static void Channels(Form window, Action<ALWaveformResourceEditDialog> action)
		{
			// The one row is selected so that the waveform editor and its button are shown.
			Gui.Find<RadioButton>(Pane(window), "radioButton_Selected").PerformClick();
			Gui.WhenShown(action);
			Gui.Find<Button>(Gui.All(window).OfType<ALWaveformParamPropertyEditor>().Single(), "buttonResourceEdit").PerformClick();
		}

		static Control[] Rows(Form dialog) { return Gui.Find<Panel>(dialog, "basepanel").Controls.Cast<Control>().ToArray(); }

		static Control Name(Form dialog, int row) { return Gui.Find<Control>(Rows(dialog)[row], "textBoxResource"); }

		static void Press(Form dialog, string button) { Gui.Find<Button>(dialog, button).PerformClick(); Application.DoEvents(); }

		static void Add(Form dialog, string name)
		{
			Press(dialog, "button_Add");
			// The new row is taken to be the last one.
			Gui.Type(Name(dialog, Rows(dialog).Length - 1), name);
		}

		static string Names(Form dialog) { return string.Join(",", Rows(dialog).Select(r => Gui.Find<Control>(r, "textBoxResource").Text)); }

		static TestCreationForm NewWaveform(Gui gui)
		{
			TestCreationForm window = gui.New();
			Gui.Find<Button>(Pane(window), "button_Add").PerformClick();
			Gui.Type(Gui.Find<Control>(Pane(window), "comboBox_Type"), "AL Waveform");
			return window;
		}

		[Fact]
		public void RenamesASwapAndADeletionAreWrittenAndEmptyOrDuplicateNamesRefused()
		{
			TestCreationForm window = NewWaveform(gui);
			Channels(window, d => { Add(d, "CH1"); Add(d, "CH2"); Add(d, "CH3"); Press(d, "buttonClose"); });
			bool[] open = new bool[2];
			Channels(window, d =>
			{
				// An empty name is the first refusal.
				Gui.Type(Name(d, 1), "");
				Press(d, "buttonClose");
				open[0] = d.Visible;
				// CH1 now repeats row 0, which is the second refusal.
				Gui.Type(Name(d, 1), "CH1");
				Press(d, "buttonClose");
				open[1] = d.Visible;
				// The rows read CH3, CH1, CH1. Deleting row 1 leaves CH3, CH1, so the close goes
				// through.
				Gui.Type(Name(d, 0), "CH3");
				Gui.Type(Name(d, 2), "CH1");
				Gui.Find<RadioButton>(Rows(d)[1], "radioButton_Selected").PerformClick();
				Press(d, "button_Delete");
				Press(d, "buttonClose");
			});
			Assert.Equal(new[] { true, true }, open);
			Assert.Equal(new[] { "Every output channel needs a name.", "The name \"CH1\" is used more than once." }, gui.Messages.Texts);

			Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
			gui.Coordinator.OpenDefinition(gui.Fixture.Catalog.Categorize().Single(), gui.Host);
			Application.DoEvents();
			string names = null;
			Channels(gui.Windows.Last(), d => { names = Names(d); Press(d, "buttonClose"); });
			// The renames, the order and the deletion survive a save and a reopen.
			Assert.Equal("CH3,CH1", names);
		}

		[Fact]
		public void TwoClearedNamesAreReportedAsMissingNotAsDuplicates()
		{
			TestCreationForm window = NewWaveform(gui);
			Channels(window, d => { Add(d, "CH1"); Add(d, "CH2"); Press(d, "buttonClose"); });
			bool open = false;
			Channels(window, d =>
			{
				Gui.Type(Name(d, 0), "");
				Gui.Type(Name(d, 1), "");
				Press(d, "buttonClose");
				open = d.Visible;
				Gui.Type(Name(d, 0), "CH1");
				Gui.Type(Name(d, 1), "CH2");
				// Two empty names give one missing-name message and no duplicate message.
				Press(d, "buttonClose");
			});
			Assert.True(open);
			Assert.Equal(new[] { "Every output channel needs a name." }, gui.Messages.Texts);
		}

		[Fact]
		public void ANewChannelMovedUpTakesItsPlaceAndAddStopsAtTenRows()
		{
			TestCreationForm window = NewWaveform(gui);
			Channels(window, d => { Add(d, "CH1"); Add(d, "CH2"); Press(d, "buttonClose"); });
			bool addAtTen = true;
			string names = null;
			Channels(window, d =>
			{
				// NEW is added as the third row.
				Add(d, "NEW");
				Press(d, "button_Up");
				Press(d, "button_Up");
				// Up twice puts NEW at the top, and Down puts it second: CH1, NEW, CH2.
				Press(d, "button_Down");
				while (Rows(d).Length < 10) Press(d, "button_Add");
				// Add must be disabled once there are ten rows.
				addAtTen = Gui.Find<Button>(d, "button_Add").Enabled;
				while (Rows(d).Length > 3) Press(d, "button_Delete");
				Press(d, "buttonClose");
			});
			Channels(window, d => { names = Names(d); Press(d, "buttonClose"); });
			Assert.False(addAtTen);
			// The deletes removed only the padding rows, and the moved order was kept.
			Assert.Equal("CH1,NEW,CH2", names);
			Assert.Empty(gui.Messages.Texts);
		}

		[Fact]
		public void SeveralSelectedChannelsAreDeletedTogether()
		{
			string names = null;
			Channels(NewWaveform(gui), d =>
			{
				Add(d, "CH1"); Add(d, "CH2"); Add(d, "CH3");
				// Selects rows 0 and 1 and clears row 2, so only CH3 is left after the Delete.
				for (int row = 0; row < 3; row++) Gui.Find<RadioButton>(Rows(d)[row], "radioButton_Selected").Checked = row < 2;
				Press(d, "button_Delete");
				names = Names(d);
				Press(d, "buttonClose");
			});
			Assert.Equal("CH3", names);
		}
	}
}
