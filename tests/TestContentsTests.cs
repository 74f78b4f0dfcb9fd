/*
 * Checks the Contents tab's debug run, its locking, and the saving of the program text. The
 * constructor records the coordinator's DebugExecutionStarting and DebugExecutionFinished events
 * into events, so each test can assert the order or absence of runs. Contents must be called
 * before the program text box is used, because the editor is built on the first visit to the tab.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Xunit;

namespace ApplicationTest.Tests
{
	public class TestContentsTests : System.IDisposable
	{
		readonly Gui gui = new Gui();
		readonly List<string> events = new List<string>();

		public TestContentsTests()
		{
			gui.Coordinator.DebugExecutionStarting += delegate { events.Add("starting"); };
			gui.Coordinator.DebugExecutionFinished += delegate { events.Add("finished"); };
		}

		public void Dispose() { gui.Dispose(); }

		/// <summary>Selects the Contents tab (the first visit builds the program editor) and returns the program text box.</summary>
		static TextBox Contents(Form window)
		{
			TabControl tabs = Gui.Find<TabControl>(window, "mainTabControl");
			// The tab page is found by name. DoEvents lets the editor be built before the text box
			// is looked up.
			tabs.SelectedTab = tabs.TabPages["TestContentsTabPage"];
			Application.DoEvents();
			return Gui.Find<TextBox>(window, "programText");
		}

		static void Click(Form window, string item)
		{
			Gui.MenuItem(window, item).PerformClick();
			Application.DoEvents();
		}

		[Fact]
		public void DebugRunIsReportedUntilAbortLockGreysRunAndTheProgramIsSaved()
		{
			TestCreationForm window = gui.New();
			Gui.Type(Contents(window), "MEASURE Id\r\nPRINT Id");
			// Run reports starting, greys Run and targets NewTest1. menuDebug_About ends it with
			// finished and enables Run again; LockDebugging then greys Run with no run going.
			Click(window, "menuDebug_Run");
			Assert.Equal(new[] { "starting" }, events);
			Assert.Equal("NewTest1", gui.Fixture.DebugTarget.Profile.Name);
			Assert.False(Gui.MenuItem(window, "menuDebug_Run").Enabled);
			Click(window, "menuDebug_About");
			Assert.Equal(new[] { "starting", "finished" }, events);
			Assert.True(Gui.MenuItem(window, "menuDebug_Run").Enabled);
			gui.Coordinator.LockDebugging();
			Application.DoEvents();
			Assert.False(Gui.MenuItem(window, "menuDebug_Run").Enabled);

			Click(window, "saveToolStripMenuItem");
			gui.Coordinator.OpenDefinition(gui.Fixture.Catalog.Categorize().Single(), gui.Host);
			Application.DoEvents();
			// Lines splits the saved text at CRLF, so the two typed lines come back as two
			// entries.
			Assert.Equal(new[] { "MEASURE Id", "PRINT Id" }, Contents(gui.Windows.Last()).Lines);
		}

		[Fact]
		public void AnInvalidDefinitionCancelsTheRunWithAMessage()
		{
			IApplicationTestDefinition definition = gui.Fixture.CreateDefinition();
			// A vector and a scalar both named Id make the run fail validation.
			definition.Analysis.Vectors.Add().Name = "Id";
			definition.Analysis.Scalars.Add().Name = "Id";
			Form window = gui.Coordinator.OpenDefinition(definition, gui.Host);
			TextBox program = Contents(window);
			Click(window, "menuDebug_Run");
			Assert.Empty(events);
			Assert.Equal("The name \"Id\" is used more than once.", gui.Messages.Texts.Single());
			// After the refused run, the program stays editable and Run stays enabled.
			Assert.False(program.ReadOnly);
			Assert.True(Gui.MenuItem(window, "menuDebug_Run").Enabled);
		}

		[Fact]
		public void AProgramEditorBuiltAfterLockDebuggingStartsLocked()
		{
			TestCreationForm window = gui.New();
			// Locked before the editor exists, yet Run still starts greyed and does nothing;
			// UnlockDebugging enables it.
			gui.Coordinator.LockDebugging();
			Contents(window);
			Assert.False(Gui.MenuItem(window, "menuDebug_Run").Enabled);
			Click(window, "menuDebug_Run");
			Assert.Empty(events);
			gui.Coordinator.UnlockDebugging();
			Application.DoEvents();
			Assert.True(Gui.MenuItem(window, "menuDebug_Run").Enabled);
		}

		[Fact]
		public void AContentsControlPutInPlaceOfAnotherTakesItsPlace()
		{
			TestCreationForm first = gui.New(), second = gui.New();
			Contents(first);
			Contents(second);
			Control put = second.EditorUI.TestContentsUI;
			// The page then holds only the second window's control.
			first.EditorUI.TestContentsUI = put;
			Assert.Equal(new[] { put }, Gui.Find<TabPage>(first, "TestContentsTabPage").Controls.Cast<Control>());
		}
	}
}
