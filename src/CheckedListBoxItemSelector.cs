using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;
using System.Drawing;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
    /// <summary>
    /// Hosts one CheckedListBox and exposes it through IItemSelectorUI; icons, indices and
    /// messaging from that interface are not used here.
    /// </summary>
    public class CheckedListBoxItemSelector : UserControl, IItemSelectorUI, IMessaging {
        #region Events

        ItemSelectorEventHandler onSelectionChanged;
        /// <summary>
        /// Occurs when the selected item is changed.
        /// </summary>
        public event ItemSelectorEventHandler SelectionChanged {
            add { onSelectionChanged += value; }
            remove { onSelectionChanged -= value; }
        }

        /// <summary>
        /// Raises the SelectionChanged event.
        /// </summary>
        /// <param name="e">
        /// The ItemSelectorEventArgs that contains the event data.
        /// </param>
        protected void OnSelectionChanged(ItemSelectorEventArgs e) {
            if (onSelectionChanged != null) {
                onSelectionChanged(this, e);
            }
        }

        ItemSelectorEventHandler onItemActivate;
        /// <summary>
        /// Occurs when selected item is activated.
        /// </summary>
        public event ItemSelectorEventHandler ItemActivate {
            add { onItemActivate += value; }
            remove { onItemActivate -= value; }
        }

        /// <summary>
        /// Raises the ItemActivate event.
        /// </summary>
        /// <param name="e">
        /// The ItemSelectorEventArgs that contains the event data.
        /// </param>
        protected void OnItemActivate(ItemSelectorEventArgs e) {
            if (onItemActivate != null) {
                onItemActivate(this, e);
            }
        }
        #endregion

        #region IItemSelectorUI Members

        /// <summary>
        /// Gets the Control object for the view
        /// </summary>
        public Control Control {
            get { return this; }
        }

        /// <summary>
        /// Retrieves an array of the indices of the currently selected item(s)
        /// in the list view.
        /// </summary>
        /// <returns>
        /// An array of the indices of the currently selected item(s) in the list view.
        /// </returns>
        public int[] GetSelectedIndices() {
            return new int[0];
        }

        /// <summary>
        /// Gets an item clicked by user mouse operation.
        /// </summary>
        public IconifiedListViewItem ClickItem {
            get { return null; }
        }

        /// <summary>
        /// Reorders display order.
        /// </summary>
        /// <param name="newItems">The reordered collection of objects</param>
        public void RenewItems(CheckedListBoxItem[] newItems) {
            // BeginUpdate/EndUpdate wrap the rebuild so the list repaints once; the finally keeps
            // EndUpdate paired even if AddRange throws.
            checkedListBox.BeginUpdate();
            try {
                checkedListBox.Items.Clear();
                int count = newItems.Length;
                // Check states are applied after AddRange because SetItemChecked needs the item to
                // exist at index i; an empty array just leaves the list cleared.
                if (count > 0) {
                    checkedListBox.Items.AddRange(newItems);
                    for (int i = 0; i < count; i++) {
                        if (newItems[i].Checked) {
                            // Each SetItemChecked raises ItemCheck, so the collection's
                            // SelectionChanged fires once per checked item during a rebuild.
                            checkedListBox.SetItemChecked(i, true);
                        }
                    }
                }
            } finally {
                checkedListBox.EndUpdate();
            }
        }
        /// <summary>
        /// Gets or sets Descriptor that is handled by this control.
        /// </summary>
        public IItemSelectorItemCollection Items {
            get { return items; }
            // The setter ignores its value; the collection is created once in the constructor and
            // stays bound to checkedListBox.
            set { }
        }

        /// <summary>
        /// Set Messenger object to this object. 
        /// Messenger object handles messages by this class.
        /// </summary>
        /// <param name="argMessenger">Messenger object.</param>
        public void SetMessenger(IMessenger argMessenger) {
        }

        #endregion

        #region private fields
        private CheckedListBoxItemCollection items;
        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Constructs CheckedListBoxItemSelector.
        /// </summary>
        public CheckedListBoxItemSelector()
            : base() {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The collection turns on CheckOnClick and single selection and hooks ItemCheck, so it
            // must be built after InitializeComponent creates checkedListBox.
            items = new CheckedListBoxItemCollection(checkedListBox);
            items.SelectionChanged += new ItemSelectorEventHandler(items_SelectionChanged);
            checkedListBox.SelectedIndexChanged += new EventHandler(checkedListBox_SelectedIndexChanged);
        }
        #endregion

        #region Event declarations
        EventHandler onSelectIndexChanged;
        public event EventHandler SelecteIndexChanged {
            add {
                onSelectIndexChanged += value;
            }
            remove {
                onSelectIndexChanged -= value;
            }
        }

        /// <summary>
        /// Flips the check on the highlighted row and then raises SelecteIndexChanged; when nothing
        /// is highlighted (index -1) it does nothing and raises no event.
        /// </summary>
        public void testSelect() {
            int index = checkedListBox.SelectedIndex;
            if (index >= 0) {
                bool check = checkedListBox.GetItemChecked(index);
                checkedListBox.SetItemChecked(index, !check);
                // at the same time generate  last of Event handler
                if (onSelectIndexChanged != null) {
                    onSelectIndexChanged(this, new EventArgs());
                }
            }
        }

        public int selectedIndex() {
            return checkedListBox.SelectedIndex;
        }

        /// <summary>
        /// Returns how many items are checked, not an index.
        /// </summary>
        public int SelectCheckedIndex() {
            return checkedListBox.CheckedIndices.Count;
        }

        public bool getFocused() {
            return checkedListBox.Focused;
        }

        /// <summary>
        /// Checks every item, which raises ItemCheck per item, then raises SelecteIndexChanged once
        /// at the end, even when the list is empty.
        /// </summary>
        public void SelectAll() {
            for (int i = 0; i < checkedListBox.Items.Count; i++) {
                checkedListBox.SetItemChecked(i, true);
            }
            if (onSelectIndexChanged != null) {
                onSelectIndexChanged(this, new EventArgs());
            }
        }

        public void UnselectAll() {
            for (int i = 0; i < checkedListBox.Items.Count; i++) {
                checkedListBox.SetItemChecked(i, false);
            }
            if (onSelectIndexChanged != null) {
                onSelectIndexChanged(this, new EventArgs());
            }
        }

        private void checkedListBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (onSelectIndexChanged != null) {
                onSelectIndexChanged(this, e);
            }
        }
        #endregion
        /// <summary>
        /// Shows the wait cursor while SelectionChanged subscribers run; the finally restores the
        /// previous cursor even if a handler throws.
        /// </summary>
        void items_SelectionChanged(object sender, ItemSelectorEventArgs e) {
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                OnSelectionChanged(e);
            } finally {
                Cursor.Current = previousCursor;
            }
        }
        #region IDisposable Members

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region initializer
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.CheckedListBox checkedListBox;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // checkedListBox
            // 
            checkedListBox.Dock = DockStyle.Fill;
            checkedListBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            checkedListBox.IntegralHeight = false;
            checkedListBox.Location = new System.Drawing.Point(0, 0);
            checkedListBox.Name = "checkedListBox";
            checkedListBox.Size = new System.Drawing.Size(112, 128);
            checkedListBox.TabIndex = 0;
            // 
            // CheckedListBoxItemSelector
            // 
            this.Controls.Add(this.checkedListBox);
            this.Name = "CheckedListBoxItemSelector";
            this.Size = new System.Drawing.Size(112, 128);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
