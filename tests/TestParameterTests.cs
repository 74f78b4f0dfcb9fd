/*
 * Exercises the test-parameter grid of the creation window: adding, moving, copying, pasting and
 * deleting rows, switching a row's type, stepping its place with arrow keys, the width menu, the
 * background image and the property editor shown for a row. Each test creates its own Gui in a
 * using block. Rows are read back as single strings by Row and Default, so one assert compares a
 * whole row. Where a property setter does not raise what a mouse pick or keystroke would, SetType
 * and Press call protected WinForms methods through reflection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Xunit;

namespace ApplicationTest.Tests
{
	public class TestParameterTests
	{
		/// <summary>
		/// The four default editors of a row. Default finds which one is in front from their child
		/// indices.
		/// </summary>
		static readonly string[] defaultFields = { "textBox_NumDefault", "comboBox_ResDefault", "comboBox_StrDefault", "textBox_VecDefault" };

		static Control Pane(Form window)
		{
			// Single expects one parameter pane per window.
			return Gui.All(window).OfType<TestParamCollectionEditPane>().Single();
		}

		static Control[] Rows(Control pane)
		{
			// Rows are the children of the control named "editors", in Controls order.
			return Gui.Find<Control>(pane, "editors").Controls.Cast<Control>().ToArray();
		}

		static void Click(Control pane, string button)
		{
			Gui.Find<Button>(pane, button).PerformClick();
		}

		static void Select(Control row)
		{
			Gui.Find<RadioButton>(row, "radioButton_Selected").PerformClick();
		}

		/// <summary>Picks the type from the row's type list, as the mouse does.</summary>
		static void SetType(Control row, string type)
		{
			ComboBox combo = Gui.Find<ComboBox>(row, "comboBox_Type");
			// FindStringExact returns -1 for a type that is not in the list, which clears the
			// selection.
			combo.SelectedIndex = combo.FindStringExact(type);
			// Setting SelectedIndex raises SelectedIndexChanged but not SelectionChangeCommitted,
			// which WinForms raises only for user picks. So the protected
			// OnSelectionChangeCommitted is invoked to raise it.
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
			Application.DoEvents();
		}

		/// <summary>The default field in front, or "none" when no field is enabled.</summary>
		static string Default(Control row)
		{
			// Child index 0 is the top of the WinForms z-order, so the smallest index is the field
			// in front.
			Control front = defaultFields.Select(n => Gui.Find<Control>(row, n)).OrderBy(c => row.Controls.GetChildIndex(c)).First();
			// A disabled front field gives "none". For example, an AL Waveform row gives "none" in
			// the theory below.
			return front.Enabled ? front.Name + "=" + front.Text : "none";
		}

		/// <summary>Name, type, default field, X, Y, Width, Ext and Align of a row; a disabled place field is marked with "-".</summary>
		static string Row(Control row)
		{
			string[] place = { "textBox_X", "textBox_Y", "textBox_Width" };
			CheckBox ext = Gui.Find<CheckBox>(row, "checkBox_Ext"), align = Gui.Find<CheckBox>(row, "checkBox_Align");
			// For example, "Param2 String comboBox_StrDefault= -168 -0 -80 ext=True align=True-":
			// X, Y and Width are disabled but keep their values, and Align is disabled.
			return string.Join(" ", new[] { Gui.Find<Control>(row, "textBox_Name").Text, Gui.Find<Control>(row, "comboBox_Type").Text, Default(row) }
				.Concat(place.Select(n => Gui.Find<Control>(row, n)).Select(c => (c.Enabled ? "" : "-") + c.Text))
				.Concat(new[] { "ext=" + ext.Checked, "align=" + align.Checked + (align.Enabled ? "" : "-") }));
		}

		[Fact]
		public void AddUpCopyPasteAndDeleteKeepTheRowsInStepAndPlaceNewOnesOnTheGrid()
		{
			using (Gui gui = new Gui())
			{
				Control pane = Pane(gui.New());
				// Three new rows, Param1 to Param3.
				for (int i = 0; i < 3; i++) Click(pane, "button_Add");
				Click(pane, "button_Up");
				Select(Rows(pane)[0]);
				Click(pane, "button_Copy");
				Click(pane, "button_Paste");
				Select(Rows(pane)[2]);
				Click(pane, "button_Delete");
				string[] rows = Rows(pane).Select(r => string.Join(" ", new[] { "textBox_Name", "textBox_X", "textBox_Y" }.Select(n => Gui.Find<Control>(r, n).Text))).ToArray();
				// The expected order proves the earlier steps. The deleted row was Param3, so the
				// order before Delete was Param1, Param1_1, Param3, Param2: Up moved Param3 above
				// Param2, and Paste put the copy right after Param1.
				Assert.Equal(new[] { "Param1 0 0", "Param1_1 0 32", "Param2 168 0" }, rows);
				// After Delete the selection lands on the row now at index 1.
				Assert.True(Gui.Find<RadioButton>(Rows(pane)[1], "radioButton_Selected").Checked);
			}
		}

		[Theory]
		[InlineData("String", "comboBox_StrDefault=")]
		[InlineData("Resource", "comboBox_ResDefault=SMU1")]
		[InlineData("Vector", "textBox_VecDefault=Vector1")]
		[InlineData("AL Waveform", "none")]
		public void SwitchingTheTypeBringsTheFittingDefaultFieldAndKeepsThePlace(string type, string field)
		{
			using (Gui gui = new Gui())
			{
				Control pane = Pane(gui.New());
				Click(pane, "button_Add");
				Control row = Rows(pane)[0];
				Gui.Type(Gui.Find<Control>(row, "textBox_NumDefault"), "7");
				Gui.Type(Gui.Find<Control>(row, "textBox_X"), "40");
				Gui.Find<CheckBox>(row, "checkBox_Align").Checked = false;
				Gui.Find<CheckBox>(row, "checkBox_Ext").Checked = true;
				// The row starts as Numeric, with default 7, X 40, Ext on and Align off.
				SetType(row, type);
				// Any other type keeps the place values 40, 0 and 80 but disables those fields and
				// Align. Ext keeps its checked state.
				Assert.Equal("Param1 " + type + " " + field + " -40 -0 -80 ext=True align=False-", Row(row));
				SetType(row, "Numeric");
				// Going back to Numeric shows 0, not the 7 typed earlier.
				Assert.Equal("textBox_NumDefault=0", Default(row));
			}
		}

		[Fact]
		public void UpAndDownStepThePlaceAndTheWidthMenuOffersTypicalWidths()
		{
			using (Gui gui = new Gui())
			{
				Control pane = Pane(gui.New());
				Click(pane, "button_Add");
				TestParamEditor row = (TestParamEditor)Rows(pane)[0];
				Gui.Type(Gui.Find<Control>(row, "textBox_X"), "40");
				// One Down takes X from 40 to 39.
				Press(Gui.Find<Control>(row, "textBox_X"), Keys.Down);
				// Three Ups take Y from 0 to 3.
				for (int i = 0; i < 3; i++) Press(Gui.Find<Control>(row, "textBox_Y"), Keys.Up);
				TextBox width = Gui.Find<TextBox>(row, "textBox_Width");
				width.ContextMenuStrip.Show(width, Point.Empty);
				width.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "160").PerformClick();
				// The row's proxy holds the stepped place and the width picked from the menu.
				Assert.Equal(new[] { 39, 3, 160 }, new[] { row.Proxy.Left, row.Proxy.Top, row.Proxy.Width });
			}
		}

		static void Press(Control field, Keys key)
		{
			// Focus first, because ProcessCmdKey is then invoked directly with an empty Message,
			// bypassing the real key path.
			field.Focus();
			typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field, new object[] { new Message(), key });
		}

		[Fact]
		public void FourTypesWithTheirPlacesAndTheBackgroundAreSavedAndReopened()
		{
			string image = Image("bg.png");
			using (Gui gui = new Gui())
			{
				TestCreationForm window = gui.New();
				Control pane = Pane(window);
				string[] types = { "Numeric", "String", "Resource", "Vector" };
				for (int i = 0; i < types.Length; i++)
				{
					Click(pane, "button_Add");
					// Each new row gets the next type in turn.
					SetType(Rows(pane)[i], types[i]);
				}
				Control first = Rows(pane)[0];
				Gui.Type(Gui.Find<Control>(first, "textBox_NumDefault"), "2.5");
				Gui.Type(Gui.Find<Control>(first, "textBox_X"), "40");
				Gui.Type(Gui.Find<Control>(first, "textBox_Y"), "64");
				Gui.Type(Gui.Find<Control>(first, "textBox_Width"), "120");
				Gui.Find<CheckBox>(Rows(pane)[1], "checkBox_Ext").Checked = true;
				Gui.Find<CheckBox>(Rows(pane)[3], "checkBox_Align").Checked = false;
				Browse(pane, image);
				// Captured before saving so that the reopened rows can be compared with exactly
				// this list.
				string[] shown = Rows(pane).Select(Row).ToArray();
				Assert.Equal(new[]
				{
					"Param1 Numeric textBox_NumDefault=2.5 40 64 120 ext=False align=True",
					"Param2 String comboBox_StrDefault= -168 -0 -80 ext=True align=True-",
					"Param3 Resource comboBox_ResDefault=SMU1 336 0 80 ext=False align=True",
					"Param4 Vector textBox_VecDefault=Vector1 0 32 80 ext=False align=False",
				}, shown);

				Gui.MenuItem(window, "saveToolStripMenuItem").PerformClick();
				gui.Coordinator.OpenDefinition(gui.Fixture.Catalog.Categorize().Single(), gui.Host);
				Application.DoEvents();
				Control reopened = Pane(gui.Windows.Last());
				// Rules out a pass that comes from reading the old pane again.
				Assert.NotSame(pane, reopened);
				Assert.Equal(shown, Rows(reopened).Select(Row));
				Assert.Equal(image, Gui.Find<TextBox>(reopened, "textBox_Background").Text);
			}
		}

		/// <summary>A small image in a new folder of its own.</summary>
		static string Image(string name)
		{
			// A folder under the temp path, named by a GUID in "N" form, keeps each image apart.
			// The bad file of a later test is written beside it.
			string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, name);
			// A blank 20×10 bitmap saved as PNG is enough to be a valid image.
			using (Bitmap bitmap = new Bitmap(20, 10)) bitmap.Save(file, ImageFormat.Png);
			return file;
		}

		/// <summary>Presses Browse... and, in the file dialog, goes to the file's folder, then opens the file (as typed into its name box).</summary>
		static void Browse(Control pane, string file)
		{
			Gui.WhenShown<Form>(dialog =>
			{
				// The file-name box is taken as the dialog's only combo with the DropDown style.
				ComboBox name = Gui.All(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				// The ampersand is removed so that a mnemonic in the button text does not stop the
				// match.
				Button open = Gui.All(dialog).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Open");
				// The folder is opened first, then the full path, as a user would browse.
				foreach (string text in new[] { Path.GetDirectoryName(file), file })
				{
					// The dialog draws thumbnails of listed images on a thread of its own, which fails if the dialog closes before it is done.
					for (int i = 0; i < 10; i++)
					{
						Application.DoEvents();
						Thread.Sleep(20);
					}
					name.Text = text;
					open.PerformClick();
				}
			});
			// The click opens the dialog that the action registered above works in.
			Click(pane, "button_BGBrowse");
		}

		[Fact]
		public void ABadBackgroundFileIsReportedAndKeepsTheImageAndClearEmptiesIt()
		{
			string image = Image("good.png"), bad = Path.Combine(Path.GetDirectoryName(image), "bad.png");
			// Text in a .png file, so loading it as an image fails.
			File.WriteAllText(bad, "not an image");
			using (Gui gui = new Gui())
			{
				Control pane = Pane(gui.New());
				TextBox background = Gui.Find<TextBox>(pane, "textBox_Background");
				Browse(pane, image);
				Browse(pane, bad);
				// The failed file leaves the earlier image in place.
				Assert.Equal(image, background.Text);
				// Exactly one message, and it names the failed file.
				Assert.Contains(bad, gui.Messages.Texts.Single());
				Click(pane, "button_BGClear");
				Assert.Equal("", background.Text);
			}
		}

		[Fact]
		public void ClickingATestRowShowsItsPropertyEditorAndClearsTheDutSelection()
		{
			using (Gui gui = new Gui())
			{
				TestCreationForm window = gui.New();
				Control pane = Pane(window);
				Control dutPane = Gui.All(window).OfType<DUTParamCollectionEditPane>().Single();
				Click(pane, "button_Add");
				Click(pane, "button_Add");
				SetType(Rows(pane)[1], "Resource");
				Gui.Find<Button>(dutPane, "button_Add").PerformClick();
				RadioButton dutRow = Gui.All(dutPane).OfType<RadioButton>().Single();
				// A newly added DUT row is selected.
				Assert.True(dutRow.Checked);
				// Selecting a test row must clear the DUT selection.
				Select(Rows(pane)[1]);
				Assert.False(dutRow.Checked);
				// Of the visible property editors, the one with the lowest Z_Order is taken as the
				// one shown.
				ParamPropertyEditor shown = Gui.All(window).OfType<ParamPropertyEditor>().Where(e => e.Visible).OrderBy(e => e.Z_Order).First();
				Assert.IsType<ResourceParamPropertyEditor>(shown);
			}
		}

		[Fact]
		public void TheColumnHeadersStayOverTheirColumnsWhenTheFirstParameterIsAdded()
		{
			using (Gui gui = new Gui())
			{
				Control pane = Pane(gui.New());
				// At the rows' design width (912, plus the scroll bar's margin) the rows do not rescale their columns.
				Gui.Find<Control>(pane, "editors").Width = 932;
				string[] headers = { "label_Name", "label_Type", "label_Default", "label_Description", "label_Align", "label_X", "label_Y", "label_Width", "label_Ext" };
				// Header positions are taken while the grid is still empty.
				int[] empty = headers.Select(h => Gui.Find<Label>(pane, h).Left).ToArray();
				Click(pane, "button_Add");
				Assert.Equal(empty, headers.Select(h => Gui.Find<Label>(pane, h).Left));
			}
		}
	}
}
