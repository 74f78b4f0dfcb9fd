/*
 * Hosts the resource-type rows in an auto-scrolling panel and keeps them stacked top to bottom
 * without gaps as rows are added, removed or moved. A click on a row goes to
 * newEditor_Item_Clicked, which makes that row the only selected one and re-raises the click for
 * the controller. The Delete button raises DeleteItem without naming a row, so the listener must
 * read SelectedIndices. Each row is a ResourceTypeValueEditor whose combo box is bound to its
 * proxy's ValueProxy. That proxy is a cached DescriptorProxy that reads and writes the row's
 * qualifier and offers the qualifier list as choices. The dialog's itemizer and messenger are
 * pushed into every row, both those present and those added later.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.DataModels;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// リソース型パラメタ編集のUIです。
	/// </summary>
	public class ResourceTypesEditDialog : ParamCollectionEditDialog, IParamEditorCollectionUI, IEnumerable, IItemizing, IMessaging
	{
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public ResourceTypesEditDialog()
		{
			// Creates basepanel and buttonClose, which must exist before the handlers below can be
			// attached.
			this.InitializeComponent();

			this.basepanel.ControlAdded += new ControlEventHandler(basepanel_ControlAdded);
			this.basepanel.ControlRemoved += new ControlEventHandler(basepanel_ControlRemoved);
			this.buttonClose.Click += new EventHandler(buttonClose_Click);

			this.itemizer  = new ItemizerBase();
			this.messenger = new MessageDialog();
			// Starts the event with an empty handler, so basepanel_ControlAdded can invoke it even
			// when nobody has subscribed.
			this.onEditorAdded = new ParamEditEventHandler(Fallback);
		}

		/// <summary>
		/// エディタが追加されたことを示すイベントです。
		/// </summary>
		public event ParamEditEventHandler EditorAdded
		{
			// Subscribers are combined onto the Fallback delegate, which therefore always stays in
			// the chain.
			add	   { this.onEditorAdded += value; }
			remove { this.onEditorAdded -= value; }
		}

		/// <summary>
		/// エディタを取得するインデクサです。
		/// </summary>
		public ResourceTypeValueEditor this[int index]
		{
			get
			{
				// Returns null when the control at the index is not a ResourceTypeValueEditor.
				return this.GetEditor(index) as ResourceTypeValueEditor;
			}
		}

		/// <summary>
		/// エディタを取得するインデクサです。
		/// </summary>
		IParamEditorUI IParamEditorCollectionUI.this[int index]
		{
			get
			{
				return this.GetEditor(index);
			}
		}

		/// <summary>
		/// 編集コンポーネントのコレクションを取得します。
		/// </summary>
		Control.ControlCollection IParamEditorCollectionUI.Controls
		{
			get
			{
				// The editors are the panel's child controls, so every index in this class is a
				// position in the panel.
				return this.GetEditorCollection();
			}
		}

		/// <summary>
		/// 項目を追加します。
		/// </summary>
		public override int AddImpl(ParamProxy param)
		{
			// Only ResourceTypeValueProxy items are accepted, because each row is built to edit
			// one.
			if (param == null)
			{
				throw new ArgumentNullException();
			}

			if (!(param is ResourceTypeValueProxy))
			{
				throw new ArgumentException();
			}

			ResourceTypeValueEditor editor = new ResourceTypeValueEditor();

			// The row gets the dialog's current itemizer and messenger before it is shown.
			editor.SetItemizer(this.itemizer);
			editor.SetMessenger(this.messenger);
			editor.Proxy = param as ResourceTypeValueProxy;
			editor.Item_Clicked += new ParamEditEventHandler(newEditor_Item_Clicked);

			// Adding the row to the panel raises basepanel_ControlAdded, which positions it below
			// the last row and raises EditorAdded.
			this.GetEditorCollection().Add(editor);

			return editor.Index;
		}

		/// <summary>
		/// 項目を削除します。
		/// </summary>
		public void Remove(IParamEditorUI target)
		{
			if (target == null)
			{
				throw new ArgumentNullException();
			}

			if (!(target is ResourceTypeValueEditor))
			{
				throw new ArgumentException();
			}

			// The index comes from the editor panel; for an editor that is not in it, it is -1,
			// which RemoveAtImpl rejects.
			base.RemoveAt(this.GetEditorCollection().IndexOf(target.Control));
		}

		/// <summary>
		/// 項目を削除します。
		/// </summary>
		public override void RemoveAtImpl(int argIndex)
		{
			// Only negative indices are rejected here; the collection indexer rejects indices that
			// are too large.
			if (argIndex < 0)
			{
				throw new ArgumentOutOfRangeException();
			}

			// The row is captured before removal; removing it raises basepanel_ControlRemoved,
			// which closes the gap it leaves.
			Control removed = this.GetEditorCollection()[argIndex];
			this.GetEditorCollection().RemoveAt(argIndex);
			removed.Dispose();	// a row taken out of the panel is no longer disposed with the dialog
		}

		/// <summary>
		/// 項目の順序を入れ替えます。
		/// </summary>
		public override void MoveToImpl(int argSrcIndex, int argDstIndex)
		{
			// Out-of-range indices are ignored rather than reported.
			if (argSrcIndex < 0 || argSrcIndex >= this.GetEditorCollection().Count
				|| argDstIndex < 0 || argDstIndex >= this.GetEditorCollection().Count)
			{
				return;
			}

			// After SetChildIndex, the moved row sits at argDstIndex and the rows in between shift
			// by one.
			this.GetEditorCollection().SetChildIndex(this.GetEditorCollection()[argSrcIndex], argDstIndex);

			Control moved = this.GetEditorCollection()[argDstIndex];

			// Rows are restacked from the current scroll offset. For example, when scrolled down
			// 64 px, AutoScrollPosition.Y is -64, so rows 32 px high land at -64, -32, 0 and so
			// on.
			this.GetEditorCollection()[0].Top = this.basepanel.AutoScrollPosition.Y;

			for (int i=1; i<this.GetEditorCollection().Count; i++)
			{
				this.GetEditorCollection()[i].Top = this.GetEditorCollection()[i-1].Top + this.GetEditorCollection()[i-1].Height;
			}

			{
				// The top is relative to the panel's visible area, so after restacking it already
				// includes the scroll offset.
				int top = moved.Location.Y;

				// The panel scrolls only when the moved row lies partly outside the visible area,
				// either above it (top < 0) or reaching past its bottom.
				if (top < 0 || top + moved.Height >= this.basepanel.Bounds.Height)
				{
					Point p = this.basepanel.AutoScrollPosition;

					p.Y = top - p.Y;	// AutoScrollPosition reads negative and is set as a positive offset
	
					this.basepanel.AutoScrollPosition = p;
				}
			}

			// Tab order is reset to match the new visual order.
			for (int i=0; i<this.GetEditorCollection().Count; i++)
			{
				if (this.GetEditorCollection()[i] is ResourceTypeValueEditor)
				{
					IParamEditorUI control = this.GetEditorCollection()[i] as IParamEditorUI;

					if (control != null)
						control.Control.TabIndex = i;
				}
			}

			moved.Focus();
		}

		/// <summary>
		/// 項目の数を取得します。
		/// </summary>
		public int Count
		{
			get
			{
				return this.GetEditorCollection().Count;
			}
		}

		/// <summary>
		/// インデクスを取得します。
		/// </summary>
		public int IndexOf(IParamEditorUI target)
		{
			return this.GetEditorCollection().IndexOf(target.Control);
		}

		/// <summary>
		/// 指定された項目が含まれるか否かを取得します。
		/// </summary>
		public bool Contains(IParamEditorUI target)
		{
			return this.GetEditorCollection().Contains(target.Control);
		}

		/// <summary>
		/// 選択されたインデクスを取得します。
		/// </summary>
		public int[] SelectedIndices
		{
			get
			{
				// Indices are returned in panel order. The click handler leaves at most one row
				// selected, but the property reports every row whose radio button is checked.
				ArrayList indices = new ArrayList();

				for (int i=0; i<this.GetEditorCollection().Count; i++)
				{
					if (this.GetEditor(i).Selected)
					{
						indices.Add(i);
					}
				}

				return (int[])indices.ToArray(typeof(int));
			}
		}

		/// <summary>
		/// 列挙子を取得します。
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.GetEditorCollection().GetEnumerator();
		}

		/// <summary>
		/// Itemizerを設定します。
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			// The itemizer is stored for rows added later and pushed into the rows that already
			// exist.
			this.itemizer = itemizer;

			for (int i=0; i<this.GetEditorCollection().Count; i++)
			{
				ResourceTypeValueEditor editor = this.GetEditor(i) as ResourceTypeValueEditor;

				if (editor != null)
				{
					editor.SetItemizer(this.itemizer);
				}
			}
		}

		/// <summary>
		/// Messengeを設定します。
		/// </summary>
		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;

			for (int i=0; i<this.GetEditorCollection().Count; i++)
			{
				ResourceTypeValueEditor editor = this.GetEditor(i) as ResourceTypeValueEditor;

				if (editor != null)
				{
					editor.SetMessenger(this.messenger);
				}
			}
		}

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		// InternalImplementation
		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region internal implementation

		/// <summary>
		/// 編集コンポーネントのコレクションを取得します。
		/// </summary>
		private Control.ControlCollection GetEditorCollection()
		{
			// Only the rows live in this panel; the buttons belong to the form itself.
			return this.basepanel.Controls;
		}

		/// <summary>
		/// 指定されたインデクスのエディタへアクセスするメソッドです。
		/// </summary>
		private IParamEditorUI GetEditor(int index)
		{
			// Returns null for a control that is not a parameter editor.
			return this.GetEditorCollection()[index] as IParamEditorUI;
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// 新規の編集コンポーネントがクリックされたときに、選択状態を他者と同期するイベントハンドラです。
		/// </summary>
		private void newEditor_Item_Clicked(object sender, ParamEditEventArgs target)
		{
			// Only the clicked row is selected and every other row is cleared, because each row's
			// radio button sits in its own container and does not clear its siblings.
			for (int i=0; i<this.GetEditorCollection().Count; i++)
			{
				GetEditor(i).Selected = (i == this.GetEditorCollection().IndexOf(target.Target.Control));
			}

			this.OnItemClicked(target);
		}

		/// <summary>
		/// 削除ボタンのイベントハンドラです。
		/// </summary>
		protected override void button_Delete_Click(object sender, System.EventArgs args)
		{
			// The event carries no target row; the controller works out the row from
			// SelectedIndices.
			this.OnDeleteItem(new ParamEditEventArgs());
		}

		/// <summary>
		/// 編集コンポーネントが追加されたときのイベントハンドラです。
		/// </summary>
		private void basepanel_ControlAdded(object sender, ControlEventArgs args)
		{
			if (!(args.Control is ResourceTypeValueEditor))
			{
				throw new ArgumentException("Invalid type of the component to be added.");
			}

			// The count already includes the new row, which is last, so n-2 is the row above it.
			// For example, the third row gets n = 3 and is placed at row 1's Top + Height, such as
			// 32 + 32 = 64.
			int n = this.GetEditorCollection().Count;

			if (n == 1)
			{
				args.Control.Location = new Point(0,0);
			}	
			else
			{
				args.Control.Location = new Point(0, this.GetEditorCollection()[n-2].Top + this.GetEditorCollection()[n-2].Height);
			}

			// Subscribers receive the new row as the event target.
			this.onEditorAdded(this, new ParamEditEventArgs(args.Control as IParamEditorUI));
		}

		/// <summary>
		/// 編集コンポーネントが削除されたときのイベントハンドラです。
		/// </summary>
		private void basepanel_ControlRemoved(object sender, ControlEventArgs args)
		{
			// An empty panel has nothing to restack.
			if (this.GetEditorCollection().Count == 0)
			{
				return;
			}

			// Restacks from the scroll offset so the rows below the removed one move up to fill
			// its space.
			this.GetEditorCollection()[0].Top = this.basepanel.AutoScrollPosition.Y;

			for (int i=1; i<this.GetEditorCollection().Count; i++)
			{
				this.GetEditorCollection()[i].Top = this.GetEditorCollection()[i-1].Top + this.GetEditorCollection()[i-1].Height;
			}
		}

		/// <summary>
		/// ボタンが押されたときのイベントハンドラです。
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs args)
		{
			this.Close();
		}

		/// <summary>
		/// フォールバックメソッドです。
		/// </summary>
		private static void Fallback(object sender, ParamEditEventArgs target)
		{
		
		}
		#endregion
		//--------------------------------------------------------------------

		private ParamEditEventHandler onEditorAdded;

		/// <summary>
		/// 破壊
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container, when present, is disposed with the form.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// このメソッド内のコードは、デザイナで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonClose = new System.Windows.Forms.Button();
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
			this.button_Up.Visible = false;
			// 
			// button_Down
			// 
			this.button_Down.BackColor = System.Drawing.SystemColors.Control;
			this.button_Down.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Down.Location = new System.Drawing.Point(284, 6);
			this.button_Down.Size = new System.Drawing.Size(86, 24);
			this.button_Down.TabIndex = 4;
			this.button_Down.UseVisualStyleBackColor = false;
			this.button_Down.Visible = false;
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClose.Location = new System.Drawing.Point(145, 254);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(86, 24);
			this.buttonClose.TabIndex = 25;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// basepanel
			// 
			this.basepanel.AutoScroll = true;
			this.basepanel.Location = new System.Drawing.Point(8, 41);
			this.basepanel.Name = "basepanel";
			this.basepanel.Size = new System.Drawing.Size(362, 200);
			this.basepanel.TabIndex = 5;
			// 
			// ResourceTypesEditDialog
			// 
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(378, 283);
			this.ControlBox = false;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.basepanel);
			this.Name = "ResourceTypesEditDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Define Resource Types";
			this.Controls.SetChildIndex(this.basepanel, 0);
			this.Controls.SetChildIndex(this.button_Delete, 0);
			this.Controls.SetChildIndex(this.button_Add, 0);
			this.Controls.SetChildIndex(this.button_Down, 0);
			this.Controls.SetChildIndex(this.button_Up, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The explicit interface members forward to the base dialog's Add, RemoveAt and MoveTo.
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
			base.MoveTo(argSrcIndex,argDstIndex);
		}

		/// <summary>
		/// Until SetItemizer is called, this holds the ItemizerBase created in the constructor.
		/// </summary>
		private IItemizer itemizer;
		private IMessenger messenger;

		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This container for data entry controls
		/// </summary>
		private System.Windows.Forms.Panel basepanel;
	}


	/// <summary>
	/// 測定リソース値を格納するエディタークラスです。
	/// </summary>
	public class ResourceTypeValueEditor : ParamEditor, IItemizing, IMessaging
	{
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public ResourceTypeValueEditor()
		{
			// The proxy stays null until the Proxy setter binds one.
			this.InitializeComponent();

			this.proxy = null;

			// A click on the radio button, focus entering the combo box, or a click on the row's
			// background all raise Item_Clicked, so focusing the combo box also selects its row.
			this.radioButton_Selected.Click += new EventHandler(radioButton_Selected_Click);
			this.comboBox_resource.Enter += new EventHandler(editor_Click);
			this.Click += new EventHandler(editor_Click);
		}

		/// <summary>
		/// 選択されているか否か設定します。
		/// </summary>
		public override bool Selected
		{
			get
			{
				// Selection is just the radio button's checked state.
				return this.radioButton_Selected.Checked;
			}
			set
			{
				this.radioButton_Selected.Checked = value;
			}
		    }

	    /// <summary>
	    /// プロキシとエディタを関連付けます。
	    /// </summary>
	    public ResourceTypeValueProxy Proxy
	    {
		    get
		    {
			    return this.proxy;
		    }
		    set
		    {
			    // Requires a non-null value, because the setter reads ValueProxy to bind the combo
			    // box's coordinator.
			    this.proxy = value;
			    this.comboBox_resource.Coordinator.Proxy = this.proxy.ValueProxy;
		    }
	    }

	    /// <summary>
	    /// Itemizerを設定します。
	    /// </summary>
	    public void SetItemizer(IItemizer itemizer)
	    {
		    // Not stored in the row; the itemizer goes straight to the combo box's coordinator.
		    this.comboBox_resource.Coordinator.Itemizer = itemizer;
	    }

	    /// <summary>
	    /// Messengeを設定します。
	    /// </summary>
	    public void SetMessenger(IMessenger messenger)
	    {
		    this.comboBox_resource.Coordinator.Messenger = messenger;
	    }

	    /// <summary>
	    /// RadioButton.Clickイベントのハンドラです。
	    /// </summary>
	    private void radioButton_Selected_Click(object sender, EventArgs e)
	    {
		    // Reports this row as the event target so the dialog can work out its index.
		    this.OnItemClicked(new ParamEditEventArgs(this));
	    }

	    /// <summary>
	    /// 親編集コンポーネントに送るイベントです。
	    /// </summary>
	    private void editor_Click(object sender, EventArgs e)
	    {
		    this.OnItemClicked(new ParamEditEventArgs(this));
	    }

	    //--------------------------------------------------

	    /// <summary>
	    /// 破壊
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
		    // Also disposes the designer components container when present.
		    if (disposing)
		    {
			    if (components != null)
			    {
				    components.Dispose();
			    }
		    }
		    base.Dispose(disposing);
	    }

	    #region Windows Form Designer generated code
	    /// <summary>
	    /// このメソッド内のコードは、Windows Form デザイナで変更しないでください。
	    /// </summary>
	    private void InitializeComponent()
	    {
            this.comboBox_resource = new Agilent.B1500.GuiModels.ComboBoxDescriptorField();
            this.radioButton_Selected = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // comboBox_resource
            // 
            this.comboBox_resource.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBox_resource.Font = new System.Drawing.Font("Tahoma", 9F);
            this.comboBox_resource.Items = new object[0];
            this.comboBox_resource.Location = new System.Drawing.Point(32, 5);
            this.comboBox_resource.Name = "comboBox_resource";
            this.comboBox_resource.SelectedIndex = -1;
            this.comboBox_resource.SelectionOnly = true;
            this.comboBox_resource.Size = new System.Drawing.Size(120, 22);
            this.comboBox_resource.TabIndex = 2;
            // 
            // radioButton_Selected
            // 
            this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton_Selected.Location = new System.Drawing.Point(10, 5);
            this.radioButton_Selected.Name = "radioButton_Selected";
            this.radioButton_Selected.Size = new System.Drawing.Size(16, 22);
            this.radioButton_Selected.TabIndex = 1;
            this.radioButton_Selected.TabStop = true;
            // 
            // ResourceTypeValueEditor
            // 
            this.Controls.Add(this.radioButton_Selected);
            this.Controls.Add(this.comboBox_resource);
            this.Name = "ResourceTypeValueEditor";
            this.Size = new System.Drawing.Size(160, 32);
            this.ResumeLayout(false);
	    }
        private ComboBoxDescriptorField comboBox_resource;
        private System.Windows.Forms.RadioButton radioButton_Selected;
	    #endregion

	    /// <summary>
	    /// 要素
	    /// </summary>
	    private System.ComponentModel.IContainer components;
	    /// <summary>
	    /// Set only through the Proxy property.
	    /// </summary>
	    private ResourceTypeValueProxy proxy;
	}

	/// <summary>
	/// リソース値を格納するプロキシクラスです。
	/// </summary>
	public class ResourceTypeValueProxy : ParamProxy
	{
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="qualifier">要素リソースの値</param>
		/// <param name="qualifiers">要素リソースのリスト</param>
		public ResourceTypeValueProxy(IResourceQualifier qualifier, IResourceQualifierSet qualifiers)
		{
			// Both the current value and the list of choices are required.
			if (qualifier == null || qualifiers == null)
			{
				throw new ArgumentNullException();
			}

			this.qualifier  = qualifier;
			this.qualifiers = qualifiers;
		}

		/// <summary>
		/// 要素リソースの値を取得、設定します。
		/// </summary>
		public IResourceQualifier Qualifier
		{
			get
			{
				return this.qualifier;
			}

			set
			{
				this.qualifier = value;
			}
		}

		/// <summary>
		/// 値のプロキシを取得します。
		/// </summary>
		public IDescriptorProxy ValueProxy
		{
			get
			{
				// Built once and cached, so every binding shares the same delegates over this
				// proxy's fields.
				if (this.valueProxy != null)
				{
					return this.valueProxy;
				}

				// The delegates read and write qualifier and enumerate qualifiers; the two middle
				// arguments are passed as null.
				return this.valueProxy = new DescriptorProxy(
					new DescriptorProxy.SetValueMethod(this.SetResourceValue),
					new DescriptorProxy.GetValueMethod(this.GetResourceValue),
					null, null,
					new DescriptorProxy.EnumeratingMethod(this.EnumerateResources));
			}
		}

		private void SetResourceValue(Agilent.B1500.DataModels.IDescriptor value)
		{
			// A value that is not an IResourceQualifier makes this cast throw
			// InvalidCastException.
			this.qualifier = (IResourceQualifier)value;
		}

		private Agilent.B1500.DataModels.IDescriptor GetResourceValue()
		{
			return this.qualifier;
		}

		private IDescriptorSet EnumerateResources()
		{ 
			// The choices are the whole list passed to the constructor, not filtered by other
			// rows.
			return this.qualifiers;
		}

		private IResourceQualifier qualifier;
		private IResourceQualifierSet qualifiers;
		private IDescriptorProxy valueProxy;
	}
}
