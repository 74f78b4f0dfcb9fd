/*
 * Shows value and alias pairs as ValueAliasEditor rows stacked in a scrolling panel, and serves as
 * its own row collection through Values. AddImpl, RemoveAtImpl and MoveToImpl change the panel's
 * controls. The panel's ControlAdded and ControlRemoved handlers then place each new row below the
 * previous one, restack the rows after a removal, and show the placeholder label only while the
 * panel is empty. The Delete, Up and Down buttons only raise events and leave the list changes to
 * their handlers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
	public class ValueAliasEditDialog: ParamCollectionEditDialog, IValueAliasEditCoordinatorUI, IValueAliasEditorCollectionUI, IItemizing, IMessaging {
		/// <summary>
		/// The panel handlers are hooked before any row is added so every row gets positioned;
		/// SetItemizer and SetMessenger only reach editors added after them.
		/// </summary>
		public ValueAliasEditDialog() {
			InitializeComponent();

			basepanel.ControlAdded		+= new ControlEventHandler(basepanel_ControlAdded);
			basepanel.ControlRemoved	+= new ControlEventHandler(basepanel_ControlRemoved);
			buttonClose				.Click									+= new EventHandler(buttonClose_Click);

			itemizer   = new ItemizerBase();
			messenger  = new MessageDialog();

			editorAddedHandler = new ParamEditEventHandler(Fallback);
		}

		public void SetItemizer(IItemizer argItemizer) {
			itemizer = argItemizer;
		}

		public void SetMessenger(IMessenger argMessenger) {
			messenger = argMessenger;
		}

		private IItemizer   itemizer;
		private IMessenger  messenger;

		/// <summary>
		/// Forwards to the private editorAdded event, whose handlers OnEditorAdded calls for each
		/// row placed in the panel.
		/// </summary>
		public event ParamEditEventHandler EditorAdded {
			add    { editorAdded += value; }
			remove { editorAdded -= value; }
		}

		/// <summary>
		/// Private event over the editorAddedHandler field, so OnEditorAdded can call editorAddedHandler
		/// directly; editorAddedHandler starts with a no-op handler and is never null.
		/// </summary>
		private event ParamEditEventHandler editorAdded { add { editorAddedHandler += value; } remove { editorAddedHandler -= value; } }
		private ParamEditEventHandler editorAddedHandler;
		private static void Fallback(object sender, ParamEditEventArgs e) {}

		private void OnEditorAdded(IParamEditorUI target) 
			{ editorAddedHandler(this, new ParamEditEventArgs(target)); }

		public IValueAliasEditorCollectionUI Values {
			get        { return this; }
		}

		public System.Windows.Forms.Control Control {
			get        { return this; }
		}

		/// <summary>
		/// Casts the panel's control at that index; basepanel_ControlAdded throws for any other
		/// type added to the panel.
		/// </summary>
		public IValueAliasEditorUI this[int index] {
			get { return (IValueAliasEditorUI)basepanel.Controls[index]; }
		}

		IParamEditorUI IParamEditorCollectionUI.this[int index] {
			get { return (IParamEditorUI)basepanel.Controls[index]; }
		}
		System.Windows.Forms.Control.ControlCollection IParamEditorCollectionUI.Controls {
			get { return basepanel.Controls; }
		}

		/// <summary>
		/// Adding the editor to the panel runs basepanel_ControlAdded, which positions it, before
		/// the editor's Index is returned.
		/// </summary>
		public override int AddImpl(ParamProxy argProxy) {
			if (argProxy==null)							throw new ArgumentNullException();
			if (!(argProxy is ValueAliasProxy))			throw new ArgumentException();

			ValueAliasEditor editor = new ValueAliasEditor();
			editor.SetItemizer(itemizer);
			editor.SetMessenger(messenger);
			editor.Proxy				= argProxy as ValueAliasProxy;
			editor.Item_Clicked		+= new ParamEditEventHandler(editor_Item_Clicked);
			Values.Controls.Add(editor);
			return editor.Index;
		}

		public void Remove(IParamEditorUI argEditor) {
			if (argEditor==null)						throw new ArgumentNullException();
			if (!(argEditor is IValueAliasEditorUI))	throw new ArgumentException();
			RemoveAt(IndexOf(argEditor));
		}

		/// <summary>
		/// Removing the row runs basepanel_ControlRemoved, which restacks the remaining rows or
		/// restores the placeholder label.
		/// </summary>
		public override void RemoveAtImpl(int argIndex) {
			if (argIndex<0)	throw new ArgumentOutOfRangeException();
			Control removed = Values.Controls[argIndex];
			Values.Controls.RemoveAt(argIndex);
			removed.Dispose();	// a row taken out of the panel is no longer disposed with the dialog
		}

		public override void MoveToImpl(int argSrcIndex, int argDstIndex) {
			// Out-of-range indices are ignored without an error.
			if (argSrcIndex<0 || argSrcIndex>=Count || argDstIndex<0 || argDstIndex>=Count) return;

			Values.Controls.SetChildIndex(Values.Controls[argSrcIndex], argDstIndex);
			// After SetChildIndex the moved row sits at argDstIndex, so it is read back from
			// there.
			Control srcControl = Values.Controls[argDstIndex];

			// Rows are restacked from the scroll offset, which is zero or negative, so they stay
			// contiguous in the new order.
			Values.Controls[0].Top = basepanel.AutoScrollPosition.Y;
			for(int i = 1; i < Values.Controls.Count; i++)
				Values.Controls[i].Top = Values.Controls[i - 1].Top + Values.Controls[i - 1].Height;

			int        location = srcControl.Location.Y;
			// Scrolls only when the moved row is above the visible area or reaches its bottom.
			// Example: scrolled by 100, Y reads -100, and a row at -20 gives 80, which brings that
			// row to the top.
			if (location<0 || location+srcControl.Height>=basepanel.Bounds.Height) {
				Point  point     = basepanel.AutoScrollPosition;
				point.Y          = location - point.Y;	// read negative, set as a positive offset
				basepanel.AutoScrollPosition = point;
			}
			// Tab order is reset to follow the new row order.
			for(int i=0; i<Values.Controls.Count; i++) {
				if (!(Values.Controls[i] is ValueAliasEditor))		continue;
				ValueAliasEditor editor = Values.Controls[i] as ValueAliasEditor;
				IParamEditorUI   paramEditor = editor as IParamEditorUI;
				if (paramEditor!=null)	paramEditor.Control.TabIndex = i;
			}
			srcControl.Focus();
		}

		public int Count {
			get { return Values.Controls.Count; }
		}
		public int IndexOf(IParamEditorUI argEditor) {
			return Values.Controls.IndexOf(argEditor.Control);
		}
		public bool Contains(IParamEditorUI argEditor) {
			return Values.Controls.Contains(argEditor.Control);
		}
		/// <summary>
		/// Indices come out in ascending order, or as an empty array when nothing is selected; the
		/// controller's delete loop relies on that order.
		/// </summary>
		public int[] SelectedIndices {
			get {
				ArrayList selIndices = new ArrayList();
				for(int i=0; i<this.basepanel.Controls.Count; i++) {
					if (this[i].Selected)	selIndices.Add(i);
				}
				return (int[])selIndices.ToArray(typeof(int));
			}
		}
		public IEnumerator GetEnumerator() {
			return Values.Controls.GetEnumerator();
		}

		/// <summary>
		/// Keeps a single selection by deselecting every row except the clicked one, then passes
		/// the click on through OnItemClicked.
		/// </summary>
		private void editor_Item_Clicked(object sender, ParamEditEventArgs e) {
			//Supress other controls.
			for(int i=0; i<Count; i++)
				this[i].Selected = (i==IndexOf(e.Target));
			OnItemClicked(e);
		}

		/// <summary>
		/// The arguments carry no row, so handlers read SelectedIndices instead.
		/// </summary>
		protected override void button_Delete_Click(object sender, System.EventArgs e) {
			OnDeleteItem( new ParamEditEventArgs() );
		}

		protected override void button_Up_Click(object sender, System.EventArgs e) {
			ParamEditSortEventArgs args = new ParamEditSortEventArgs();
			args.Direction = ParamEditSortEventArgs.DIRECTION.UP;
			OnSortItem(args);
		}

		protected override void button_Down_Click(object sender, System.EventArgs e) {
			ParamEditSortEventArgs args = new ParamEditSortEventArgs();
			args.Direction = ParamEditSortEventArgs.DIRECTION.DOWN;
			OnSortItem(args);
		}

		/// <summary>
		/// Values.Count already includes the new row. With three rows, the new row goes under
		/// Controls[1]; the first row goes to (0, 0).
		/// </summary>
		private void basepanel_ControlAdded(object sender, ControlEventArgs e) {
			if (!(e.Control is ValueAliasEditor))	throw new ArgumentException("Invalid type of the component to be added.");

			//Remove guidance label
			base.Controls.Remove(label_NoEntry);

			int insertedIndex = Values.Count;
			if (insertedIndex==1)	e.Control.Location = new Point(0, 0);
			else					e.Control.Location = new Point(0, Values.Controls[insertedIndex-2].Top+Values.Controls[insertedIndex-2].Height);

			OnEditorAdded(e.Control as IParamEditorUI);
		}

		private void basepanel_ControlRemoved(object sender, ControlEventArgs e) {
			// SetChildIndex 0 brings the restored label to the front of the form's controls.
			if (Values.Count == 0) {
				base.Controls.Add(label_NoEntry);
				base.Controls.SetChildIndex(label_NoEntry, 0);
			}
			else {
				Values.Controls[0].Top = basepanel.AutoScrollPosition.Y;
				for(int i = 1; i < Values.Count; i++)
					Values.Controls[i].Top = Values.Controls[i - 1].Top + Values.Controls[i - 1].Height;
			}
		}

		/// <summary>
		/// Close raises Closing, which the coordinator interface exposes to subscribers such as the
		/// controller.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.basepanel = new System.Windows.Forms.Panel();
			this.label_NoEntry = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelSymbol = new System.Windows.Forms.Label();
			this.labelValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button_Add
			// 
			this.button_Add.BackColor = System.Drawing.SystemColors.Control;
			this.button_Add.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Add.Location = new System.Drawing.Point(8, 6);
			this.button_Add.Size = new System.Drawing.Size(86, 24);
			this.button_Add.UseVisualStyleBackColor = false;
			// 
			// button_Delete
			// 
			this.button_Delete.BackColor = System.Drawing.SystemColors.Control;
			this.button_Delete.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Delete.Location = new System.Drawing.Point(100, 6);
			this.button_Delete.Size = new System.Drawing.Size(86, 24);
			this.button_Delete.UseVisualStyleBackColor = false;
			// 
			// button_Up
			// 
			this.button_Up.BackColor = System.Drawing.SystemColors.Control;
			this.button_Up.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Up.Location = new System.Drawing.Point(192, 6);
			this.button_Up.Size = new System.Drawing.Size(86, 24);
			this.button_Up.UseVisualStyleBackColor = false;
			// 
			// button_Down
			// 
			this.button_Down.BackColor = System.Drawing.SystemColors.Control;
			this.button_Down.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Down.Location = new System.Drawing.Point(284, 6);
			this.button_Down.Size = new System.Drawing.Size(86, 24);
			this.button_Down.UseVisualStyleBackColor = false;
			// 
			// basepanel
			// 
			this.basepanel.AutoScroll = true;
			this.basepanel.Location = new System.Drawing.Point(8, 54);
			this.basepanel.Name = "basepanel";
			this.basepanel.Size = new System.Drawing.Size(362, 318);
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
			this.label_NoEntry.Text = "To add a Symbol, press the [Add] button in this area.";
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
			this.buttonClose.TabIndex = 23;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = false;
			// 
			// labelSymbol
			// 
			this.labelSymbol.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelSymbol.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSymbol.Location = new System.Drawing.Point(190, 32);
			this.labelSymbol.Name = "labelSymbol";
			this.labelSymbol.Size = new System.Drawing.Size(74, 20);
			this.labelSymbol.TabIndex = 25;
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
			this.labelValue.TabIndex = 24;
			this.labelValue.Text = "Value :";
			this.labelValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ValueAliasEditDialog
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
			this.Name = "ValueAliasEditDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Define Symbols";
			this.Controls.SetChildIndex(this.basepanel, 0);
			this.Controls.SetChildIndex(this.button_Delete, 0);
			this.Controls.SetChildIndex(this.button_Add, 0);
			this.Controls.SetChildIndex(this.button_Down, 0);
			this.Controls.SetChildIndex(this.button_Up, 0);
			this.Controls.SetChildIndex(this.label_NoEntry, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.Controls.SetChildIndex(this.labelValue, 0);
			this.Controls.SetChildIndex(this.labelSymbol, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// InitializeComponent never creates it, so Dispose checks it for null.
		/// </summary>
		private IContainer components;
		private System.Windows.Forms.Panel basepanel;
		private System.Windows.Forms.Label labelSymbol;
		private System.Windows.Forms.Label labelValue;
		private System.Windows.Forms.Label label_NoEntry;
		private System.Windows.Forms.Button buttonClose;

		/// <summary>
		/// These members forward to Form.Closing and to the base class's Add, RemoveAt and MoveTo.
		/// </summary>
		event CancelEventHandler  IValueAliasEditCoordinatorUI.Closing { add { Closing += value; } remove { Closing -= value; } }
		int  IParamEditorCollectionUI.Add(ParamProxy argProxy) { return base.Add(argProxy); }
		void IParamEditorCollectionUI.RemoveAt(int argIndex)   { base.RemoveAt(argIndex); }
		void IParamEditorCollectionUI.MoveTo(int argSrcIndex, int argDstIndex) { base.MoveTo(argSrcIndex, argDstIndex); }
	}
}
