/*
 * Checks the test information fields of one new window, namely name, description and icon, plus
 * the Edit menu's state. Icon files are written into a shared temp folder as 16 by 16 bitmaps and
 * chosen through the browse button via Gui.ChooseFile.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Xunit;

namespace ApplicationTest.Tests
{
	public class TestInformationTests : IDisposable
	{
		readonly Gui gui = new Gui();
		// Kept after the tests: Mono's file dialog starts in the last folder used, and at a missing one it cannot open a typed path.
		readonly string folder = Path.Combine(Path.GetTempPath(), "apptest-icons");
		readonly TestCreationForm window;

		public TestInformationTests()
		{
			// CreateDirectory does nothing if the folder already exists, so repeated runs reuse
			// it.
			Directory.CreateDirectory(folder);
			window = gui.New();
		}

		public void Dispose()
		{
			gui.Dispose();
		}

		Control Field(string name) { return Gui.Find<Control>(window, name); }

		string ImageFile(string name)
		{
			string path = Path.Combine(folder, name);
			// Saved as a real BMP so the editor can load it; a file of the same name is
			// overwritten.
			using (Bitmap bitmap = new Bitmap(16, 16)) bitmap.Save(path, ImageFormat.Bmp);
			return path;
		}

		void Browse(string path) { Gui.ChooseFile((Button)Field("button_IconBrowse"), path); }

		[Fact]
		public void NameDescriptionAndIconAreWrittenToTheTestAndComeBackAfterSaveAndReopen()
		{
			Gui.Type(Field("textBox_TestName"), "IV Sweep");
			// Typing the name also sets the window's caption.
			Assert.Equal("IV Sweep", window.Text);
			Gui.Type(Field("textBox_Description"), "sweeps the drain\r\nsecond line");
			string icon = ImageFile("probe.bmp");
			Browse(icon);
			Assert.Equal(icon, Field("textBox_Icon").Text);

			Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
			// The first window is disposed so that the reopened one is the only window.
			window.Dispose();
			IApplicationTestDescriptor saved = gui.Fixture.Catalog.Categorize().Single(d => d.Name == "IV Sweep");
			gui.Coordinator.OpenDefinition(saved, gui.Host);
			Application.DoEvents();
			TestCreationForm reopened = gui.Windows.Single();
			Assert.Equal("IV Sweep", Gui.Find<Control>(reopened, "textBox_TestName").Text);
			Assert.Equal("sweeps the drain\r\nsecond line", Gui.Find<Control>(reopened, "textBox_Description").Text);
			Assert.Equal(icon, Gui.Find<Control>(reopened, "textBox_Icon").Text);
			// The saved test comes back with the category I-V.
			Assert.Equal("I-V", Gui.Find<Control>(reopened, "textBox_Categories").Text);
		}

		[Fact]
		public void AFileThatIsNoImageIsReportedAndChangesNothingWhileClearEmptiesTheIcon()
		{
			string icon = ImageFile("probe.bmp");
			Browse(icon);
			string text = Path.Combine(folder, "notes.bmp");
			// A text file with a .bmp name makes the browse report the file name and keep the
			// previous icon.
			File.WriteAllText(text, "not an image");
			Browse(text);
			Assert.Contains(gui.Messages.Texts, m => m.Contains("notes.bmp"));
			Assert.Equal(icon, Field("textBox_Icon").Text);

			((Button)Field("button_IconClear")).PerformClick();
			Assert.Equal("", Field("textBox_Icon").Text);
		}

		[Fact]
		public void TheEditMenuFollowsTheFocusedField()
		{
			ToolStripItem cut = Gui.MenuItem(window, "menuEdit_Cut");
			ToolStripItem select = Gui.MenuItem(window, "menuEdit_Select");
			Field("textBox_Description").Focus();
			Application.DoEvents();
			// A focused text field enables Cut and disables Select; a focused button reverses
			// both.
			Assert.True(cut.Enabled);
			Assert.False(select.Enabled);
			Field("button_IconBrowse").Focus();
			Application.DoEvents();
			Assert.False(cut.Enabled);
			Assert.True(select.Enabled);
		}
	}
}
