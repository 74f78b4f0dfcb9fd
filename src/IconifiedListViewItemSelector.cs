/*
 * Shows a catalog of descriptor/icon pairs as icons in a list view that the user can filter, and
 * raises selection and activation events for the chosen entry. RegisterItems stores the catalog,
 * and then Filter (substring match) or FilterTest (regex match, optional Details columns) rebuilds
 * the list. Both rebuilds reserve three overlay images for lock, read-only and lock+read-only
 * marks before adding one icon per matched entry. When one item is selected, a shared
 * TestSelectForm pops up next to it with the entry's description. Its Select button, or activating
 * the item, raises ItemActivate. Focus handlers hook the parent form so the popup hides when a
 * menu opens and follows the form when it moves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Creation.ApplicationTest.Properties;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public class IconifiedListViewItemSelector : UserControl, IItemSelectorUI, IMessaging
	{
		[DllImport("user32")]
		public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);

		[DllImport("comctl32.dll")]
		private static extern int ImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay);

		#region Internal variables

		private System.Windows.Forms.ListView listViewItems;
		private System.ComponentModel.Container components = null;

		private TestSelectForm selectForm = null;
		private DescriptorIconPair[] catalog;
		private string[] keywords;
		/// <summary>
		/// Replaced and disposed by RegisterItems, and disposed again in Dispose.
		/// </summary>
		private AutoRefBox catalogRef = null;
		private bool flagShowFindForm = true;
		private bool flagRegularExpression = false;
		/// <summary>
		/// Parallel to catalog: FilterTest reads sizeList[i] and timeList[i] with the same i it
		/// uses for catalog[i].
		/// </summary>
		private List<long> sizeList;
		private List<DateTime> timeList;
		/// <summary>
		/// Set by a right mouse-button press, and left null when the press misses every item.
		/// </summary>
		private IconifiedListViewItem clickItem = null;
		/// <summary>
		/// Wraps listViewItems.Items, so its indices match the list view's own item indices.
		/// </summary>
		private IconifiedListViewItemCollection items;

		#endregion	// internal variables

		#region Event

		/// <summary>
		/// アイテムアクティベートイベント
		/// </summary>
		public event ItemSelectorEventHandler ItemActivate;

		protected void OnItemActivate( ItemSelectorEventArgs e )
		{
			if (ItemActivate != null) ItemActivate(this, e);
		}

		/// <summary>
		/// Itemを選択イベント
		/// </summary>
		public event ItemSelectorEventHandler SelectionChanged;

		protected void OnSelectionChanged( ItemSelectorEventArgs e )
		{
			if (SelectionChanged != null) SelectionChanged( this, e );
		}

		#endregion  // events
		public bool GetFocused()
		{
			return listViewItems.Focused;
		}

		/// <summary>
		/// Activates the single selected item and closes the popup. Nothing happens when zero items
		/// or more than one item are selected.
		/// </summary>
		public void ListViewItems_Select()
		{
			if (listViewItems.SelectedIndices.Count == 1)
			{
				IItemSelectorItem item = items[listViewItems.SelectedIndices[0]];
				OnItemActivate( new ItemSelectorEventArgs( item.Descriptor ) );
				selectForm.Hide();
			}
		}

		public void HideSelectForm()
		{
			selectForm.Hide();
		}

		public Control Control
		{
			get { return this; }
		}

        /// <summary>
        /// The array is sized from the list view's selection count and filled by scanning the
        /// wrapper collection in order. The indices come out ascending, for example {1, 4} when
        /// items 1 and 4 are selected.
        /// </summary>
        public int[] GetSelectedIndices()
        {
            int[] result = new int[listViewItems.SelectedItems.Count];
            int i = 0;
            for (int j = 0; j < items.Count; j++)
            {
                if (items[j].Selected)
				{
                    result[i++] = j;
                }
            }
            return result;
        }

		public void SetSizeList(List<long> list)
		{
			sizeList = list;
		}

		public void SetTimeList(List<DateTime> list)
		{
			timeList = list; 
		}

		/// <summary>
		/// Replaces the catalog, then rebuilds the view with the last stored keywords, using the
		/// same match mode that SetViewStyle uses.
		/// </summary>
		public void RenewItems( DescriptorIconPair[] pairs )
		{
			this.RegisterItems( pairs );
            if (flagRegularExpression)
            {
                FilterTest(keywords);
            }
            else 
            {
			    Filter(this.keywords);
            }
		}

		/// <summary>
		/// Every non-empty keyword must occur in the entry name, compared in upper case, so {"iv",
		/// ""} matches "IV Sweep". An empty keyword array matches every entry. This path always
		/// shows a single headerless Name column.
		/// </summary>
		public void Filter( string[] keywords )
		{
			this.keywords = keywords;

			listViewItems.BeginUpdate();
			try{
				listViewItems.Items.Clear();
				listViewItems.LargeImageList.Images.Clear();
				listViewItems.SmallImageList.Images.Clear();

				listViewItems.HeaderStyle = ColumnHeaderStyle.None;
				listViewItems.Columns.Clear();
				listViewItems.Columns.Add("Name", listViewItems.Width);

				// Slots 0 to 2 of each image list hold the overlay marks, so the first matched
				// entry gets icon index 3, the next 4, and so on.
				int imageIndex = 0;
				listViewItems.LargeImageList.Images.Add(Resources.ApplicationLock32x32);
				// Win32 call that registers image 0 as overlay 1. Images 1 and 2 become overlays 2
				// and 3 below.
				NativeMethods.ImageList_SetOverlayImage(listViewItems.LargeImageList.Handle, 0, 1);
				listViewItems.SmallImageList.Images.Add(Resources.ApplicationLock16x16);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.SmallImageList.Handle, 0, 1);
				imageIndex++;

				listViewItems.LargeImageList.Images.Add(Resources.ApplicationRead32x32);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.LargeImageList.Handle, 1, 2);
				listViewItems.SmallImageList.Images.Add(Resources.ApplicationRead16x16);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.SmallImageList.Handle, 1, 2);
				imageIndex++;

                listViewItems.LargeImageList.Images.Add(Resources.ApplicationLockRead32x32);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.LargeImageList.Handle, 2, 3);
				listViewItems.SmallImageList.Images.Add(Resources.ApplicationLockRead16x16);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.SmallImageList.Handle, 2, 3);
				imageIndex++;

				for (int i = 0, imax = catalog.Length; i < imax; ++i)
				{
					DescriptorIconPair catalogItem = catalog[i];

					bool bmatch = true;
					foreach (string keyword in keywords)
					{
						if (keyword != string.Empty)
						{
							bmatch &= catalogItem.Descriptor.Name.ToUpper().Contains(keyword.ToUpper());
						}
					}
					if (bmatch)
					{
						{
							IconifiedListViewItem item = new IconifiedListViewItem( catalogItem.Descriptor, false );
							item.ImageIndex = imageIndex;
							item.PasswordLock = catalogItem.PasswordLock;
							item.ReadOnly = catalogItem.ReadOnly;

							// The icon is appended in the same step as the item, which keeps
							// item.ImageIndex equal to the icon's position in both lists.
							listViewItems.LargeImageList.Images.Add(catalogItem.Icon);
							listViewItems.SmallImageList.Images.Add(catalogItem.Icon);
							listViewItems.Items.Add(item);
							// Chooses the overlay from the two flags: 1 for locked only, 2 for
							// read-only only, 3 for both, and 0 for neither, which clears any
							// mark.
							if ( item.PasswordLock == true &&
								 item.ReadOnly == false )
							{
								IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 1 );
							}
							else if ( item.PasswordLock == false &&
									  item.ReadOnly == true )
							{
								IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 2 );
							}
							else if ( item.PasswordLock == true &&
									  item.ReadOnly == true )
							{
								IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 3 );
							}
							else 
							{
								IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 0 );
							}
							imageIndex++;
						}
					}
				}
			}finally{
				listViewItems.EndUpdate();
			}
		}

		/// <summary>
		/// Shows a wait cursor while rebuilding and restores it in the finally block. Only
		/// keywords[0] is used, as a case-sensitive regular expression. An empty keyword array
		/// lists the whole catalog.
		/// </summary>
		public void FilterTest( string[] keywords )
		{
			Cursor previousCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			this.keywords = keywords;

			listViewItems.BeginUpdate();
			try{
				listViewItems.Items.Clear();
				listViewItems.LargeImageList.Images.Clear();
				listViewItems.SmallImageList.Images.Clear();

				// Name, Modified and Size columns with a header appear only in Details view with
				// the popup turned off. Otherwise the layout is the same as in Filter.
				if (listViewItems.View == View.Details &&
					flagShowFindForm == false)
				{
					listViewItems.HeaderStyle = ColumnHeaderStyle.Nonclickable;
					listViewItems.FullRowSelect = true;
					listViewItems.Columns.Clear();
					listViewItems.Columns.Add("Name");
					listViewItems.Columns.Add("Modified");
					listViewItems.Columns.Add("Size");
				}
				else
				{
					listViewItems.HeaderStyle = ColumnHeaderStyle.None;
					listViewItems.FullRowSelect = false;
					listViewItems.Columns.Clear();
					listViewItems.Columns.Add("Name", listViewItems.Width);
				}

				int imageIndex = 0;
				listViewItems.LargeImageList.Images.Add(Resources.ApplicationLock32x32);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.LargeImageList.Handle, 0, 1);
				listViewItems.SmallImageList.Images.Add(Resources.ApplicationLock16x16);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.SmallImageList.Handle, 0, 1);
				imageIndex++;

				listViewItems.LargeImageList.Images.Add(Resources.ApplicationRead32x32);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.LargeImageList.Handle, 1, 2);
				listViewItems.SmallImageList.Images.Add(Resources.ApplicationRead16x16);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.SmallImageList.Handle, 1, 2);
				imageIndex++;

                listViewItems.LargeImageList.Images.Add(Resources.ApplicationLockRead32x32);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.LargeImageList.Handle, 2, 3);
				listViewItems.SmallImageList.Images.Add(Resources.ApplicationLockRead16x16);
				NativeMethods.ImageList_SetOverlayImage(listViewItems.SmallImageList.Handle, 2, 3);
				imageIndex++;

				// With a non-empty array, the pattern in keywords[0] must be valid for the Regex
				// constructor.
				if (this.keywords.Length > 0)
				{
					for (int i = 0, imax = catalog.Length; i < imax; i++)
					{
						DescriptorIconPair catalogItem = catalog[i];
						try 
						{
							// A new Regex is built for each entry. An invalid pattern throws on
							// the first entry, so the list ends up empty.
							if ( new Regex( this.keywords[0] ).IsMatch( catalogItem.Descriptor.Name ) )
							{
								IconifiedListViewItem item = new IconifiedListViewItem( catalogItem.Descriptor, false );
								item.ImageIndex = imageIndex;
								item.PasswordLock = catalogItem.PasswordLock;
								item.ReadOnly = catalogItem.ReadOnly;
								if (listViewItems.View == View.Details &&
									flagShowFindForm == false)
								{
									// Requires timeList and sizeList to have at least as many
									// entries as the catalog.
									item.SubItems.Add(timeList[i].ToString());
									// "#,0" adds group separators, so 1234567 becomes "1,234,567
									// Bytes" under a culture that uses commas.
									item.SubItems.Add(string.Format("{0:#,0}", sizeList[i]) + " Bytes");
								}
								listViewItems.LargeImageList.Images.Add(catalogItem.Icon);
								listViewItems.SmallImageList.Images.Add(catalogItem.Icon);
								listViewItems.Items.Add(item);
								if ( item.PasswordLock == true &&
									 item.ReadOnly == false )
								{
									IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 1 );
								}
								else if ( item.PasswordLock == false &&
										  item.ReadOnly == true )
								{
									IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 2 );
								}
								else if ( item.PasswordLock == true &&
										  item.ReadOnly == true )
								{
									IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 3 );
								}
								else 
								{
									IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 0 );
								}
								imageIndex++;
							}
						}
						catch (ArgumentException)
						{
							break;						
						}
					}
				}
				else
				{
					for (int i = 0, imax = catalog.Length; i < imax; i++)
					{
						DescriptorIconPair catalogItem = catalog[i];
						{
							IconifiedListViewItem item = new IconifiedListViewItem( catalogItem.Descriptor, false );
							item.ImageIndex = imageIndex;
							item.PasswordLock = catalogItem.PasswordLock;
							item.ReadOnly = catalogItem.ReadOnly;
							if (listViewItems.View == View.Details &&
								flagShowFindForm == false)
							{
								item.SubItems.Add(timeList[i].ToString());
								item.SubItems.Add(string.Format("{0:#,0}", sizeList[i]) + " Bytes");
							}
							listViewItems.LargeImageList.Images.Add(catalogItem.Icon);
							listViewItems.SmallImageList.Images.Add(catalogItem.Icon);
							listViewItems.Items.Add(item);
							if ( item.PasswordLock == true &&
								 item.ReadOnly == false )
							{
								IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 1 );
							}
							else if ( item.PasswordLock == false &&
									  item.ReadOnly == true )
							{
								IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 2 );
							}
							else if ( item.PasswordLock == true &&
									  item.ReadOnly == true )
							{
								IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 3 );
							}
							else 
							{
								IconifiedListViewItemSelector.ListViewOverlay( listViewItems.Items[listViewItems.Items.Count-1], 0 );
							}
							imageIndex++;
						}
					}
				}
			}finally{
				// Column widths are fitted to the header text after the rows are filled, and
				// before EndUpdate repaints the list.
				if (listViewItems.View == View.Details &&
					flagShowFindForm == false)
				{
					listViewItems.AutoResizeColumns( ColumnHeaderAutoResizeStyle.HeaderSize );
				}
				listViewItems.EndUpdate();
				Cursor.Current = previousCursor;
			}
		}

		/// <summary>
		/// Also snapshots the descriptors into a new AutoRefBox, disposing the previous box first
		/// so only one is held at a time.
		/// </summary>
		private void RegisterItems( DescriptorIconPair[] pairs )
		{
			this.catalog = pairs;

			IDescriptor[] keys = new IDescriptor[ catalog.Length ];
			for( int i=0 ; i<keys.Length ; ++i ) { keys[i] = catalog[i].Descriptor; }

			if( catalogRef != null ) { catalogRef.Dispose(); catalogRef = null; }
			catalogRef = new AutoRefBox( keys );
		}

		/// <summary>
		/// Returns the wrapper that mirrors listViewItems.Items. Assigning to this property has no
		/// effect.
		/// </summary>
		public IItemSelectorItemCollection Items
		{
			get { return items; }
			set {}
		}

        /// <summary>
        /// Controls whether selecting an item pops up the description form. It also changes the
        /// column layout in FilterTest, the column stretching on resize and the scroll-bar hiding
        /// in the layout handler.
        /// </summary>
        public bool ShowFindForm
        {
            get
            {
                return flagShowFindForm;
            }
            set
            {
                flagShowFindForm = value;
            }
        }

        /// <summary>
        /// Chooses FilterTest over Filter when RenewItems or SetViewStyle rebuilds the list.
        /// </summary>
        public bool RegularExpression
        {
            get
            {
                return flagRegularExpression;
            }
            set 
            {
                flagRegularExpression = value;
            }
        }
		#region public method

		public void SetMessenger(IMessenger argMessenger)
		{
		}

		#endregion	// public_method

		#region Construction and Finalization

		/// <summary>
		/// Both ItemActivate and SelectedIndexChanged go to one handler, so a two-click activation
		/// repositions and reshows the popup like a selection change does. The empty keyword and
		/// catalog arrays let a rebuild run before any data is set.
		/// </summary>
		public IconifiedListViewItemSelector()
		{
			InitializeComponent();

			listViewItems.View = View.LargeIcon;
			listViewItems.LargeImageList = new ImageList();
			listViewItems.LargeImageList.ImageSize = new Size(32, 32);
			listViewItems.SmallImageList = new ImageList();
			listViewItems.SmallImageList.ImageSize = new Size(16, 16);

			listViewItems.Activation = ItemActivation.TwoClick;
			listViewItems.ItemActivate += new System.EventHandler(listViewItems_SelectedIndexChanged);
			listViewItems.SelectedIndexChanged += new System.EventHandler(listViewItems_SelectedIndexChanged);
			listViewItems.GotFocus += new System.EventHandler(listViewItems_GotFocus);
			listViewItems.LostFocus += new System.EventHandler(listViewItems_LostFocus);

			items = new IconifiedListViewItemCollection(listViewItems.Items);
			items.ListChanged += new EventHandler(items_ListChanged);

			selectForm = new TestSelectForm();
			// The popup is created once and reused for every selection. Its Select button
			// activates the first selected item.
			selectForm.SelectButton.Click += new System.EventHandler(selectForm_SelectClick);

			keywords = new string[0];
			catalog = new DescriptorIconPair[0];
			catalogRef = null;

			flagShowFindForm = true;
			flagRegularExpression = false;

			ListViewSelectedItemHighlighter.ApplyIfNeeded(listViewItems);
		}

        /// <summary>
        /// Puts the popup at the item's right edge, level with its top, clamped vertically to the
        /// list's bounds. For a list spanning 0 to 384 and an item with top 370 and height 40, Y
        /// becomes 384 - 40 = 344.
        /// </summary>
        private Point GetSelectFormLocation(Rectangle listRect, Rectangle itemRect)
        {
            Point point = new Point(itemRect.Right, itemRect.Top);
            if (itemRect.Top < listRect.Top)
            {
                point.Y = listRect.Top;
            }
            else if (itemRect.Bottom > listRect.Bottom)
            {
                point.Y = listRect.Bottom - itemRect.Height;
            }

            return point;
        }

		#endregion	// Construction&Finalization

		#region Event Handler

		#region IconifiedListViewItemSelector

		#region Control event

		#region ListView event

		private void selectForm_SelectClick(object sender, System.EventArgs e)
		{
			if (listViewItems.SelectedIndices.Count > 0)
			{				
				IItemSelectorItem item = items[listViewItems.SelectedIndices[0]];
				OnItemActivate( new ItemSelectorEventArgs( item.Descriptor ) );
			}
		}

		/// <summary>
		/// With exactly one selection, the popup is shown only when the item's bounds overlap the
		/// list. Focus is then moved back to the list after Show. Any other selection count hides
		/// the popup and reports an empty Descriptor with false.
		/// </summary>
		private void listViewItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listViewItems.SelectedIndices.Count == 1)
			{
				IItemSelectorItem item = items[listViewItems.SelectedIndices[0]];
                if (flagShowFindForm)
                {
                    Rectangle listRect = listViewItems.Bounds;
                    Rectangle itemRect = listViewItems.SelectedItems[0].Bounds;
                    if (listRect.IntersectsWith(itemRect))
                    {
                        Point selectFormLocation = GetSelectFormLocation(listRect, itemRect);
                        selectForm.Location = listViewItems.PointToScreen(selectFormLocation);
                        selectForm.Description = item.Descriptor.Description;
                        selectForm.Owner = this.ParentForm;
                        selectForm.Show();
                        listViewItems.Focus(); 
                    }
                    
                }
                OnSelectionChanged(new ItemSelectorEventArgs(item.Descriptor, true));
			}
			else
			{
				selectForm.Hide();
				OnSelectionChanged( new ItemSelectorEventArgs( new Descriptor(), false ) );
			}
		}

		private void listViewItems_Leave(object sender, System.EventArgs e)
		{
			selectForm.Hide();
		}

		private void listViewItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				selectForm.Hide();
			}
		}
		#endregion	// ListView

		private void items_ListChanged(object sender, EventArgs e)
		{
			selectForm.Hide();
		}

		/// <summary>
		/// Subscribes to the parent form only while the list has focus. LostFocus removes the same
		/// two handlers, because delegates built from the same target and method compare equal.
		/// </summary>
		private void listViewItems_GotFocus(object sender, System.EventArgs e)
		{
			if (this.ParentForm != null)
			{
				this.ParentForm.MenuStart += new System.EventHandler( listViewItems_Leave );
				this.ParentForm.LocationChanged += new System.EventHandler(ParentForm_LocationChanged);
			}
		}

		private void listViewItems_LostFocus(object sender, System.EventArgs e)
		{
			if (this.ParentForm != null)
			{
				this.ParentForm.MenuStart -= new System.EventHandler( listViewItems_Leave );
				this.ParentForm.LocationChanged -= new System.EventHandler(ParentForm_LocationChanged);
			}
		}

		/// <summary>
		/// When the parent form moves, the popup is placed beside the first selected item, or at
		/// the list's top-right corner if nothing is selected.
		/// </summary>
		private void ParentForm_LocationChanged(object sender, System.EventArgs e)
		{
            Rectangle listRect = listViewItems.Bounds;
            Point selectFormLocation = new Point(listRect.Right, listRect.Top);

            if (listViewItems.SelectedItems.Count != 0)
            {
                Rectangle itemRect = listViewItems.SelectedItems[0].Bounds;
                selectFormLocation = GetSelectFormLocation(listRect, itemRect);
            }
            selectForm.Location = listViewItems.PointToScreen(selectFormLocation);
		}

		#endregion	// Control_event

		/// <summary>
		/// Setting the view rebuilds the list, because the columns and sub-items depend on the
		/// current view.
		/// </summary>
		public void SetViewStyle( View v )
		{
			listViewItems.View = v;
            if (flagRegularExpression)
            {
                FilterTest(keywords);
            }
            else
            {
			    Filter(keywords);
            }
		}

		/// <summary>
		/// Only stores the keywords. The list is not refiltered until RenewItems or SetViewStyle
		/// runs.
		/// </summary>
		public void SetKeywords( string[] keywords )
		{
			this.keywords = keywords;
		}

		public void SelectAll()
		{
			foreach( ListViewItem item in listViewItems.Items ) item.Selected = true;
		}

		public void UnselectAll()
		{
			foreach( ListViewItem item in listViewItems.Items ) item.Selected = false;
		}

		public void ResetClickItem()
		{
			this.clickItem = null;
		}

		/// <summary>
		/// The index refers to the list view's current (filtered) items, not to the catalog. The
		/// cast assumes every item is an IconifiedListViewItem, which holds for the items added by
		/// the rebuild methods.
		/// </summary>
		public bool GetItemReadOnlyStage(int index)
		{
			return ((IconifiedListViewItem)listViewItems.Items[index]).ReadOnly;
		}

		public void EetItemReadOnlyStage(int index, bool readOnly)
		{
            ((IconifiedListViewItem)listViewItems.Items[index]).ReadOnly = readOnly;
		}

		public IconifiedListViewItem ClickItem
		{
			get { return clickItem; }
		}

		#endregion	// IconifiedListViewItemSelector

		#region variable size modification

		/// <summary>
		/// In Details view with the popup turned on, every column is stretched to the full client
		/// width.
		/// </summary>
		private void listViewItems_Resize(object sender, System.EventArgs e)
		{
			selectForm.Hide();
			if (listViewItems.View == View.Details && flagShowFindForm == true) 
			{
				foreach (ColumnHeader ch in listViewItems.Columns)
				{
					ch.Width = listViewItems.ClientSize.Width;
				}
			}
		}

		/// <summary>
		/// With the popup turned on in LargeIcon or Details view, bar 0 (the horizontal bar in
		/// Win32) is hidden on every layout pass.
		/// </summary>
		private void listViewItems_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (!NativeMethods.IsWindows) return;	// user32 exists only on Windows
			if ((listViewItems.View == View.LargeIcon && flagShowFindForm == true) ||
				(listViewItems.View == View.Details && flagShowFindForm == true))
			{
				ShowScrollBar( this.listViewItems.Handle, 0, 0 );	// scroll bar OFF
			}
		}

		/// <summary>
		/// Maps the list view item under the cursor to its wrapper item, so ClickItem reflects the
		/// most recent right-button press.
		/// </summary>
		private void listViewItems_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				ListViewItem clickedItem =  listViewItems.GetItemAt( e.X, e.Y ); 
				if (clickedItem != null) 
				{
					this.clickItem = items[ items.IndexOf( clickedItem ) ];
				}
				else
				{
					this.clickItem = null;
				}
			}
		}	
		#endregion	// variable size modification

		#endregion	// Event_Handler	

		#region overlay

		/// <summary>
		/// List-view state bits 8 to 11 hold the overlay number, so overlay 3 becomes state 0x0300
		/// under mask 0x0F00. Sending 0 clears the overlay.
		/// </summary>
		public static void ListViewOverlay( ListViewItem listItem, uint overlayIndex ) 
		{
			LVITEM lvItem = new LVITEM();
			lvItem.stateMask = 0x0F00;
			lvItem.state = overlayIndex << 8;
			NativeMethods.SendMessage( listItem.ListView.Handle, NativeMethods.LVM_SETITEMSTATE, listItem.Index, ref lvItem );
		}

		/// <summary>
		/// Element i applies to displayed item i, so the array must not be longer than the current
		/// item count. Only overlay 1 or overlay 0 is sent, whatever the item's ReadOnly flag.
		/// </summary>
		public void SetPasswordLockState( bool[] lockState )
		{
			if (lockState.Length > 0)
			{
				for(int i=0 ; i < lockState.Length ; i++)
				{
					((IconifiedListViewItem)this.Items[i]).PasswordLock = lockState[i];
					if (lockState[i] == true) 
					{
						ListViewOverlay( listViewItems.Items[i], 1 );
					}
					else
					{
						ListViewOverlay( listViewItems.Items[i], 0 );
					}
				}
			}
		}
		#endregion	// overlay

		#region Dispose

		/// <summary>
		/// The popup form and the AutoRefBox are released only on an explicit dispose. An
		/// AppDomainUnloadedException from the box's disposal is ignored.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				selectForm.Dispose();

				if (catalogRef != null)
				{
					try{ catalogRef.Dispose(); }
					catch(AppDomainUnloadedException) {}
					catalogRef = null;
				}
			}
			base.Dispose( disposing );
		}
		#endregion	// Dispose

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.listViewItems = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listViewItems
			// 
			this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewItems.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listViewItems.HideSelection = false;
			this.listViewItems.Location = new System.Drawing.Point(0, 0);
			this.listViewItems.Name = "listViewItems";
			this.listViewItems.ShowItemToolTips = true;
			this.listViewItems.Size = new System.Drawing.Size(113, 384);
			this.listViewItems.TabIndex = 0;
			this.listViewItems.UseCompatibleStateImageBehavior = false;
			this.listViewItems.SizeChanged += new System.EventHandler(this.listViewItems_Resize);
			this.listViewItems.Layout += new System.Windows.Forms.LayoutEventHandler(this.listViewItems_Layout);
			this.listViewItems.Leave += new System.EventHandler(this.listViewItems_Leave);
			this.listViewItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDown);
			this.listViewItems.MouseUp += new System.Windows.Forms.MouseEventHandler( this.listViewItems_MouseUp );
			// 
			// IconifiedListViewItemSelector
			// 
			this.Controls.Add(this.listViewItems);
			this.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "IconifiedListViewItemSelector";
			this.Size = new System.Drawing.Size(113, 384);
			this.ResumeLayout(false);
		}
		#endregion	// ComponentDesignerGeneratedCode
	}
}
