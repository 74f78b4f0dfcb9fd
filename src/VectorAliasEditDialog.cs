/*
 * Shows a list of VectorAliasEditor rows in a scrolling panel, one row per VectorAliasProxy, and
 * implements the coordinator and collection interfaces so outside code can add, remove, reorder
 * and select rows. The explicit interface members call the inherited Add, RemoveAt and MoveTo, and
 * the overrides AddImpl, RemoveAtImpl and MoveToImpl change basepanel.Controls. The panel's
 * ControlAdded and ControlRemoved handlers then stack the rows and hide or show the empty-list
 * label. The Delete, Up and Down buttons change no rows themselves; they raise base-class events
 * for a listener to act on. The itemizer and messenger held here are passed to every row, both
 * when it is created and whenever they are replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;


namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	// Dialog class specialized for VectorAlias objects
	public class VectorAliasEditDialog : ParamCollectionEditDialog, IVectorAliasEditCoordinatorUI, IVectorAliasEditorCollectionUI
	{
		/// <summary>
		/// Public handlers are forwarded to the private event below, which stores them in
		/// editorAddedHandler.
		/// </summary>
		new public event ParamEditEventHandler EditorAdded
		{
			add
			{
				onEditorAdded += value;
			}
			remove
			{
				onEditorAdded -= value;
			}
		}

		/// <summary>
		/// The private event gives EditorAdded's subscribers a home in editorAddedHandler, the
		/// field that basepanel_ControlAdded invokes.
		/// </summary>
		event ParamEditEventHandler onEditorAdded
		{
			// Lock-free add: read editorAddedHandler, build the combined delegate and swap it in only
			// if editorAddedHandler is unchanged. If another thread changed it in between, retry with the newer value.
			add
			{
				ParamEditEventHandler h = this.editorAddedHandler, o;
				do
				{
					o = h;
					ParamEditEventHandler n = (ParamEditEventHandler)(System.Delegate.Combine(o, value));
					h = System.Threading.Interlocked.CompareExchange(ref this.editorAddedHandler, n, o);
				}
				while (!ReferenceEquals(h, o));
			}

			remove
			{
				ParamEditEventHandler h = this.editorAddedHandler, o;
				do
				{
					o = h;
					// Delegate.Remove drops the last matching entry; if value was never added, n
					// is o and the loop exits after one exchange.
					ParamEditEventHandler n = (ParamEditEventHandler)(System.Delegate.Remove(o, value));
					h = System.Threading.Interlocked.CompareExchange(ref this.editorAddedHandler, n, o);
				}
				while (!ReferenceEquals(h, o));
			}
		}

		/// <summary>
		/// Defaults are created in the constructor. SetItemizer and SetMessenger replace them, and
		/// AddImpl hands the current values to each new row.
		/// </summary>
		IItemizer itemizer;
		IMessenger messenger;

		ParamEditEventHandler editorAddedHandler;

		System.ComponentModel.Container components = null;

		/// <summary>
		/// basepanel.Controls is the row list itself, so an index into it is the row index used by
		/// every member here.
		/// </summary>
		Panel basepanel;

		Label labelSymbol;
		Label labelValue;
		/// <summary>
		/// This label sits on the form, not in the panel, and is shown only while the panel has no
		/// rows.
		/// </summary>
		Label label_NoEntry;

		Button buttonClose;

		public VectorAliasEditDialog()
		{
			InitializeComponent();

			// These handlers are attached before any row exists, so every row added later is
			// positioned by basepanel_ControlAdded.
			basepanel.ControlAdded   += new ControlEventHandler(basepanel_ControlAdded);
			basepanel.ControlRemoved += new ControlEventHandler(basepanel_ControlRemoved);

			buttonClose.Click += new EventHandler(buttonClose_Click);

			itemizer  = new ItemizerBase ();
			messenger = new MessageDialog();

			// editorAddedHandler starts with a no-op handler, so basepanel_ControlAdded can invoke it
			// without a null check even when nobody has subscribed.
			editorAddedHandler = new ParamEditEventHandler(Fallback);
		}

		/// <summary>
		/// Returns null if the control at index is not a VectorAliasEditor; an out-of-range index
		/// throws from ControlCollection.
		/// </summary>
		new public VectorAliasEditor this[int index]
		{
			get
			{
				return GetEditor(index) as VectorAliasEditor;
			}
		}

		IParamEditorUI IParamEditorCollectionUI.this[int index]
		{
			get
			{
				return GetEditor(index);
			}
		}

		Control.ControlCollection IParamEditorCollectionUI.Controls
		{
			get
			{
				return GetEditorCollection();
			}
		}

		/// <summary>
		/// Only a non-null VectorAliasProxy is accepted. Adding to the panel fires
		/// basepanel_ControlAdded synchronously, so the row is positioned and EditorAdded is raised
		/// before editor.Index is read.
		/// </summary>
		public override int AddImpl(ParamProxy param)
		{
			if(param == null)
				throw new ArgumentNullException();

			if(!(param is VectorAliasProxy))
				throw new ArgumentException();

			VectorAliasEditor editor = new VectorAliasEditor();
			editor.SetItemizer(itemizer);
			editor.SetMessenger(messenger);
			editor.Proxy = param as VectorAliasProxy;

			// Clicks anywhere in the row come back through newEditor_Item_Clicked, which keeps the
			// selection to a single row.
			editor.Item_Clicked += new ParamEditEventHandler(newEditor_Item_Clicked);

			GetEditorCollection().Add(editor);
			return editor.Index;
		}

		public void Remove(IParamEditorUI target)
		{
			if(target == null)
				throw new ArgumentNullException();

			if(!(target is VectorAliasEditor))
				throw new ArgumentException();

			// IndexOf gives -1 when target.Control is not in the panel.
			int index = GetEditorCollection().IndexOf(target.Control);

			RemoveAt(index);
		}

		public override void RemoveAtImpl(int argIndex)
		{
			if(argIndex < 0)
				throw new ArgumentOutOfRangeException();

			// The control is fetched before removal so it can still be disposed. The removal fires
			// basepanel_ControlRemoved, which restacks the remaining rows.
			Control removed = GetEditorCollection()[argIndex];
			GetEditorCollection().RemoveAt(argIndex);
			removed.Dispose();	// a row taken out of the panel is no longer disposed with the dialog
		}

		public override void MoveToImpl(int argSrcIndex, int argDstIndex)
		{
			// Out-of-range indices return silently, unlike RemoveAtImpl, which throws on a
			// negative index.
			if(argSrcIndex < 0 || argSrcIndex >= GetEditorCollection().Count ||
				 argDstIndex < 0 || argDstIndex >= GetEditorCollection().Count)
			{
				return;
			}

			// SetChildIndex shifts the rows in between, so the moved row ends up at argDstIndex.
			// For example, moving index 0 to 2 in A,B,C gives B,C,A, and control is A.
			GetEditorCollection().SetChildIndex(GetEditorCollection()[argSrcIndex], argDstIndex);
			Control control = GetEditorCollection()[argDstIndex];

			// Set locations
			GetEditorCollection()[0].Top = basepanel.AutoScrollPosition.Y;

			// Each row is placed directly under the one before it. With the panel scrolled by 40
			// and rows 32 high, the tops become -40, -8 and 24.
			for(int tmpindex = 1; tmpindex < GetEditorCollection().Count; tmpindex ++)
			{
				GetEditorCollection()[tmpindex].Top = GetEditorCollection()[tmpindex-1].Top
					+ GetEditorCollection()[tmpindex-1].Height;
			}

			int y = control.Location.Y;

			// The panel scrolls only if the moved row starts above the visible area or its bottom
			// reaches the panel height.
			if( ( y < 0 ) || ( y + control.Height >= basepanel.Bounds.Height ) )
			{
				Point position = basepanel.AutoScrollPosition;
				position.Y = y - position.Y;	// AutoScrollPosition reads negative and is set as a positive offset

				basepanel.AutoScrollPosition = position;
			}

			// Tab order is renumbered to follow the new visual order.
			for(int tmpindex = 0; tmpindex < GetEditorCollection().Count; tmpindex ++)
			{
				if(GetEditorCollection()[tmpindex] is VectorAliasEditor)
				{
					IParamEditorUIManipulator vaeditor = GetEditorCollection()[tmpindex] as IParamEditorUIManipulator;
					if(vaeditor != null)
					{
						vaeditor.Control.TabIndex = tmpindex;
					}
				}
			}

			control.Focus();
		}

		public int Count
		{
			get
			{
				return GetEditorCollection().Count;
			}
		}

		public int IndexOf(IParamEditorUI target)
		{
			return GetEditorCollection().IndexOf(target.Control);
		}

		public bool Contains(IParamEditorUI target)
		{
			return GetEditorCollection().Contains(target.Control);
		}

		/// <summary>
		/// Returns an empty array when no row is selected.
		/// </summary>
		public int[] SelectedIndices
		{
			get
			{
				ArrayList list = new ArrayList();

				for(int tmpindex = 0; tmpindex < GetEditorCollection().Count; tmpindex++)
				{
					if(GetEditor(tmpindex).Selected)
					{
						list.Add(tmpindex);
					}
				}

				return (int[])(list.ToArray(typeof(int)));

			}
		}

		public IEnumerator GetEnumerator()
		{
			return GetEditorCollection().GetEnumerator();
		}

		/// <summary>
		/// Stores the itemizer for rows added later and pushes it to the existing rows, skipping
		/// any control that is not a VectorAliasEditor.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
			for(int tmpindex = 0; tmpindex < GetEditorCollection().Count; tmpindex ++)
			{
				VectorAliasEditor vaeditor = GetEditor(tmpindex) as VectorAliasEditor;
				if(vaeditor != null)
				{
					vaeditor.SetItemizer(this.itemizer);
				}
			}
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;

			for(int tmpindex = 0; tmpindex < GetEditorCollection().Count; tmpindex ++)
			{
				VectorAliasEditor vaeditor = GetEditor(tmpindex) as VectorAliasEditor;
				if(vaeditor != null)
				{
					vaeditor.SetMessenger(this.messenger);
				}
			}
		}

		Control.ControlCollection GetEditorCollection()
		{
			return basepanel.Controls;
		}

		IParamEditorUI GetEditor(int index)
		{
			return GetEditorCollection()[index] as IParamEditorUI;
		}

		/// <summary>
		/// Selects only the clicked row and clears the others, then forwards the click. Clicking
		/// row 2 of 4 sets Selected to false, false, true, false.
		/// </summary>
		void newEditor_Item_Clicked(object sender, ParamEditEventArgs args)
		{
			for(int index = 0; index < GetEditorCollection().Count; index ++)
			{
				GetEditor(index).Selected = (index == GetEditorCollection().IndexOf(args.Target.Control));
			}

			OnItemClicked(args);
		}

		#region GUI control event functions
		/// <summary>
		/// The args carry no target, so the listener decides which rows to delete.
		/// </summary>
		protected override void button_Delete_Click(object sender, EventArgs args)
		{
			ParamEditEventArgs subargs = new ParamEditEventArgs();
			OnDeleteItem(subargs);
		}

		protected override void button_Up_Click(object sender, EventArgs args)
		{
			ParamEditSortEventArgs subargs = new ParamEditSortEventArgs();
			subargs.Direction = SortDirections.Up;
			OnSortItem(subargs);
		}

		protected override void button_Down_Click(object sender, EventArgs args)
		{
			ParamEditSortEventArgs subargs = new ParamEditSortEventArgs();
			subargs.Direction = SortDirections.Down;
			OnSortItem(subargs);
		}
		#endregion

		#region Basepanel handlers
		/// <summary>
		/// Throws for any control other than a VectorAliasEditor. count already includes the new
		/// row, which is last, so it goes under row count-2. With two 32-pixel rows at tops 0 and
		/// 32, the third row lands at 64.
		/// </summary>
		void basepanel_ControlAdded(object sender, ControlEventArgs args)
		{
			if(!(args.Control is VectorAliasEditor))
			{
				throw new ArgumentException("Invalid type of the component to be added.");
			}

			Controls.Remove(label_NoEntry);

			int count = GetEditorCollection().Count;

			if(count == 1)
			{
				args.Control.Location = new Point(0,0);
			}
			else
			{
				args.Control.Location = new Point(0, GetEditorCollection()[count-2].Top + GetEditorCollection()[count-2].Height);
			}

			// editorAddedHandler always holds at least Fallback, so it never needs a null check
			// here.
			editorAddedHandler.Invoke(this, new ParamEditEventArgs(args.Control as IParamEditorUI));
		}

		/// <summary>
		/// When the last row is removed, the placeholder label returns to the form. Otherwise the
		/// remaining rows are restacked from the current scroll offset to close the gap.
		/// </summary>
		void basepanel_ControlRemoved(object sender, ControlEventArgs args)
		{
			if(GetEditorCollection().Count == 0)
			{
				Controls.Add(label_NoEntry);
				// Index 0 puts the label in front of the panel, which it overlaps.
				Controls.SetChildIndex(label_NoEntry, 0);
			}
			else
			{
				GetEditorCollection()[0].Top = basepanel.AutoScrollPosition.Y;

				for(int tmpindex = 1; tmpindex < GetEditorCollection().Count; tmpindex ++)
				{
					GetEditorCollection()[tmpindex].Top = GetEditorCollection()[tmpindex-1].Top
						+ GetEditorCollection()[tmpindex-1].Height;
				}
			}
		}
		#endregion

		/// <summary>
		/// Enter and Esc also close the dialog, because buttonClose is both AcceptButton and
		/// CancelButton and has DialogResult Cancel.
		/// </summary>
		void buttonClose_Click(object sender, EventArgs args)
		{
			this.Close();
		}

		static void Fallback(object sender, ParamEditEventArgs args)
		{
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: the inherited buttons run along the top, the column headings sit at y
		/// 32, the row panel is at (8,54) sized 362x318, and Close is at the bottom.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelSymbol = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label_NoEntry = new System.Windows.Forms.Label();
            this.basepanel = new System.Windows.Forms.Panel();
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
            // labelSymbol
            // 
            this.labelSymbol.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelSymbol.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSymbol.Location = new System.Drawing.Point(190, 32);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new System.Drawing.Size(74, 20);
            this.labelSymbol.TabIndex = 30;
            this.labelSymbol.Text = "Symbol :";
            this.labelSymbol.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelValue
            // 
            this.labelValue.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelValue.Location = new System.Drawing.Point(43, 32);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(64, 20);
            this.labelValue.TabIndex = 29;
            this.labelValue.Text = "Value :";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
            // label_NoEntry
            // 
            this.label_NoEntry.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.label_NoEntry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_NoEntry.Location = new System.Drawing.Point(57, 182);
            this.label_NoEntry.Name = "label_NoEntry";
            this.label_NoEntry.Size = new System.Drawing.Size(264, 43);
            this.label_NoEntry.TabIndex = 27;
            this.label_NoEntry.Text = "To add a Symbol, press the [Add] button in this area.";
            // 
            // basepanel
            // 
            this.basepanel.AutoScroll = true;
            this.basepanel.Location = new System.Drawing.Point(8, 54);
            this.basepanel.Name = "basepanel";
            this.basepanel.Size = new System.Drawing.Size(362, 318);
            this.basepanel.TabIndex = 26;
            // 
            // VectorAliasEditDialog
            // 
            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(378, 407);
            this.ControlBox = false;
            this.Controls.Add(this.labelSymbol);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.label_NoEntry);
            this.Controls.Add(this.basepanel);
            this.Name = "VectorAliasEditDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Define Symbols";
            this.Controls.SetChildIndex(this.button_Delete, 0);
            this.Controls.SetChildIndex(this.button_Add, 0);
            this.Controls.SetChildIndex(this.button_Down, 0);
            this.Controls.SetChildIndex(this.button_Up, 0);
            this.Controls.SetChildIndex(this.basepanel, 0);
            this.Controls.SetChildIndex(this.label_NoEntry, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.labelValue, 0);
            this.Controls.SetChildIndex(this.labelSymbol, 0);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Coordinator subscriptions go straight to the form's own Closing event.
		/// </summary>
		event CancelEventHandler IVectorAliasEditCoordinatorUI.Closing
		{
			add
			{
				Closing += value;
			}
			remove
			{
				Closing -= value;
			}
		}

		#region IParamEditorCollectionUI explicit implements
		/// <summary>
		/// These explicit members only forward to the inherited public methods.
		/// </summary>
		int IParamEditorCollectionUI.Add(ParamProxy argProxy)
		{
			return this.Add(argProxy);
		}

		void IParamEditorCollectionUI.RemoveAt(int argIndex)
		{
			this.RemoveAt(argIndex);
		}

		void IParamEditorCollectionUI.MoveTo(int argSrcIndex, int argDstIndex)
		{
			this.MoveTo(argSrcIndex, argDstIndex);
		}
		#endregion
    }
}
