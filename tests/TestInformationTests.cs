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
		readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		readonly TestCreationForm window;

		public TestInformationTests()
		{
			Directory.CreateDirectory(folder);
			window = gui.New();
		}

		public void Dispose()
		{
			gui.Dispose();
			Directory.Delete(folder, true);
		}

		Control Field(string name) { return Gui.Find<Control>(window, name); }

		string ImageFile(string name)
		{
			string path = Path.Combine(folder, name);
			using (Bitmap bitmap = new Bitmap(16, 16)) bitmap.Save(path, ImageFormat.Bmp);
			return path;
		}

		/// <summary>Presses Browse... and answers the file dialog as a user does: opens the file's folder, then the file (Mono's dialog
		/// refuses a full path while it shows a folder that does not exist). Each press waits half a second (Mono's file view can hang when
		/// the dialog closes while it still fills itself) and comes after the tick, so that the timer also reaches a notice the press shows.</summary>
		void Browse(string path)
		{
			Timer timer = new Timer { Interval = 50 };
			int ticks = 0;
			timer.Tick += delegate
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
				if (top == null) return;
				Button open = Gui.All(top).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
				if (open == null) Gui.All(top).OfType<Button>().First().PerformClick();
				if (open == null || ++ticks % 10 != 0) return;
				Gui.All(top).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = ticks % 20 == 10 ? Path.GetDirectoryName(path) : path;
				top.BeginInvoke((MethodInvoker)open.PerformClick);
			};
			timer.Start();
			((Button)Field("button_IconBrowse")).PerformClick();
			timer.Dispose();
		}

		[Fact]
		public void NameDescriptionAndIconAreWrittenToTheTestAndComeBackAfterSaveAndReopen()
		{
			Gui.Type(Field("textBox_TestName"), "IV Sweep");
			Assert.Equal("IV Sweep", window.Text);
			Gui.Type(Field("textBox_Description"), "sweeps the drain\r\nsecond line");
			string icon = ImageFile("probe.bmp");
			Browse(icon);
			Assert.Equal(icon, Field("textBox_Icon").Text);

			Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
			window.Dispose();
			IApplicationTestDescriptor saved = gui.Fixture.Catalog.Categorize().Single(d => d.Name == "IV Sweep");
			gui.Coordinator.OpenDefinition(saved, gui.Host);
			Application.DoEvents();
			TestCreationForm reopened = gui.Windows.Single();
			Assert.Equal("IV Sweep", Gui.Find<Control>(reopened, "textBox_TestName").Text);
			Assert.Equal("sweeps the drain\r\nsecond line", Gui.Find<Control>(reopened, "textBox_Description").Text);
			Assert.Equal(icon, Gui.Find<Control>(reopened, "textBox_Icon").Text);
			Assert.Equal("I-V", Gui.Find<Control>(reopened, "textBox_Categories").Text);
		}

		[Fact]
		public void AFileThatIsNoImageIsReportedAndChangesNothingWhileClearEmptiesTheIcon()
		{
			string icon = ImageFile("probe.bmp");
			Browse(icon);
			string text = Path.Combine(folder, "notes.bmp");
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
			Assert.True(cut.Enabled);
			Assert.False(select.Enabled);
			Field("button_IconBrowse").Focus();
			Application.DoEvents();
			Assert.False(cut.Enabled);
			Assert.True(select.Enabled);
		}
	}
}
