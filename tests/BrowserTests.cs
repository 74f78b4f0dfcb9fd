/*
 * Checks the test browser against a fixture with the categories "I-V" and "C-V" and three stored
 * tests. The browser links a category check list and an icon list view, both placed on a shown
 * form. The tests cover hiding and showing tests by category, the select popup and its
 * TestSelected event, the distinct icons for read-only and password-locked tests, keyword
 * filtering, and how the select form handles clicks. xUnit builds a new instance for each test, so
 * each one starts from the three stored tests, and Dispose closes the browser and the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Xunit;

namespace ApplicationTest.Tests
{
	public class BrowserTests : IDisposable
	{
		readonly ApplicationTestSetupFixture fixture = new ApplicationTestSetupFixture("I-V", "C-V");
		readonly CheckedListBoxItemSelector categories = new CheckedListBoxItemSelector();
		readonly IconifiedListViewItemSelector tests = new IconifiedListViewItemSelector();
		readonly Form window = new Form();
		readonly ApplicationTestBrowser browser;

		public BrowserTests()
		{
			// The tests are stored before the browser is built, so its catalog holds them from the
			// start; CV Pulse in the lock test is added later and needs UpdateCategoryList.
			Store("IV Sweep", "I-V", "sweeps the drain");
			Store("IV Pulse", "I-V", "pulsed");
			Store("CV Sweep", "C-V", "capacitance");
			window.Controls.Add(tests.Control);
			window.Controls.Add(categories.Control);
			window.Show();
			browser = new ApplicationTestBrowser(fixture.Catalog, categories, tests);
		}

		void Store(string name, string category, string description)
		{
			fixture.NewTestCategory = category;
			IApplicationTestDefinition definition = fixture.CreateDefinition();
			definition.Profile.Name = name;
			definition.Profile.Description = description;
			fixture.StoreDefinition(definition);
		}

		/// <summary>
		/// Single throws unless the selector's control holds exactly one ListView.
		/// </summary>
		ListView List { get { return tests.Control.Controls.OfType<ListView>().Single(); } }
		/// <summary>
		/// Texts are taken in display order, and the assertions expect them sorted by name rather
		/// than in the order they were stored.
		/// </summary>
		string[] Shown { get { return List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); } }

		[Fact]
		public void UncheckingACategoryHidesItsTestsAndCheckingShowsThem()
		{
			CheckedListBox list = categories.Control.Controls.OfType<CheckedListBox>().Single();
			Assert.Equal(new[] { "CV Sweep", "IV Pulse", "IV Sweep" }, Shown);
			// Index 0 is "I-V", the first category given to the fixture; unchecking it also
			// disables that category in the catalog, as the next assertion checks.
			list.SetItemChecked(0, false);
			Assert.Equal(new[] { "CV Sweep" }, Shown);
			Assert.False(fixture.Catalog.Categories[0].Enabled);
			list.SetItemChecked(0, true);
			Assert.Equal(3, Shown.Length);
		}

		[Fact]
		public void SelectingATestShowsItsDescriptionAndSelectOpensIt()
		{
			string selected = null;
			browser.TestSelected += (s, e) => selected = e.Target.Name;
			// Index 2 in the sorted list is "IV Sweep", so the popup must show that test's
			// description.
			List.Items[2].Selected = true;
			TestSelectForm popup = Application.OpenForms.OfType<TestSelectForm>().Single();
			Assert.True(popup.Visible);
			Assert.Equal("sweeps the drain", Gui.Find<Label>(popup, "labelDescription").Text);
			// Select raises TestSelected for the shown test and hides the popup.
			popup.SelectButton.PerformClick();
			Assert.Equal("IV Sweep", selected);
			Assert.False(popup.Visible);
		}

		[Fact]
		public void LockAndReadOnlyGetDifferentOverlaysAndSurviveASave()
		{
			// The three tests now differ: IV Pulse is read-only, IV Sweep has a password and CV
			// Sweep has neither.
			fixture.SetReadOnly("IV Pulse", true);
			fixture.SetPassword("IV Sweep", "secret");
			Store("CV Pulse", "C-V", "");
			browser.UpdateCategoryList();
			ImageList images = List.LargeImageList;
			// Looks up the image the item shows through its ImageIndex in the large image list.
			Func<string, Bitmap> icon = name => (Bitmap)images.Images[List.Items.Cast<ListViewItem>().Single(i => i.Text == name).ImageIndex];
			string[] looks = new[] { "CV Sweep", "IV Pulse", "IV Sweep" }.Select(n => Signature(icon(n))).ToArray();
			// Three different signatures mean that the plain, read-only and locked icons are all
			// drawn differently.
			Assert.Equal(3, looks.Distinct().Count());
			Assert.Contains("CV Pulse", Shown);
		}

		static string Signature(Bitmap bitmap)
		{
			// Joins the ARGB value of every pixel, row by row: for a width of 32, p = 33 gives x =
			// 33 % 32 = 1 and y = 33 / 32 = 1.
			return string.Join(",", Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(p => bitmap.GetPixel(p % bitmap.Width, p / bitmap.Width).ToArgb()));
		}

		[Fact]
		public void KeywordsShowOnlyMatchingTests()
		{
			// Only "IV Sweep" holds both words: CV Sweep lacks "iv" and IV Pulse lacks "sweep". So
			// every keyword must match, and case is ignored.
			tests.Filter(new[] { "sweep", "iv" });
			Assert.Equal(new[] { "IV Sweep" }, Shown);
			tests.SetViewStyle(View.Details);
			Assert.Equal(View.Details, List.View);
		}

		[Fact]
		public void CategorySelectionTogglesByTextButLeavesTheCheckBoxToTheList()
		{
			IItemSelectorItem[] items = Enumerable.Range(0, categories.Items.Count).Select(i => categories.Items[i]).ToArray();
			using (IConifiedListViewSelectForm form = new IConifiedListViewSelectForm(items))
			{
				form.Show();
				ListView list = form.Controls.OfType<ListView>().Single();
				// The private mouse handler is called directly with made-up events, because a list
				// view has no click method for one part of an item.
				MethodInfo mouseDown = form.GetType().GetMethod("areaOfInterestListView_MouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
				Rectangle text = list.Items[0].GetBounds(ItemBoundsPortion.Label);
				// A click on the label of item 0 toggles it from checked to unchecked.
				mouseDown.Invoke(form, new object[] { list, new MouseEventArgs(MouseButtons.Left, 1, text.X + 2, text.Y + 2, 0) });
				Rectangle box = list.Items[1].GetBounds(ItemBoundsPortion.Entire);
				// This click lands at the left edge, halfway down item 1, where the check box is;
				// the handler leaves it alone, so the item stays checked.
				mouseDown.Invoke(form, new object[] { list, new MouseEventArgs(MouseButtons.Left, 1, box.X + 2, box.Y + box.Height / 2, 0) });
				Assert.Equal(new[] { false, true }, form.GetCurrentItems().Select(i => i.Checked));
			}
		}

		public void Dispose()
		{
			browser.Dispose();
			window.Dispose();
		}
	}
}
