/*
 * Checks the test-definition window's saving, closing, window limit, layout preference and
 * busy-console handling from the outside. Each test builds its windows through a fresh Gui and
 * disposes it afterwards. A modal message box blocks the call that raises it, so Reply arms a
 * Windows Forms timer before that call. The timer ticks inside the box's own message loop, records
 * the caption and presses the named button. Menu commands go through Click, which pumps pending
 * messages so that work queued by the command runs before the assertions. Stored lists the catalog
 * as Name:Description, so an empty description leaves a trailing colon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Xunit;

namespace ApplicationTest.Tests
{
	public class SaveCloseTests : IDisposable
	{
		readonly Gui gui = new Gui();

		public void Dispose() { gui.Dispose(); }

		/// <summary>Answers the next message boxes in turn by their buttons; returns their captions.</summary>
		static List<string> Reply(params string[] buttons)
		{
			// Filled later by the timer, so callers read it only after the call that shows the
			// boxes has returned.
			List<string> captions = new List<string>();
			Form previous = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// The box just answered is excluded because it can still be listed while it
				// closes. With Yes then Cancel, one tick presses Yes on the first box and a later
				// tick presses Cancel on the next.
				Form box = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Visible && f.Modal && f != previous);
				if (box == null) return;
				previous = box;
				captions.Add(box.Text);
				// Once as many boxes have been seen as buttons were given, the timer stops, so any
				// further boxes stay unanswered.
				if (captions.Count == buttons.Length) timer.Dispose();
				// Button texts are compared without the & that marks a mnemonic. First throws if
				// no button has the expected text.
				Gui.All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == buttons[captions.Count - 1]).PerformClick();
			};
			timer.Start();
			return captions;
		}

		static void Click(Form window, string item)
		{
			Gui.MenuItem(window, item).PerformClick();
			Application.DoEvents();
		}

		string[] Stored { get { return gui.Fixture.Catalog.Categorize().Select(d => d.Name + ":" + d.Description).ToArray(); } }

		[Fact]
		public void SaveUnlocksStoresAndReportsTheNewTest()
		{
			List<string> events = new List<string>();
			// The expected order is unlock, then saved with the new name, then lock.
			gui.Coordinator.TemporaryUnlockRequest += delegate { events.Add("unlock"); };
			gui.Coordinator.LockAgainRequest += delegate { events.Add("lock"); };
			gui.Coordinator.DefinitionSaved += (s, e) => events.Add("saved " + e.Target.Name);
			Click(gui.New(), "saveToolStripMenuItem");
			Assert.Equal(new[] { "unlock", "saved NewTest1", "lock" }, events);
			Assert.Equal(new[] { "NewTest1:" }, Stored);
		}

		[Theory]
		[InlineData("OK", "NewTest1:second")]
		[InlineData("Cancel", "NewTest1:first")]
		public void SavingUnderATakenNameAsksToOverwrite(string answer, string kept)
		{
			TestCreationForm first = gui.New();
			Gui.Type(Gui.Find<Control>(first, "textBox_Description"), "first");
			Click(first, "saveToolStripMenuItem");
			TestCreationForm second = gui.New();
			// The second window takes the name the first one was saved under, so saving asks
			// whether to overwrite. OK keeps second; Cancel keeps first.
			Gui.Type(Gui.Find<Control>(second, "textBox_TestName"), "NewTest1");
			Gui.Type(Gui.Find<Control>(second, "textBox_Description"), "second");
			List<string> captions = Reply(answer);
			Click(second, "saveToolStripMenuItem");
			Assert.Equal(new[] { "Update test definition" }, captions);
			Assert.Equal(new[] { kept }, Stored);
		}

		[Theory]
		[InlineData(new[] { "Yes" }, true, "NewTest1:")]
		[InlineData(new[] { "No" }, true, "")]
		[InlineData(new[] { "Cancel" }, false, "")]
		[InlineData(new[] { "Yes", "Cancel" }, false, "NewTest1:stored")]	// the save fails: the window stays open
		public void ClosingAsksToSaveFirst(string[] answers, bool closed, string stored)
		{
			TestCreationForm window = gui.New();
			// Only the Yes-then-Cancel case stores NewTest1 beforehand. Answering Yes to the save
			// question then leads to a second box, which is cancelled.
			if (answers.Length == 2)
			{
				IApplicationTestDefinition taken = gui.Fixture.CreateDefinition();
				taken.Profile.Name = "NewTest1";
				taken.Profile.Description = "stored";
				gui.Fixture.StoreDefinition(taken);
			}
			List<string> captions = Reply(answers);
			Click(window, "closeToolStripMenuItem");
			// Every case sees the save question first, and exactly as many boxes as there are
			// answers.
			Assert.Equal("Save test definition", captions[0]);
			Assert.Equal(answers.Length, captions.Count);
			Assert.Equal(closed, window.IsDisposed);
			Assert.Equal(stored, string.Join(",", Stored));
		}

		[Fact]
		public void AReadOnlyTestIsNotSavedAndClosesAfterTheWarning()
		{
			IApplicationTestDefinition definition = gui.Fixture.CreateDefinition();
			gui.Fixture.StoreDefinition(definition);
			// The stored test is marked read-only before it is opened.
			gui.Fixture.SetReadOnly(definition.Profile.Name, true);
			gui.Coordinator.OpenDefinition(gui.Fixture.Catalog.Categorize()[0], gui.Host);
			TestCreationForm window = gui.Windows.Single();
			int saved = 0;
			gui.Coordinator.DefinitionSaved += delegate { saved++; };
			// One OK answers the save attempt and one answers the close. Both boxes carry the save
			// caption, and no DefinitionSaved event is raised.
			List<string> captions = Reply("OK", "OK");
			Click(window, "saveToolStripMenuItem");
			Click(window, "closeToolStripMenuItem");
			Assert.Equal(new[] { "Save test definition", "Save test definition" }, captions);
			Assert.Equal(0, saved);
			Assert.True(window.IsDisposed);
		}

		[Fact]
		public void ClosingIsRefusedWhileDebugging()
		{
			TestCreationForm window = gui.New();
			// Tab 1 is selected and messages are pumped before the debug run starts.
			Gui.Find<TabControl>(window, "mainTabControl").SelectedIndex = 1;
			Application.DoEvents();
			Click(window, "menuDebug_Run");
			Click(window, "closeToolStripMenuItem");
			Assert.False(window.IsDisposed);
			Assert.Contains("debug is running", gui.Messages.Texts.Last());
			// menuDebug_About ends the run. After that the close only asks to save, which is
			// answered No.
			Click(window, "menuDebug_About");
			Reply("No");
			Click(window, "closeToolStripMenuItem");
			Assert.True(window.IsDisposed);
		}

		[Fact]
		public void TheClosedWindowsSizeIsUsedAtTheNextOpenAndResetRestoresTheDefault()
		{
			// Two windows with different sizes show that reset changes only the window it was used
			// in.
			TestCreationForm first = gui.New(), second = gui.New();
			first.Size = new Size(1010, 790);
			second.Size = new Size(1100, 800);
			Click(first, "menuWindow_ResetWindowLayout");
			Assert.Equal(new Size(964, 749), first.Size);
			Assert.Equal(new Size(1100, 800), second.Size);
			// After a close answered No, the stored preference holds the closed window's width,
			// and the next new window opens at that size.
			first.Size = new Size(1010, 790);
			Reply("No");
			Click(first, "closeToolStripMenuItem");
			Assert.True(first.IsDisposed);
			Assert.Equal(1010, new EditorPreference().PreferenceData.General.EditorMainWindow.Size.Width);
			gui.New();
			Assert.Equal(new Size(1010, 790), gui.Windows.Single(w => w != second).Size);
		}

		[Fact]
		public void AFixedLayoutPreferenceHidesTheWindowMenu()
		{
			EditorPreference preference = new EditorPreference();
			preference.PreferenceData.General.EditorMainWindow.EditorMainWindowFixedLayout = true;
			// Record stores the preference that later windows read, so the finally block turns the
			// flag off again.
			preference.Record();
			try
			{
				TestCreationForm window = gui.New();
				MenuStrip menu = window.Controls.OfType<MenuStrip>().Single();
				// The Window menu is hidden, and the window opens at the same size that reset
				// restores.
				Assert.Equal(new[] { "&File", "&Edit", "&Debug", "&Help" }, menu.Items.Cast<ToolStripItem>().Where(i => i.Visible).Select(i => i.Text));
				Assert.Equal(new Size(964, 749), window.Size);
			}
			finally
			{
				preference.PreferenceData.General.EditorMainWindow.EditorMainWindowFixedLayout = false;
				preference.Record();
			}
		}

		[Fact]
		public void TwoParametersWithOneNameBlockATabSwitch()
		{
			IApplicationTestDefinition definition = gui.Fixture.CreateDefinition();
			definition.DutParameters.Add().Model.Name = "Vd";
			definition.DutParameters.Add().Model.Name = "Vd";
			// Two DUT parameters named Vd make the definition invalid from the start.
			TestCreationForm window = (TestCreationForm)gui.Coordinator.OpenDefinition(definition, gui.Host);
			Application.DoEvents();
			TabControl tabs = Gui.Find<TabControl>(window, "mainTabControl");
			// Focus is moved into the test name field before the click.
			Gui.Find<Control>(window, "textBox_TestName").Focus();
			// A click on the Output tab: the button-down message, as the user's mouse sends it.
			Rectangle tab = tabs.GetTabRect(2);
			foreach (int message in new[] { 0x0201, 0x0202 })
				typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs,
					new object[] { Message.Create(tabs.Handle, message, (IntPtr)1, (IntPtr)((tab.Y + 5) << 16 | tab.X + 5)) });
			Application.DoEvents();
			// The tab stays on index 0, and the duplicate name is reported.
			Assert.Equal(0, tabs.SelectedIndex);
			Assert.Equal("The name \"Vd\" is used more than once.", gui.Messages.Texts.Last());
		}

		[Fact]
		public void AThirdWindowIsRefused()
		{
			gui.New();
			gui.New();
			// With two windows open, a third OpenDefinition returns null and reports the limit.
			Assert.Null(gui.Coordinator.OpenDefinition(gui.Fixture.CreateDefinition(), gui.Host));
			Assert.Equal(2, gui.Windows.Length);
			Assert.Equal("At most 2 test definition windows can be open at once. Close one first.", gui.Messages.Texts.Single());
		}

		[Fact]
		public void OpenDefinitionOpensTheSetupTestAndDisposeClosesItsEditors()
		{
			IApplicationTestDefinition definition = gui.Fixture.CreateDefinition();
			definition.Profile.Name = "Setup";
			IApplicationTestDescriptor descriptor = gui.Fixture.StoreDefinition(definition);
			// The overload that takes only the host opens the stored test named Setup.
			gui.Coordinator.OpenDefinition(gui.Host);
			TestCreationForm window = gui.Windows.Single();
			Assert.Equal("Setup", window.Text);
			gui.Coordinator.Dispose(descriptor);
			Assert.True(window.IsDisposed);
			// After Dispose has closed it, two new windows open without the limit message.
			gui.New();
			gui.New();
			Assert.Empty(gui.Messages.Texts);
		}

		[Fact]
		public void HelpContentsShowsTheHelp()
		{
			List<string> captions = Reply("OK");
			Click(gui.New(), "contentsToolStripMenuItem");
			Assert.Equal(new[] { "Help" }, captions);
		}

		[Fact]
		public void ABusyConsoleGreysFileAndRefusesAUserClose()
		{
			// Named events are shared system-wide by name. The window follows them: it starts
			// idle, and the Reset and Set calls below switch it to busy.
			using (EventWaitHandle idling = new EventWaitHandle(true, EventResetMode.ManualReset, "StaConsoleIdling"))
			using (EventWaitHandle busy = new EventWaitHandle(false, EventResetMode.ManualReset, "StaConsoleBusy"))
			{
				TestCreationForm window = gui.New();
				ToolStripItem file = window.Controls.OfType<MenuStrip>().Single().Items[0];
				idling.Reset();
				busy.Set();
				// The File menu greys out while busy, and a close is then refused.
				WaitFor(() => !file.Enabled);
				window.Close();
				Assert.False(window.IsDisposed);
				busy.Reset();
				idling.Set();
				WaitFor(() => file.Enabled);
				// Once idle again, the close asks to save; answering No lets the window be
				// disposed.
				Reply("No");
				window.Close();
				Assert.True(window.IsDisposed);
			}
		}

		static void WaitFor(Func<bool> condition)
		{
			// Polls up to 100 times, pumping messages and sleeping 20 ms each time, so about 2
			// seconds in all. The final assert checks the condition again, so a timeout fails the
			// test.
			for (int i = 0; i < 100 && !condition(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.True(condition());
		}
	}
}
