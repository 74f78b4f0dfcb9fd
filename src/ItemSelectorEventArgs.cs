/*
 * Event data naming one descriptor and whether it is selected; the descriptor must not be null.
 */
using System;
using Agilent.B1500.DataModels;


namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class ItemSelectorEventArgs : EventArgs {
    private IDescriptor item;
    private bool selected;
    public IDescriptor Item {
      get {
        return this.item;
      }
    }
    public bool Selected {
      get {
        return this.selected;
      }
    }
    public ItemSelectorEventArgs (
      IDescriptor argItem
    ) {
      if(argItem == null) {
        throw new ArgumentNullException();
      }
      this.item = argItem;
    }
    public ItemSelectorEventArgs (
      IDescriptor argItem,
      bool argSelected
    )
      : this(argItem) {
      this.selected = argSelected;
    }
  }
}
