using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Creation.ApplicationTest.Design;
using Xunit;

namespace ApplicationTest.Tests
{
	public class LayoutDesignerTests
	{
		/// <summary>Opens a new test with three test parameters (placed at X 0, 168, 336) and returns the test parameter pane.</summary>
		static Control PaneWithThreeParameters(Gui gui)
		{
			Control pane = Gui.All(gui.New()).OfType<TestParamCollectionEditPane>().Single();
			for (int i = 0; i < 3; i++) Gui.Find<Button>(pane, "button_Add").PerformClick();
			return pane;
		}

		/// <summary>Name, X, Y and Width of each row, top to bottom.</summary>
		static string[] Rows(Control pane)
		{
			return Gui.Find<Control>(pane, "editors").Controls.Cast<Control>()
				.Select(row => string.Join(" ", new[] { "textBox_Name", "textBox_X", "textBox_Y", "textBox_Width" }.Select(n => Gui.Find<Control>(row, n).Text)))
				.ToArray();
		}

		/// <summary>Drags with the left button as the mouse does, in the control's coordinates.</summary>
		static void Drag(Control control, Point from, Point to)
		{
			Mouse(control, "OnMouseDown", from);
			Mouse(control, "OnMouseMove", to);
			Mouse(control, "OnMouseUp", to);
		}

		static void Mouse(Control control, string method, Point at)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
		}

		/// <summary>Moves Param1 by (30, 40), widens Param2 by its right edge to 130 and moves Param1 below Param2; then clicks the given button.</summary>
		static void Design(string button)
		{
			Gui.WhenShown<DesignForm>(form =>
			{
				Control[] fields = Gui.Find<Panel>(form, "panelSurface").Controls.Cast<Control>().ToArray();
				Drag(fields[0], new Point(10, 10), new Point(40, 50));
				Drag(fields[1], new Point(78, 10), new Point(128, 10));
				Gui.Find<ListBox>(form, "listBox_Order").SelectedIndex = 0;
				Gui.Find<Button>(form, "buttonDown").PerformClick();
				Gui.Find<Button>(form, button).PerformClick();
			});
		}

		[Fact]
		public void LayoutOkWritesDraggedPlaceWidthAndOrderToTheRows()
		{
			using (Gui gui = new Gui())
			{
				Control pane = PaneWithThreeParameters(gui);
				Gui.Find<RadioButton>(Gui.Find<Control>(pane, "editors").Controls[0], "radioButton_Selected").PerformClick();
				Design("buttonOK");
				Gui.Find<Button>(pane, "buttonDesign").PerformClick();
				Assert.Equal(new[] { "Param2 168 0 130", "Param1 30 40 80", "Param3 336 0 80" }, Rows(pane));
				// The selected Param1 is now second: both moves are possible.
				Assert.True(Gui.Find<Button>(pane, "button_Up").Enabled && Gui.Find<Button>(pane, "button_Down").Enabled);
			}
		}

		/// <summary>Opens the designer and closes it with Cancel; returns the listed names, then each field's X, Y and Width.</summary>
		static string[] Shown(Control pane)
		{
			string[] shown = null;
			Gui.WhenShown<DesignForm>(form =>
			{
				shown = Gui.Find<ListBox>(form, "listBox_Order").Items.Cast<string>()
					.Concat(Gui.Find<Panel>(form, "panelSurface").Controls.Cast<Control>().Select(f => f.Left + " " + f.Top + " " + f.Width))
					.ToArray();
				Gui.Find<Button>(form, "buttonCancel").PerformClick();
			});
			Gui.Find<Button>(pane, "buttonDesign").PerformClick();
			return shown;
		}

		[Fact]
		public void LayoutShowsTheStoredPlacesAndCancelChangesNothing()
		{
			using (Gui gui = new Gui())
			{
				Control pane = PaneWithThreeParameters(gui);
				string[] rows = Rows(pane);
				Assert.Equal(new[] { "Param1", "Param2", "Param3", "0 0 80", "168 0 80", "336 0 80" }, Shown(pane));
				Design("buttonCancel");
				Gui.Find<Button>(pane, "buttonDesign").PerformClick();
				Assert.Equal(rows, Rows(pane));
				Assert.Equal(new[] { "Param1", "Param2", "Param3", "0 0 80", "168 0 80", "336 0 80" }, Shown(pane));
			}
		}
	}
}
