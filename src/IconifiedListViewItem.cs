/*
 * A list view row that carries a descriptor, shows its name as text, and keeps its own check,
 * password-lock and read-only flags. Its icon lives in the image list the row sees through its
 * list view, so icons only work once the row has been added to a list view.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;
using System.Drawing;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class IconifiedListViewItem : ListViewItem, IItemSelectorItem {
    private IDescriptor descriptor;
    private AutoRef descriptorRef;
    private bool check;
    private bool passwordLock;
    private bool readOnly;
    public IDescriptor Descriptor {
      get {
        return descriptor;
      }
    }
    public Image Icon {
      get {
        // With no image list or no assigned index, a 1x1 placeholder bitmap is returned.
        if(this.ImageList != null && this.ImageIndex >= 0) {
          return this.ImageList.Images[this.ImageIndex];
        }
        else {
          return dummyBmp;
        }
      }
      set {
        if(this.ImageList != null) {
          // Each set appends another image and points the row at it; with no image list the value
          // is dropped.
          this.ImageIndex = this.ImageList.Images.Add(value, Color.Empty);
        }
      }
    }
    /// <summary>
    /// Stores its own field, separate from the ListViewItem check box state that a ListViewItem
    /// reference would read.
    /// </summary>
    public bool Checked {
      get {
        return this.check;
      }
      set {
        this.check = value;
      }
    }
      
    public bool PasswordLock
    {
        get
        {
            return this.passwordLock;
        }
        set
        {
            this.passwordLock = value;
        }
    }
    
    public bool ReadOnly
    {
        get
        {
            return this.readOnly;
        }
        set
        {
            this.readOnly = value;
        }
    }
    private Bitmap dummyBmp = new Bitmap(1,1);
    public IconifiedListViewItem(IDescriptor argDescriptor, bool argSelected): base(argDescriptor.Name) {
      descriptorRef = new AutoRef(
        this.descriptor = argDescriptor
      );
      // Selected sets the row's highlight, not its check.
      this.Selected = argSelected;
    }
    public int CompareTo (
      object obj
    ) {
      IconifiedListViewItem target = obj as IconifiedListViewItem;
      if(target != null) {
        // Ordering follows the descriptors' CompareTo; null or another type throws
        // ArgumentException.
        return this.Descriptor.CompareTo(target.Descriptor);
      }
      else {
        throw new ArgumentException("Specified object is not identical type.");
      }
    }
  }
}
