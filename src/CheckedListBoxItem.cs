using System;
using System.Drawing;

using Agilent.B1500.InterOpModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
    /// <summary>
    /// Item of the checked list box item selector.
    /// </summary>
    public class CheckedListBoxItem : SingleAutoRefHolder, IItemSelectorItem {
        #region Constructors/Destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="argDescriptor">Descriptor.</param>
        public CheckedListBoxItem(IDescriptor argDescriptor) : base(argDescriptor) {
            if (argDescriptor == null) {
                throw new ArgumentNullException();
            }
            descriptor = argDescriptor;
        }
        #endregion

        #region Public methods/properties

        /// <summary>
        /// Returns a String which represents the current Object.
        /// </summary>
        /// <returns>Returns a String which represents the current Object.</returns>
        public override string ToString() {
            return descriptor.ToString();
        }

        /// <summary>
        /// Gets IDescriptor on the item.
        /// </summary>
        public IDescriptor Descriptor {
            get { return descriptor; }
        }


        /// <summary>
        /// Gets or sets icon image on the item.
        /// </summary>
        public Image Icon {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Sets or gets check state.
        /// </summary>
        public bool Checked {
            set {
                // This flag is read only by RenewItems to set the initial check; later clicks in
                // the list box do not update it.
                check = value;
            }
            get {
                return check;
            }
        }
        #endregion
        #region IComparable Members

        /// <summary>
        /// Orders items by descriptor; comparing with any other type throws ArgumentException, and
        /// null counts as another type too.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj is CheckedListBoxItem) {
                CheckedListBoxItem other = obj as CheckedListBoxItem;
                return Descriptor.CompareTo(other.Descriptor);
            } else {
                throw new ArgumentException("Specified object is not identical type.");
            }
        }

        #endregion

        private IDescriptor descriptor;
        private bool check = false;
    }
}
