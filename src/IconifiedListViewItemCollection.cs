/*
 * Wraps a ListView's item collection so callers can add, insert, find and remove rows by
 * descriptor or by item. Every change goes straight to the wrapped list view, and the only state
 * held here is that reference. Rows are created as IconifiedListViewItem, added to the list first
 * and then given their icon, since the icon needs the list view's image list. The interface
 * overloads without an icon pass a new 1x1 bitmap.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using System.Drawing;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class IconifiedListViewItemCollection : IItemSelectorItemCollection, IEnumerable {
    private ListView.ListViewItemCollection items;
    public event ItemSelectorEventHandler SelectionChanged;
    protected void OnSelectionChanged(ItemSelectorEventArgs e) {
      if(this.SelectionChanged != null) {
        this.SelectionChanged(this, e);
      }
    }
    public event EventHandler ListChanged;
    protected void OnListChanged(EventArgs e) {
      if(this.ListChanged != null) {
        this.ListChanged(this, e);
      }
    }
	  /// <summary>
	  /// Yields null when the row at that index is a plain ListViewItem rather than this type.
	  /// </summary>
	  public IconifiedListViewItem this[int index] {
	    get {
	      return this.items[index] as IconifiedListViewItem;
	    }
	  }

	  IItemSelectorItem IItemSelectorItemCollection.this[int index] {
		  get {
			  return this.items[index] as IItemSelectorItem;
		  }
	  }
	  public int Count {
	    get {
	      return this.items.Count;
	    }
	  }
	  public IEnumerator GetEnumerator() {
	    return this.items.GetEnumerator();
	  }
	  public int Add (
	    IDescriptor argDescriptor,
	    Image argIcon,
	    bool argSelected
	  ) {
	    if(argDescriptor == null) {
	      throw new ArgumentNullException();
	    }
	    IconifiedListViewItem newItem = new IconifiedListViewItem(argDescriptor, argSelected);
	    int index = this.items.Add(newItem).Index;
	    newItem.Icon = argIcon;	// the Icon setter needs the owning ListView's ImageList
	    return index;
	  }
	  //IItemSelectorItemCollection
	  int IItemSelectorItemCollection.Add (
	    IDescriptor argDescriptor,
	    bool argSelected
	  ) {
	    return this.Add(argDescriptor, new Bitmap(1,1), argSelected);
	  }
	  public void Insert (
	    int argIndex,
	    IDescriptor argDescriptor,
	    Image argIcon,
	    bool argSelected
	  ) {
	    // Only a negative index is checked here; an index past Count is left to the list view's
	    // Insert.
	    if(argIndex < 0 || argDescriptor == null) {
	      throw new ArgumentException();
	    }
	    this.items.Insert(argIndex, new IconifiedListViewItem(argDescriptor, argSelected));
	    // The row is fetched by index after insertion, so its Icon setter sees the list view's
	    // image list.
	    this[argIndex].Icon = argIcon;
	  }
	  //IItemSelectorItemCollection
	  void IItemSelectorItemCollection.Insert (
	    int argIndex,
	    IDescriptor argDescriptor,
	    bool argSelected
	  ) {
	    this.Insert(argIndex, argDescriptor, new Bitmap(1,1), argSelected);
	  }
	  public int IndexOf (
	    IItemSelectorItem value
	  ) {
	    // Only ListViewItems can be in the list, so anything else gives -1.
	    if(value is ListViewItem) {
	      return this.items.IndexOf(value as ListViewItem);
	    }
	    else {
	      return -1;
	    }
	  }
    public int IndexOf (
      IDescriptor argDescriptor
    ) {
      if(argDescriptor != null) {
        // Linear scan using the descriptor's Equals; the first matching row wins. A null
        // descriptor gives -1.
        foreach(IItemSelectorItem item in this) {
          if(item.Descriptor.Equals(argDescriptor)) {
            return this.IndexOf(item);
          }
        }
      }
      return -1;
    }
    public int IndexOf (
      ListViewItem argItem
    ) {
      if(argItem != null) {
        foreach(IconifiedListViewItem item in this) {
          if(item.Equals(argItem)) {
            return this.items.IndexOf(item);
          }
        }
      }
      return -1;
    }
	  public void Remove (
	    IItemSelectorItem value
	  ) {
	    if(value is ListViewItem) {
	      this.items.Remove(value as ListViewItem);
	    }
	  }
    public void Remove (
      IDescriptor argDescriptor
    ) {
      // An unknown descriptor makes IndexOf return -1, which RemoveAt rejects with an exception.
      this.items.RemoveAt(this.IndexOf(argDescriptor));
    }
	  public bool Contains (
	    IItemSelectorItem value
	  ) {
	    return value is ListViewItem ? this.items.Contains(value as ListViewItem) : false;
	  }
    public bool Contains (
      IDescriptor argDescriptor
    ) {
      return this.IndexOf(argDescriptor) >= 0;
    }
	  public void Clear () {
	    // ListChanged is raised after the rows are gone, so handlers see an empty list.
	    this.items.Clear();
	    this.OnListChanged(EventArgs.Empty);
	  }
	  public IconifiedListViewItemCollection (
	    ListView.ListViewItemCollection argItems
	  ) {
	    if(argItems == null) {
	      throw new ArgumentNullException();
	    }
	    this.items = argItems;
	  }
  }
}
