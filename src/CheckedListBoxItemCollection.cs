using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
    /// <summary>
    /// Item collection for the checked list box item selector.
    /// </summary>
    public class CheckedListBoxItemCollection : IItemSelectorItemCollection {
        #region Private fields
        private CheckedListBox listBox;

        #endregion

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
        /// <param name="e">Event data.</param>
        protected void OnSelectionChanged(ItemSelectorEventArgs e) {
            if (onSelectionChanged != null) {
                onSelectionChanged(this, e);
            }
        }

        EventHandler onListChanged;

        /// <summary>
        /// Occurs when the changes are made, such as adding or removing an item.
        /// </summary>
        public event EventHandler ListChanged {
            add { onListChanged += value; }
            remove { onListChanged -= value; }
        }

        /// <summary>
        /// Raises the ListChanged event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected void OnListChanged(EventArgs e) {
            if (onListChanged != null) {
                onListChanged(this, e);
            }
        }
        #endregion

        #region IItemSelectorItemCollection Members

        /// <summary>
        /// Gets the item at the specified index from this collection.
        /// </summary>
        public CheckedListBoxItem this[int index] {
            get {
                // Returns null rather than throwing when the entry at index is not a
                // CheckedListBoxItem; an index out of range still throws.
                return listBox.Items[index] as CheckedListBoxItem;
            }
        }
        IItemSelectorItem IItemSelectorItemCollection.this[int index] {
            get {
                return listBox.Items[index] as IItemSelectorItem;
            }
        }

        /// <summary>
        /// Gets the number of items in this collection.
        /// </summary>
        public int Count {
            get {
                return listBox.Items.Count;
            }
        }

        /// <summary>
        /// Returns an enumerator for this collection.
        /// </summary>
        /// <returns>An IEnumerator for this collection.</returns>
        public IEnumerator GetEnumerator() {
            return listBox.Items.GetEnumerator();
        }

        /// <summary>
        /// Adds an item to this collection.
        /// </summary>
        /// <param name="argDescriptor">Added descriptor.</param>
        /// <param name="argSelected">Item set to either selected or not.</param>
        public int Add(IDescriptor argDescriptor, bool argSelected) {
            if (argDescriptor == null) {
                throw new ArgumentNullException();
            }
            // The check state goes through Items.Add and not CheckedListBoxItem.Checked, so the
            // item's own Checked flag stays false here.
            return listBox.Items.Add(new CheckedListBoxItem(argDescriptor), argSelected);
        }
        /// <summary>
        /// The icon is dropped because this list shows no images.
        /// </summary>
        int IItemSelectorItemCollection.Add(IDescriptor argDescriptor, Image argIcon, bool argSelected) {
            return Add(argDescriptor, argSelected);
        }

        /// <summary>
        /// Insert an item to the specified index.
        /// </summary>
        /// <param name="argIndex">Inserted index.</param>
        /// <param name="argDescriptor">Descriptor.</param>
        /// <param name="argSelected">Item set to either selected or not.</param>
        public void Insert(int argIndex, IDescriptor argDescriptor, bool argSelected) {
            // Only a negative index is checked here; an index past Count is left to Items.Insert
            // to reject.
            if (argIndex < 0 || argDescriptor == null) {
                throw new ArgumentException();
            }
            listBox.Items.Insert(argIndex, new CheckedListBoxItem(argDescriptor));
            // Setting the check after the insert raises ItemCheck, so SelectionChanged fires even
            // when argSelected is false.
            listBox.SetItemChecked(argIndex, argSelected);
        }
        void IItemSelectorItemCollection.Insert(int argIndex, IDescriptor argDescriptor, Image argIcon, bool argSelected) {
            Insert(argIndex, argDescriptor, argSelected);
        }
        /// <summary>
        /// Determines the index of a specific item in the collection.
        /// </summary>
        /// <param name="value">Specified item to look.</param>
        /// <returns>The index of the item if found in the list; otherwise -1.</returns>
        public int IndexOf(IItemSelectorItem value) {
            return listBox.Items.IndexOf(value);
        }

        /// <summary>
        /// Determines the index of a specific descriptor in the collection.
        /// </summary>
        /// <param name="argDescriptor">Descriptor.</param>
        /// <returns>The index of the item if found in the list; otherwise -1.</returns>
        public int IndexOf(IDescriptor argDescriptor) {
            if (argDescriptor != null) {
                foreach (IItemSelectorItem item in this) {
                    // Matches by Descriptor.Equals and returns the first match, so with duplicate
                    // descriptors only the earliest index is found.
                    if (item.Descriptor.Equals(argDescriptor)) {
                        return IndexOf(item);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Removes an item from this collection.
        /// </summary>
        /// <param name="value">Specified item.</param>
        public void Remove(IItemSelectorItem value) {
            int pos = listBox.Items.IndexOf(value);
            if (pos < 0) {
                return;
            }
            // The item is disposed before RemoveAt, while this[pos] still resolves to it; removing
            // first would make pos point at the next item.
            this[pos].Dispose();
            listBox.Items.RemoveAt(pos);
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="argDescriptor">Descriptor.</param>
        public void Remove(IDescriptor argDescriptor) {
            int pos = IndexOf(argDescriptor);
            if (pos < 0) {
                return;
            }
            this[pos].Dispose();
            listBox.Items.RemoveAt(pos);
        }


        /// <summary>
        /// Determines whether the list contains a specific item.
        /// </summary>
        /// <param name="value">Specified item.</param>
        /// <returns>Whether the item was found or not.</returns>
        public bool Contains(IItemSelectorItem value) {
            return listBox.Items.Contains(value);
        }

        /// <summary>
        /// Determines whether the list contains a specific item.
        /// </summary>
        /// <param name="argDescriptor">Descriptor.</param>
        /// <returns>Whether the item was found or not.</returns>
        public bool Contains(IDescriptor argDescriptor) {
            return IndexOf(argDescriptor) >= 0;
        }

        /// <summary>
        /// Removes all items from this collection.
        /// </summary>
        public void Clear() {
            // Every item must be a CheckedListBoxItem, or the foreach cast throws before anything
            // is cleared.
            foreach (CheckedListBoxItem item in listBox.Items) {
                item.Dispose();
            }
            listBox.Items.Clear();
        }

        #endregion

        #region Constructor
        public CheckedListBoxItemCollection(CheckedListBox argListBox) : base() {
            if (argListBox == null) {
                throw new ArgumentNullException();
            }
            listBox = argListBox;
            // CheckOnClick makes a single click toggle the check, and SelectionMode.One keeps a
            // single highlighted row for testSelect.
            listBox.CheckOnClick = true;
            listBox.SelectionMode = SelectionMode.One;
            listBox.ItemCheck += new ItemCheckEventHandler(listBox_ItemCheck);
        }
        #endregion

        private void listBox_ItemCheck(object sender, ItemCheckEventArgs e) {
            // Indeterminate counts as selected; only Unchecked maps to false.
            bool check = e.NewValue != CheckState.Unchecked;
            // ItemCheck fires before the check state is stored, so handlers that read
            // CheckedIndices still see the old state; e.NewValue is the new one.
            OnSelectionChanged(new ItemSelectorEventArgs(this[e.Index].Descriptor, check));
        }
    }
}
