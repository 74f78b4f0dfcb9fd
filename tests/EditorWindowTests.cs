/*
 * Opens a new test through Gui and checks its caption, its three tabs and the first three menu
 * titles; disposing Gui closes the window and the host form.
 */
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Xunit;

namespace ApplicationTest.Tests
{
	public class EditorWindowTests
	{
		[Fact]
		public void NewOpensAWindowNamedAfterTheNewTestWithItsTabsAndMenus()
		{
			using (Gui gui = new Gui())
			{
				TestCreationForm window = gui.New();
				Assert.Equal("NewTest1", window.Text);
				TabControl tabs = Gui.Find<TabControl>(window, "mainTabControl");
				Assert.Equal(3, tabs.TabPages.Count);
				MenuStrip menu = window.Controls.OfType<MenuStrip>().Single();
				// Take(3) checks only the first three menu titles; each "&" marks the letter used
				// as the keyboard shortcut.
				Assert.Equal(new[] { "&File", "&Edit", "&Debug" }, menu.Items.Cast<ToolStripItem>().Take(3).Select(i => i.Text));
			}
		}
	}
}
