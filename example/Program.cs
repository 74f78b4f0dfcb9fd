// The start: does the host program's part — a test library, the coordinator and a main window with the library browser.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using HostStandIns;

namespace ApplicationTestExample
{
	/// <summary>
	/// Selecting a test in the browser opens it through the coordinator, and saving in the
	/// coordinator refreshes the browser, so both rely on the one fixture catalog held here.
	/// </summary>
	public class MainWindow : Form
	{
		/// <summary>
		/// The fixture starts with three category names; its Catalog feeds the browser, and the
		/// fixture itself is the coordinator's first argument.
		/// </summary>
		readonly ApplicationTestSetupFixture fixture = new ApplicationTestSetupFixture("I-V Measurement", "C-V Measurement", "Reliability");
		readonly ApplicationTestCreationCoordinator coordinator;
		readonly ApplicationTestBrowser browser;
		readonly IconifiedListViewItemSelector tests = new IconifiedListViewItemSelector();
		readonly CheckedListBoxItemSelector categories = new CheckedListBoxItemSelector();
		readonly Label status = new Label();
		// The host's console signals its state through these named events.
		readonly EventWaitHandle consoleIdling = new EventWaitHandle(true, EventResetMode.ManualReset, "StaConsoleIdling");
		/// <summary>
		/// Named wait handles are shared system-wide by name; idling starts set and busy unset, so
		/// the console begins idle.
		/// </summary>
		readonly EventWaitHandle consoleBusy = new EventWaitHandle(false, EventResetMode.ManualReset, "StaConsoleBusy");

		public MainWindow()
		{
			Text = "Application Test Library";
			Size = new Size(900, 600);
			coordinator = new ApplicationTestCreationCoordinator(fixture, new IObjectGuiMediatorProvider[0], new IObjectGuiMediatorProvider[0],
				new IObjectGuiMediatorProvider[0], new ParameterUIProvider(), new Size(640, 400));
			browser = new ApplicationTestBrowser(fixture.Catalog, categories, tests);
			// The window is passed as the owner, so the definition editor opens over it.
			browser.TestSelected += delegate(object s, ApplicationTestOperationEventArgs e) { coordinator.OpenDefinition(e.Target, this); };
			// The category list is rebuilt before the status line names the saved test.
			coordinator.DefinitionSaved += delegate(object s, ApplicationTestOperationEventArgs e) { browser.UpdateCategoryList(); Say("Saved " + e.Target.Name); };
			coordinator.DebugExecutionStarting += delegate { Say("DebugExecutionStarting"); };
			coordinator.DebugExecutionFinished += delegate { Say("DebugExecutionFinished"); };

			FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
			AddButton(bar, "New", delegate { coordinator.CreateDefinition(this); });
			TextBox keywords = new TextBox { Name = "keywords", Width = 120 };
			// Runs of spaces yield no empty keywords: "a  b" gives ["a", "b"], and blank text
			// gives an empty array.
			keywords.TextChanged += delegate { tests.Filter(keywords.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)); };
			bar.Controls.Add(new Label { Text = "Keywords:", AutoSize = true, Margin = new Padding(6, 8, 0, 0) });
			bar.Controls.Add(keywords);
			ComboBox view = new ComboBox { Name = "view", DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
			view.Items.AddRange(new object[] { View.LargeIcon, View.SmallIcon, View.List, View.Details });
			// Index 0 is selected before the handler below is attached, so the initial LargeIcon
			// choice does not call SetViewStyle.
			view.SelectedIndex = 0;
			view.SelectedIndexChanged += delegate { tests.SetViewStyle((View)view.SelectedItem); };
			bar.Controls.Add(view);
			AddButton(bar, "Categories...", delegate { SelectCategories(); });
			AddButton(bar, "Read-only", delegate { ForSelectedTest(name => fixture.SetReadOnly(name, true)); });
			AddButton(bar, "Password", delegate { ForSelectedTest(name => fixture.SetPassword(name, "secret")); });
			// One handle is reset before the other is set, so the two are never set together;
			// ticking gives idling reset and then busy set, and unticking does the reverse.
			AddCheck(bar, "Console busy", busy => { (busy ? consoleIdling : consoleBusy).Reset(); (busy ? consoleBusy : consoleIdling).Set(); });
			AddCheck(bar, "Lock debugging", locked => { if (locked) coordinator.LockDebugging(); else coordinator.UnlockDebugging(); });

			categories.Control.Dock = DockStyle.Left;
			categories.Control.Width = 200;
			tests.Control.Dock = DockStyle.Fill;
			status.Dock = DockStyle.Bottom;
			status.Name = "status";
			Controls.Add(tests.Control);
			Controls.Add(categories.Control);
			Controls.Add(bar);
			Controls.Add(status);
		}

		/// <summary>
		/// Each message replaces the previous one; only the latest is shown.
		/// </summary>
		void Say(string text) { status.Text = text; }

		static void AddButton(Control bar, string text, EventHandler click)
		{
			Button button = new Button { Text = text, AutoSize = true };
			button.Click += click;
			bar.Controls.Add(button);
		}

		static void AddCheck(Control bar, string text, Action<bool> changed)
		{
			CheckBox check = new CheckBox { Text = text, AutoSize = true };
			// Checked is read when the event fires, so it holds the new state.
			check.CheckedChanged += delegate { changed(check.Checked); };
			bar.Controls.Add(check);
		}

		/// <summary>The host's library manager: acts on the test selected in the list.</summary>
		void ForSelectedTest(Action<string> change)
		{
			// With several tests selected, each one is changed before the single rebuild that
			// follows.
			foreach (int i in tests.GetSelectedIndices()) change(tests.Items[i].Descriptor.Name);
			browser.UpdateCategoryList();
		}

		void SelectCategories()
		{
			// The list's items take each category's Enabled state only when the list is rebuilt.
			browser.UpdateCategoryList();
			// The dialog takes an array, so the selector's items are copied into one.
			IItemSelectorItem[] items = new IItemSelectorItem[categories.Items.Count];
			for (int i = 0; i < items.Length; i++) items[i] = categories.Items[i];
			using (IConifiedListViewSelectForm form = new IConifiedListViewSelectForm(items))
			{
				if (form.ShowDialog(this) != DialogResult.OK) return;
				// Each checked state is written to every category whose name matches the item's
				// descriptor name; items with no matching category change nothing.
				foreach (IItemSelectorItem item in form.GetCurrentItems())
					foreach (IApplicationTestCategory category in fixture.Catalog.Categories.ToArray())
						if (category.Name == item.Descriptor.Name) category.Enabled = item.Checked;
			}
			// Rebuilding again lets the list show the Enabled states just written.
			browser.UpdateCategoryList();
		}

		/// <summary>
		/// Windows Forms expects a single-threaded apartment on its UI thread, for example for
		/// common dialogs.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// The host's installation has these folders; the icon and background Browse dialogs start there.
			foreach (string folder in new[] { "Icons", "Backgrounds" })
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Graphics", folder));
			// Visual styles are enabled before the first window is created, so that window uses
			// them.
			Application.EnableVisualStyles();
			Application.Run(new MainWindow());
		}
	}
}
