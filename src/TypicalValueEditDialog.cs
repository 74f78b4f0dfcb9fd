/*
 * Hosts a scrollable, vertically stacked list of TypicalValueEditor rows inside basepanel and
 * turns button and row clicks into events for a controller. AddImpl builds a row from a
 * TypicalValueProxy and hands it the dialog's itemizer and messenger; the panel's ControlAdded
 * handler then places it under the previous row. Removing or moving a row restacks all rows top to
 * bottom by their heights. Only one row stays selected: a click on any row clears the others, and
 * SelectedIndices reads the choice back from each row. The "no entry" label is taken off the form
 * when a row arrives and put back when the panel empties.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Dialog in which to edit the list of typical values.
	/// </summary>
	public class TypicalValueEditDialog : ParamCollectionEditDialog , ITypicalValueEditCoordinatorUI, IParamsEditCoordinatorUI, ITypicalValueEditorCollectionUI, IParamEditorCollectionUI, IEnumerable, IItemizing, IMessaging
	{
		/// <summary>
		/// These codes go out on ParamEditSortEventArgs and the controller compares against its own
		/// constants with the same values, so both pairs must stay equal.
		/// </summary>
		private const int SortDirectionUp = 1;
		private const int SortDirectionDown = 2;

		/// <summary>
		/// These are handed to each row only as AddImpl creates it, so replacing them changes rows
		/// added later, not rows already shown.
		/// </summary>
		private IItemizer itemizer;
		private IMessenger messenger;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel basepanel;
		private System.Windows.Forms.Label label_NoEntry;
		private System.Windows.Forms.Button buttonClose;

		/// <summary>
		/// Private event wrapping editorAddedHandler; the public EditorAdded goes through it, and
		/// Fallback lets OnEditorAdded invoke editorAddedHandler without a null check.
		/// </summary>
		private event ParamEditEventHandler editorAdded
		{
		  	add    { editorAddedHandler += value; }
		  	remove { editorAddedHandler -= value; }
		}

		private ParamEditEventHandler editorAddedHandler = new ParamEditEventHandler(Fallback);
		private static void Fallback(object sender, ParamEditEventArgs e) {}

		/// <summary>
		/// Values returns the dialog itself, so calls made through Values land on this instance's
		/// own members and interface implementations.
		/// </summary>
		public ITypicalValueEditorCollectionUI Values
		{
			get { return this; }
		}

		public Control Control
		{
			get { return this; }
		}

		/// <summary>
		/// Indexes basepanel's children directly; the as cast yields null for a child that is not
		/// an ITypicalValueEditorUI.
		/// </summary>
		public ITypicalValueEditorUI this[int index]
		{
			get { return basepanel.Controls[index] as ITypicalValueEditorUI; }
		}
		IParamEditorUI IParamEditorCollectionUI.this[int index]
		{
		  get { return basepanel.Controls[index] as IParamEditorUI; }
		}

		Control.ControlCollection IParamEditorCollectionUI.Controls
		{
		  get { return basepanel.Controls; }
		}

		/// <summary>
		/// Only a TypicalValueProxy is accepted. The row gets the itemizer, messenger, proxy and
		/// click handler before it joins the panel, because joining fires basepanel_ControlAdded,
		/// which positions it and raises EditorAdded before Index is read.
		/// </summary>
		public override int AddImpl(ParamProxy argProxy)
		{
			if (argProxy == null)
			{
				throw new ArgumentNullException();
			}
			if( !(argProxy is TypicalValueProxy) )
			{
				throw new ArgumentException();
			}

			TypicalValueEditor newEditor = new TypicalValueEditor();
			newEditor.SetItemizer(this.itemizer);
			newEditor.SetMessenger(this.messenger);
			newEditor.Proxy = argProxy as TypicalValueProxy;
			// register the event delegates
			newEditor.Item_Clicked += new ParamEditEventHandler(this.editor_Item_Clicked);

			Values.Controls.Add(newEditor);
			return newEditor.Index;
		}

		public void Remove(IParamEditorUI argEditor)
		{
			if (argEditor == null)
			{
				throw new ArgumentNullException();
			}
			if( !(argEditor is ITypicalValueEditorUI) )
			{
				throw new ArgumentException();
			}

			// IndexOf gives -1 for an editor that is not in the panel.
			RemoveAt(IndexOf(argEditor));
		}

		public override void RemoveAtImpl(int argIndex)
		{
			if (argIndex < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			// The row is kept before removal so it can be disposed afterwards; the removal fires
			// basepanel_ControlRemoved, which restacks the rest or restores the empty label.
			Control removed = Values.Controls[argIndex];
			Values.Controls.RemoveAt(argIndex);
			removed.Dispose();	// a row taken out of the panel is no longer disposed with the dialog
		}

		/// <summary>
		/// Indices outside 0..Count-1 are ignored without error, so moving the top row up or the
		/// bottom row down does nothing.
		/// </summary>
		public override void MoveToImpl(int argSrcIndex, int argDstIndex)
		{
		  if (argSrcIndex < 0 || argSrcIndex >= this.Count ||
			  argDstIndex < 0 || argDstIndex >= this.Count)
		  {
			return;
		  }

		  this.Values.Controls.SetChildIndex(this.Values.Controls[argSrcIndex], argDstIndex);

		  // Read after SetChildIndex, so c is the moved row at its new position.
		  Control c = this.Values.Controls[argDstIndex];
  
		  // relocate all
		  this.Values.Controls[0].Top = this.basepanel.AutoScrollPosition.Y;
		  // Each row is placed directly under the previous one, starting at the scroll offset;
		  // scrolled by 40 with 32-pixel rows, the tops become -40, -8, 24.
		  for (int i = 1; i < this.Values.Controls.Count; i++)
		  {
			this.Values.Controls[i].Top =
			this.Values.Controls[i-1].Top + this.Values.Controls[i-1].Height;
		  }        

		  // if it is not shown entirely, scroll to the location of the item
		  int top = c.Location.Y;
		  // The row counts as hidden if it starts above the panel's visible area or its bottom
		  // reaches the panel's height.
		  if(top < 0 || top + c.Height >= this.basepanel.Bounds.Height)
		  {
			// Example: scrolled so AutoScrollPosition.Y is -40 and the row's top is -8, p.Y
			// becomes -8 - (-40) = 32, the row's offset in the content.
			Point p = this.basepanel.AutoScrollPosition;
			p.Y = top - p.Y;	// AutoScrollPosition reads negative and is set as a positive offset
			this.basepanel.AutoScrollPosition = p;
		  }

		  // reset tab indices
		  for (int i = 0; i < this.Values.Controls.Count; i++)
		  {
			// Tab order is renumbered to match the new list order.
			if (this.Values.Controls[i] is TypicalValueEditor)
			{
			  IParamEditorUI tEditor = this.Values.Controls[i] as IParamEditorUI;
			  if ( tEditor != null )
			  {
				tEditor.Control.TabIndex = i;
			  }
			}
		  }

		  c.Focus();
		}

		public int Count
		{
			get { return Values.Controls.Count; }
		}

		public int IndexOf(IParamEditorUI argEditor)
		{
			return Values.Controls.IndexOf(argEditor.Control);
		}
		
		public bool Contains(IParamEditorUI argEditor)		
		{
			return Values.Controls.Contains(argEditor.Control);
		}

		/// <summary>
		/// Indices come out in ascending order, and an empty array means no row is selected; the
		/// controller's delete loop depends on that order.
		/// </summary>
		public int[] SelectedIndices
		{
			get
			{
				ArrayList result = new ArrayList();
				for (int i = 0; i < this.basepanel.Controls.Count; i++)
				{
					if(this[i].Selected == true)
					{
						result.Add(i);
					}
				}
				return (int[])result.ToArray(typeof (int));
			}
		}
		
		public IEnumerator GetEnumerator()
		{
			return Values.Controls.GetEnumerator();
		}

		/// <summary>
		/// The panel handlers are attached after InitializeComponent, and the default itemizer and
		/// messenger are meant to be replaced through SetItemizer and SetMessenger before any row
		/// is added.
		/// </summary>
		public TypicalValueEditDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// register the event delegates
			this.basepanel.ControlAdded   += new ControlEventHandler(this.basepanel_ControlAdded);
			this.basepanel.ControlRemoved += new ControlEventHandler(this.basepanel_ControlRemoved);
			this.buttonClose.Click        += new EventHandler(this.buttonClose_Click);

			this.itemizer = new ItemizerBase();
			this.messenger = new MessageDialog();
		}

		/// <summary>
		/// Set the specified IItemizer to this instance.
		/// </summary>
		/// <param name="argItemizer">the itemizer</param>
		public void SetItemizer(IItemizer argItemizer)
		{
			this.itemizer = argItemizer;
		}

		/// <summary>
		/// Set the specified IMessenger to this instance.
		/// </summary>
		/// <param name="argMessenger">the messenger</param>
		public void SetMessenger(IMessenger argMessenger)
		{
			this.messenger = argMessenger;
		}

		public event ParamEditEventHandler EditorAdded
		{
			add    { editorAdded += value; }
			remove { editorAdded -= value; }
		}

		private void OnEditorAdded(IParamEditorUI target)
		{
			// The Fallback delegate is always in the chain, so this runs even with no subscribers.
			editorAddedHandler(this, new ParamEditEventArgs(target));
		}

		#region event handler
		/// <summary>
		/// Sets Selected on the clicked row and clears it on every other row, then passes the click
		/// on through the base class's OnItemClicked.
		/// </summary>
		private void editor_Item_Clicked(object sender, ParamEditEventArgs e)
		{
			// select only the clicked item
			for (int i = 0; i < this.Count; i++)
			{
				// If the target is not in the panel, IndexOf returns -1 and every row is cleared.
				this[i].Selected = (i == IndexOf(e.Target));
			}
			base.OnItemClicked(e);
		}

		protected override void button_Delete_Click(object sender, EventArgs e)
		{
			// The event carries no row; the receiver reads SelectedIndices itself.
			OnDeleteItem(new ParamEditEventArgs());
		}

		protected override void button_Up_Click(object sender, EventArgs e)
		{
			ParamEditSortEventArgs args = new ParamEditSortEventArgs();
			args.Direction = SortDirectionUp;
			OnSortItem(args);
		}

		protected override void button_Down_Click(object sender, EventArgs e)
		{
			ParamEditSortEventArgs args = new ParamEditSortEventArgs();
			args.Direction = SortDirectionDown;
			OnSortItem(args);
		}

		/// <summary>
		/// Values.Count already includes the new row, so count - 2 is the row above it; with one
		/// 32-pixel row at top 0, the second row is placed at 32.
		/// </summary>
		private void basepanel_ControlAdded(object sender, ControlEventArgs e)
		{
			if (!(e.Control is TypicalValueEditor))
			{
				throw new ArgumentException("Invalid type of the component to be added.");
			}
			this.Controls.Remove(this.label_NoEntry);

			int count = Values.Count;
			if (count == 1)
			{
				e.Control.Location = new Point(0, 0);
			}
			else
			{
				e.Control.Location = new Point(0, Values.Controls[count - 2].Top + Values.Controls[count - 2].Height);
			}
			OnEditorAdded(e.Control as IParamEditorUI);
		}

		private void basepanel_ControlRemoved(object sender, ControlEventArgs e)
		{
			// When the last row leaves, the label returns and SetChildIndex 0 brings it to the
			// front of the z-order so it draws above the panel.
			if (Values.Count == 0)
			{
				this.Controls.Add(this.label_NoEntry);
				this.Controls.SetChildIndex(this.label_NoEntry, 0);
				return;
			}

			// relocate all
			Values.Controls[0].Top = this.basepanel.AutoScrollPosition.Y;
			// The remaining rows are restacked from the scroll offset so the gap left by the
			// removed row closes.
			for (int i = 1; i < Values.Count; i++)
			{
				Values.Controls[i].Top = Values.Controls[i - 1].Top + Values.Controls[i - 1].Height;
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			// Close raises Closing, which the controller handles to collect the edited values.
			this.Close();
		}
		#endregion

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.basepanel = new System.Windows.Forms.Panel();
			this.label_NoEntry = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_Add
			// 
			this.button_Add.BackColor = System.Drawing.SystemColors.Control;
			this.button_Add.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Add.Location = new System.Drawing.Point(8, 6);
			this.button_Add.Size = new System.Drawing.Size(86, 24);
			this.button_Add.TabIndex = 1;
			this.button_Add.UseVisualStyleBackColor = false;
			// 
			// button_Delete
			// 
			this.button_Delete.BackColor = System.Drawing.SystemColors.Control;
			this.button_Delete.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Delete.Location = new System.Drawing.Point(100, 6);
			this.button_Delete.Size = new System.Drawing.Size(86, 24);
			this.button_Delete.TabIndex = 2;
			this.button_Delete.UseVisualStyleBackColor = false;
			// 
			// button_Up
			// 
			this.button_Up.BackColor = System.Drawing.SystemColors.Control;
			this.button_Up.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Up.Location = new System.Drawing.Point(192, 6);
			this.button_Up.Size = new System.Drawing.Size(86, 24);
			this.button_Up.TabIndex = 3;
			this.button_Up.UseVisualStyleBackColor = false;
			// 
			// button_Down
			// 
			this.button_Down.BackColor = System.Drawing.SystemColors.Control;
			this.button_Down.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Down.Location = new System.Drawing.Point(284, 6);
			this.button_Down.Size = new System.Drawing.Size(86, 24);
			this.button_Down.TabIndex = 4;
			this.button_Down.UseVisualStyleBackColor = false;
			// 
			// basepanel
			// 
			this.basepanel.AutoScroll = true;
			this.basepanel.Location = new System.Drawing.Point(8, 41);
			this.basepanel.Name = "basepanel";
			this.basepanel.Size = new System.Drawing.Size(362, 331);
			this.basepanel.TabIndex = 20;
			// 
			// label_NoEntry
			// 
			this.label_NoEntry.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.label_NoEntry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_NoEntry.Location = new System.Drawing.Point(57, 184);
			this.label_NoEntry.Name = "label_NoEntry";
			this.label_NoEntry.Size = new System.Drawing.Size(264, 39);
			this.label_NoEntry.TabIndex = 22;
			this.label_NoEntry.Text = "To add a Typical value, press the [Add] button in this area.";
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClose.Location = new System.Drawing.Point(146, 379);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(86, 24);
			this.buttonClose.TabIndex = 101;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = false;
			// 
			// TypicalValueEditDialog
			// 
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(378, 407);
			this.ControlBox = false;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.label_NoEntry);
			this.Controls.Add(this.basepanel);
			this.Name = "TypicalValueEditDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Define Typical Values";
			this.Controls.SetChildIndex(this.basepanel, 0);
			this.Controls.SetChildIndex(this.button_Delete, 0);
			this.Controls.SetChildIndex(this.button_Add, 0);
			this.Controls.SetChildIndex(this.button_Down, 0);
			this.Controls.SetChildIndex(this.button_Up, 0);
			this.Controls.SetChildIndex(this.label_NoEntry, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.ResumeLayout(false);
		}
		#endregion

		#region explicit interface implementation
		/// <summary>
		/// Routes the interface event to the form's own Closing event.
		/// </summary>
		event CancelEventHandler ITypicalValueEditCoordinatorUI.Closing
		{
			add    { this.Closing += value; }
			remove { this.Closing -= value; }
		}

		/// <summary>
		/// These explicit members forward to the base class's public Add, RemoveAt and MoveTo.
		/// </summary>
		int IParamEditorCollectionUI.Add(ParamProxy argProxy)
		{
			return base.Add(argProxy);
		}

		void IParamEditorCollectionUI.RemoveAt(int argIndex)
		{
			base.RemoveAt(argIndex);
		}

		void IParamEditorCollectionUI.MoveTo(int argSrcIndex, int argDstIndex)
		{
			base.MoveTo(argSrcIndex, argDstIndex);
		}
		#endregion
	}
}
