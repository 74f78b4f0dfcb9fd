/*
 * Hosts a scrolling list of editor rows, one per waveform resource parameter, and keeps them
 * stacked, tab-ordered and singly selected. AddImpl builds an ALWaveformResourceEditor for a
 * proxy, hands it the shared itemizer and messenger, and drops it into basepanel. The panel's
 * ControlAdded handler then places the row under the previous one and raises EditorAdded. Removing
 * or moving a row re-stacks every row from the current scroll position, and the hint label is
 * shown only while the panel is empty. A click in any row selects that row alone and is passed on
 * through OnItemClicked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest {

	public class ALWaveformResourceEditDialog:
		ParamCollectionEditDialog,
		IALWaveformResourceEditCoordinatorUI,
		IALWaveformResourceEditorCollectionUI
	{
		/// <summary>
		/// These start as defaults made in the constructor. SetItemizer and SetMessenger replace
		/// them and push the new one into every existing row, and AddImpl gives each new row
		/// whatever is held here at that moment.
		/// </summary>
		private IItemizer  itemizer;
		private IMessenger messenger;
		/// <summary>
		/// This starts out holding the no-op Fallback, so basepanel_ControlAdded can invoke it
		/// without a null check even when nobody subscribes to EditorAdded.
		/// </summary>
		private event ParamEditEventHandler onEditorAdded;

		public ALWaveformResourceEditDialog() 
		{
			// This must run before the handlers below are attached, because it creates basepanel
			// and buttonClose.
			InitializeComponent();

			this.basepanel.ControlAdded   += new ControlEventHandler(basepanel_ControlAdded);
			this.basepanel.ControlRemoved += new ControlEventHandler(basepanel_ControlRemoved);
			this.buttonClose.Click += new EventHandler(buttonClose_Click);

			this.itemizer  = new ItemizerBase();
			this.messenger = new MessageDialog();
			this.onEditorAdded = new ParamEditEventHandler(Fallback);
		}

		#region IParamEditorCollectionUI_ŽÀ‘•
		
		#region IParamsEditCoordinatorUI_ŽÀ‘•
		public IALWaveformResourceEditorCollectionUI Values
		{
			get { return this; }
		}
		#endregion

		public System.Windows.Forms.Control Control { 
			get { return this; }
		}

		IParamEditorUI IParamEditorCollectionUI.this[int index]{
			get { return this.GetEditor(index) ; }
		}

		System.Windows.Forms.Control.ControlCollection IParamEditorCollectionUI.Controls {
			get { return this.basepanel.Controls; }
		}				
		
		/// <summary>
		/// Only ALWaveformResourceProxy is accepted, and anything else throws before a row is
		/// built. Adding the row to the panel fires basepanel_ControlAdded synchronously, so by the
		/// time this returns the row is positioned and EditorAdded has been raised.
		/// </summary>
		public override int AddImpl(ParamProxy param) {
			if (param == null)
			{
				throw new System.ArgumentNullException();
			}
			if (!(param is ALWaveformResourceProxy))
			{
				throw new System.ArgumentException();
			}
			ALWaveformResourceEditor newEditor = new ALWaveformResourceEditor();
			newEditor.SetItemizer(this.itemizer);
			newEditor.SetMessenger(this.messenger);
			newEditor.Proxy = param as ALWaveformResourceProxy;
			newEditor.Item_Clicked += new ParamEditEventHandler(newEditor_Item_Clicked);
			this.GetEditorCollection().Add(newEditor);

			return newEditor.Index;
		}

		public void Remove(IParamEditorUI target)
		{
			if (target == null)
			{
				throw new System.ArgumentNullException();
			}
			if (!(target is ALWaveformResourceEditor))
			{
				throw new System.ArgumentException();
			}
			// The row is located by its position among the panel's controls and then removed
			// through the index-based RemoveAt.
			this.RemoveAt(this.GetEditorCollection().IndexOf(target.Control));
		}
		
		public override void RemoveAtImpl(int argIndex)
		{
			if (argIndex < 0)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			// The control is read out before it is removed from the collection so it can still be
			// disposed afterwards. The removal raises basepanel_ControlRemoved, which re-stacks
			// the remaining rows.
			Control removed = this.GetEditorCollection()[argIndex];
			this.GetEditorCollection().RemoveAt(argIndex);
			removed.Dispose();	// a row taken out of the panel is no longer disposed with the dialog
		}
		
		public override void MoveToImpl(int argSrcIndex, int argDstIndex)
		{
			// If either index falls outside the current rows, the move does nothing instead of
			// throwing.
			if ((argSrcIndex < 0 || argSrcIndex >= this.GetEditorCollection().Count) 
				|| (argDstIndex < 0 || argDstIndex >= this.GetEditorCollection().Count))
			{
				return;
			}

			// SetChildIndex only reorders the collection, so the moved row is now found at
			// argDstIndex, but no Top value has changed yet; the loop below rebuilds them.
			this.GetEditorCollection().SetChildIndex(this.GetEditorCollection()[argSrcIndex], argDstIndex);
			Control movedControl = this.GetEditorCollection()[argDstIndex];

			// Rows are stacked from the scroll origin, and AutoScrollPosition.Y is zero or
			// negative. With 32-pixel rows scrolled down by 40, the tops become -40, -8, 24 and so
			// on.
			this.GetEditorCollection()[0].Top = this.basepanel.AutoScrollPosition.Y;
			for (int i = 1; i < this.GetEditorCollection().Count; i++)
			{
				this.GetEditorCollection()[i].Top = this.GetEditorCollection()[i-1].Top + this.GetEditorCollection()[i-1].Height;
			}

			// If the moved row lies partly above or below the visible panel, the panel scrolls so
			// that row sits at the top. In the example above, a moved row at -8 gives ap.Y = -8 -
			// (-40) = 32, and scrolling to 32 puts that row at 0.
			int top = movedControl.Location.Y;
			if (top < 0 || top+movedControl.Height >= this.basepanel.Bounds.Height)
			{
				Point ap = this.basepanel.AutoScrollPosition;
				ap.Y = top - ap.Y;	// AutoScrollPosition reads negative and is set as a positive offset
				this.basepanel.AutoScrollPosition = ap;
			}
			
			// Tab order is reset to follow the new visual order from top to bottom.
			for (int i = 0; i < this.GetEditorCollection().Count; i++)
			{
				if (!(this.GetEditorCollection()[i] is ALWaveformResourceEditor))
				{
					continue;
				}

				IParamEditorUI editor = this.GetEditorCollection()[i] as IParamEditorUI;
				if (editor != null)
				{
					editor.Control.TabIndex = i;
				}
			}

			movedControl.Focus();
		}

		public int Count
		{
			get
			{
				return this.GetEditorCollection().Count;
			}
		}
		
		public int IndexOf(IParamEditorUI target)
		{
			return this.GetEditorCollection().IndexOf(target.Control);
		}
		
		public bool Contains(IParamEditorUI target)
		{
			return this.GetEditorCollection().Contains(target.Control);
		}
							 
		/// <summary>
		/// This returns the panel positions of every row whose Selected flag is set, in ascending
		/// order. An empty panel yields an empty array.
		/// </summary>
		public int[] SelectedIndices
		{
			get 
			{
				ArrayList resultIndices = new ArrayList();
				
				for (int i = 0; i < this.GetEditorCollection().Count; i++)
				{
					if (this.GetEditor(i).Selected)
					{
						resultIndices.Add(i);
					}
				}
				
				return (int[])resultIndices.ToArray(typeof(int));
			}
		}

		/// <summary>
		/// The itemizer is stored for rows added later and pushed into each existing row; any
		/// control in the panel that is not an ALWaveformResourceEditor is skipped.
		/// </summary>
		public void SetItemizer(IItemizer itemizer) {
			this.itemizer = itemizer;

			for (int i = 0; i < this.GetEditorCollection().Count; i++)
			{
				ALWaveformResourceEditor editor = this.GetEditor(i) as ALWaveformResourceEditor;
				if (editor != null)
				{
					editor.SetItemizer(this.itemizer);
				}
			}
		}

		public void SetMessenger(IMessenger messenger) {
			this.messenger = messenger;

			for (int i = 0; i < this.GetEditorCollection().Count; i++)
			{
				ALWaveformResourceEditor editor = this.GetEditor(i) as ALWaveformResourceEditor;
				if (editor != null)
				{
					editor.SetMessenger(this.messenger);
				}
			}
		}

		public System.Collections.IEnumerator GetEnumerator() {
			return this.GetEditorCollection().GetEnumerator();
		}

		/// <summary>
		/// This casts directly, so a control that is not an IALWaveformResourceEditorUI throws
		/// InvalidCastException here, whereas GetEditor returns null.
		/// </summary>
		public IALWaveformResourceEditorUI this[int index] {
			get { return (IALWaveformResourceEditorUI)this.basepanel.Controls[index]; }
		}

		/// <summary>
		/// EditorãŒ’Ç‰ÁD
		/// </summary>
		public event ParamEditEventHandler EditorAdded	{
			add { this.onEditorAdded += value; }
			remove { this.onEditorAdded -= value; }
		}

		#endregion

		#region ‹¤’ÊƒƒWƒbƒN

		/// <summary>
		/// ƒGƒfƒBƒ^ƒRƒŒƒNƒVƒ‡ƒ“Žæ“¾
		/// </summary>
		private Control.ControlCollection GetEditorCollection()
		{
			return this.basepanel.Controls;
		}

		/// <summary>
		/// ƒGƒfƒBƒ^Ž擾.
		/// </summary>
		private IParamEditorUI GetEditor(int index)
		{
			return this.GetEditorCollection()[index] as IParamEditorUI;
		}

		/// <summary>
		/// ƒAƒCƒeƒ€ƒNƒŠƒbƒNƒCƒxƒ“ƒgŒÄ‚Ño‚µ
		/// @param sender
		/// @param args
		/// </summary>
		private void newEditor_Item_Clicked(object sender, ParamEditEventArgs args)
		{
			// Selection is made exclusive here: only the row whose control matches args.Target is
			// marked Selected, and all others are cleared. The click is then forwarded to
			// listeners of this collection.
			for (int i = 0; i < this.GetEditorCollection().Count; i++)
			{
				this.GetEditor(i).Selected = (i == GetEditorCollection().IndexOf(args.Target.Control));
			}
			OnItemClicked(args);
		}
		#endregion

		#region ”h¶ƒR[ƒh

		/// <summary>
		/// ‚±‚Ì’è‹`—v‚¯ŠD
		/// </summary>
		protected override void button_Delete_Click (object sender, System.EventArgs args)
		{
			// The event args name no target row.
			this.OnDeleteItem(new ParamEditEventArgs());
		}
		
		/// <summary>
		/// ƒAƒ‰[ƒ€Up
		/// </summary>
		protected override void button_Up_Click (object sender, System.EventArgs args)
		{
			// This only raises a sort request carrying the direction; no row is moved here.
			ParamEditSortEventArgs eventArgs = new ParamEditSortEventArgs();
			eventArgs.Direction = ParamEditorDirection.Up;
			this.OnSortItem(eventArgs);
		}
		
		/// <summary>
		/// ƒAƒ‰[ƒ€Down
		/// </summary>
		protected override void button_Down_Click (object sender, System.EventArgs args)
		{
			ParamEditSortEventArgs eventArgs = new ParamEditSortEventArgs();
			eventArgs.Direction = ParamEditorDirection.Down;
			this.OnSortItem(eventArgs);
		}
		#region ƒCƒxƒ“ƒgä‚ñ‚¿ƒ‰ˆ——p‚Ì‚ê‚È
		/// <summary>
		/// EditorAddedŒãˆ—.
		/// </summary>
		private void basepanel_ControlAdded(object sender, ControlEventArgs args)
		{
			// Anything other than an editor row added to basepanel is rejected.
			if (!(args.Control is ALWaveformResourceEditor))
			{
				throw new ArgumentException("Invalid type of the component to be added.");
			}

			// The first row hides the empty-list hint. Removing a label that is already gone does
			// nothing.
			this.Controls.Remove(this.label_NoEntry);

			// Count already includes the new row, so count - 2 is the row that was last before it.
			// With one 32-pixel row at top 0, the second row is placed at 32.
			int count = GetEditorCollection().Count;
			if (count == 1)
			{
				args.Control.Location = new Point(0, 0);
			}
			else
			{
				args.Control.Location = new Point(0, GetEditorCollection()[count - 2].Top + GetEditorCollection()[count - 2].Height);
			}
			this.onEditorAdded(this, new ParamEditEventArgs(args.Control as IParamEditorUI));
		}
		
		/// <summary>
		/// ControlRemovedŒãˆ—
		/// </summary>
		private void basepanel_ControlRemoved(object sender, ControlEventArgs args)
		{
			// With no rows left, the hint label comes back at the front of the dialog's z-order so
			// it draws above basepanel. Otherwise the remaining rows are re-stacked from the
			// scroll origin to close the gap.
			if (GetEditorCollection().Count == 0)
			{
				this.Controls.Add(this.label_NoEntry);
				this.Controls.SetChildIndex(this.label_NoEntry, 0);
			}
			else
			{
				GetEditorCollection()[0].Top = this.basepanel.AutoScrollPosition.Y;
					
				for (int i = 1; i < GetEditorCollection().Count; i++)
				{
					GetEditorCollection()[i].Top = GetEditorCollection()[i-1].Top + GetEditorCollection()[i-1].Height;
				}
			}
		}

		/// <summary>
		/// ‚nk‚®‚é
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs args) 
		{
			this.Close();
		}

		private static void Fallback(object sender, ParamEditEventArgs args) {}

		#endregion
		#endregion
		#region ƒf[ƒ^ƒoƒCƒ“ƒfƒBƒ“ƒO•œŒ³ƒƒ\ƒbƒh

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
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
			this.label_NoEntry.Location = new System.Drawing.Point(57, 180);
			this.label_NoEntry.Name = "label_NoEntry";
			this.label_NoEntry.Size = new System.Drawing.Size(264, 47);
			this.label_NoEntry.TabIndex = 0;
			this.label_NoEntry.Text = "To assain a Module parameter, press the [Add] button in this area.";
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
			// ALWaveformResourceEditDialog
			// 
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(378, 407);
			this.ControlBox = false;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.label_NoEntry);
			this.Controls.Add(this.basepanel);
			this.Name = "ALWaveformResourceEditDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Assign ALWaveform Output Channels";
			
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
		#endregion

		#region IParamEditorCollectionUI_‚Ì—v‹K’euŽÀ‘•v•ª
		/// <summary>
		/// This exposes the form's own Closing event under the coordinator interface, so a
		/// coordinator can react to or cancel the close.
		/// </summary>
		event System.ComponentModel.CancelEventHandler IALWaveformResourceEditCoordinatorUI.Closing
		{
			add   { this.Closing += value; }
			remove{ this.Closing -= value; }
		}
		/// <summary>
		/// These explicit members route the collection interface calls to the inherited Add,
		/// RemoveAt and MoveTo.
		/// </summary>
		int IParamEditorCollectionUI.Add(ParamProxy argProxy)
		{
			return this.Add(argProxy);
		}
		void IParamEditorCollectionUI.RemoveAt(int argIndex)
		{
			this.RemoveAt(argIndex);
		}
		void IParamEditorCollectionUI.MoveTo(int argSrcIndex,int argDstIndex)
		{
			this.MoveTo(argSrcIndex,argDstIndex);
		}
		#endregion
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// This holds the editor rows only, and every row index used in this class is an index into
		/// its Controls.
		/// </summary>
		private System.Windows.Forms.Panel basepanel;
		/// <summary>
		/// The label lives in the dialog's own Controls, not in basepanel, and is removed or
		/// re-added there as rows come and go.
		/// </summary>
		private System.Windows.Forms.Label label_NoEntry;
		private System.Windows.Forms.Button buttonClose;
	}
}
