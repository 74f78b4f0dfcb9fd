/*
 * Shows a fixed dialog with a checkable list of names plus OK and Cancel. Refresh fills the list
 * from the given items' descriptor names and check flags, replacing what was there.
 * GetCurrentItems reads the rows back into new items after the user has changed the checks. Only
 * the name text and check state pass through the list; icons and other descriptor data do not.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public class IConifiedListViewSelectForm : AutoForm
	{
		#region controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.ListView areaOfInterestListView;
		private System.Windows.Forms.ImageList categoryImageList;
    private System.Windows.Forms.Label areaOfInterestLabel;
		#endregion

    /// <summary>
    /// InitializeComponent runs first so the list view exists before Refresh uses it; a null array
    /// is rejected only after the controls are built.
    /// </summary>
    public IConifiedListViewSelectForm(IItemSelectorItem[] items) {
      this.InitializeComponent();
      if(items == null) {
        throw new ArgumentNullException();
      }
      this.Refresh(items);
    }
		public IItemSelectorItem[] GetCurrentItems() {
      // Each returned item is rebuilt from the row text alone, so its descriptor is a new
      // Descriptor holding that name.
      IItemSelectorItem[] items =  new IconifiedListViewItem[this.areaOfInterestListView.Items.Count];
		  for(int i = 0; i < this.areaOfInterestListView.Items.Count; i++) {
		    items[i] = new IconifiedListViewItem(
          new Descriptor(this.areaOfInterestListView.Items[i].Text),
          false);
        items[i].Checked = this.areaOfInterestListView.Items[i].Checked;
		  }
		  return items;
		}
		public void Refresh(IItemSelectorItem[] items) {
		  ListViewItem[] listViewItems = new ListViewItem[items.Length];
		  for(int i = 0; i < listViewItems.Length; i++) {
		    listViewItems[i] = new ListViewItem(items[i].Descriptor.Name);
		    listViewItems[i].Checked = items[i].Checked;
		  }
		  // Clearing before AddRange makes the list mirror exactly the given array; an empty array
		  // leaves it empty.
		  this.areaOfInterestListView.Items.Clear();
		  this.areaOfInterestListView.Items.AddRange(listViewItems);
		}
		/// <summary>
		/// A click on an item's text flips its check; the check box flips itself. A click on empty space hits no item and is ignored.
		/// </summary>
		private void areaOfInterestListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ListViewItem item = this.areaOfInterestListView.GetItemAt(e.X, e.Y);
			if(item != null && this.areaOfInterestListView.HitTest(e.X, e.Y).Location != ListViewHitTestLocations.StateImage) {
			  item.Checked = !item.Checked;
			}
		}

		/// Cleaning up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if ( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// OK and Cancel carry DialogResult values and are set as AcceptButton and CancelButton, so
		/// Enter and Escape close the dialog with that result.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.areaOfInterestListView = new System.Windows.Forms.ListView();
			this.categoryImageList = new System.Windows.Forms.ImageList(this.components);
			this.areaOfInterestLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(226, 264);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(86, 24);
			this.cancelButton.TabIndex = 102;
			this.cancelButton.Text = "Cancel";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okButton.Location = new System.Drawing.Point(134, 264);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(86, 24);
			this.okButton.TabIndex = 101;
			this.okButton.Text = "OK";
			// 
			// areaOfInterestListView
			// 
			this.areaOfInterestListView.CheckBoxes = true;
			this.areaOfInterestListView.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.areaOfInterestListView.LargeImageList = this.categoryImageList;
			this.areaOfInterestListView.Location = new System.Drawing.Point(20, 43);
			this.areaOfInterestListView.Name = "areaOfInterestListView";
			this.areaOfInterestListView.Size = new System.Drawing.Size(292, 215);
			this.areaOfInterestListView.TabIndex = 1;
			this.areaOfInterestListView.UseCompatibleStateImageBehavior = false;
			this.areaOfInterestListView.View = System.Windows.Forms.View.List;
			this.areaOfInterestListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.areaOfInterestListView_MouseDown);
			// 
			// categoryImageList
			// 
			this.categoryImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.categoryImageList.ImageSize = new System.Drawing.Size(32, 32);
			this.categoryImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// areaOfInterestLabel
			// 
			this.areaOfInterestLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.areaOfInterestLabel.Location = new System.Drawing.Point(20, 21);
			this.areaOfInterestLabel.Name = "areaOfInterestLabel";
			this.areaOfInterestLabel.Size = new System.Drawing.Size(296, 19);
			this.areaOfInterestLabel.TabIndex = 10;
			this.areaOfInterestLabel.Text = "Choose categories as your interest :";
			// 
			// IConifiedListViewSelectForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(338, 300);
			this.ControlBox = false;
			this.Controls.Add(this.areaOfInterestLabel);
			this.Controls.Add(this.areaOfInterestListView);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IConifiedListViewSelectForm";
			this.ShowInTaskbar = false;
			this.Text = "Category Selection";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
