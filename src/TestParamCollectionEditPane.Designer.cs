using System.Windows.Forms;
using Agilent.B1500;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public class TestParamCollectionEditPane: TitledParamCollectionEditPane, ITestParamCollectionEditPane, IApplicationTestParamsEditCoordinatorUI, IParamsEditCoordinatorUI, IEditMenu
	{
		private Agilent.B1500.GuiModels.Applications.FileOp.EventHandler onBitmapLoadRequested;

		private event System.EventHandler onDesignStartRequested;

		private event System.EventHandler onCopyItem;

		private event System.EventHandler onPasteItem;

		public TestParamCollectionEditPane()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.onDesignStartRequested += Fallback;
			this.onCopyItem = Fallback;
			this.onPasteItem = Fallback;
			this.editors.ControlAdded += editors_EditorAdded;
			this.editors.ControlRemoved += editors_EditorRemoved;
			this.editors.EditMenuChangeRequest += editors_EditMenuChangeRequest;
            this.textBox_Background.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
		}

		public event Agilent.B1500.GuiModels.Applications.FileOp.EventHandler BitmapLoadRequested
		{
			add
			{
				this.onBitmapLoadRequested += value;
			}
			remove
			{
				this.onBitmapLoadRequested -= value;
			}
		}

		public IApplicationTestParamEditorCollectionUI Editors
		{
			get
			{
				return this.editors;
			}
		}

		public string Background
		{
			get
			{
				return this.textBox_Background.Text;
			}
			set
			{
				this.textBox_Background.Text = value ?? string.Empty;
			}
		}

		public ApplicationTestParamSetProxy Proxy
		{
			set
			{
			}
		}

		public event System.EventHandler DesignStartRequested
		{
			add
			{
				this.onDesignStartRequested += value;
			}
			remove
			{
				this.onDesignStartRequested -= value;
			}
		}

		public event System.EventHandler CopyItem
		{
			add
			{
				this.onCopyItem += value;
			}
			remove
			{
				this.onCopyItem -= value;
			}
		}

		public event System.EventHandler PasteItem
		{
			add
			{
				this.onPasteItem += value;
			}
			remove
			{
				this.onPasteItem -= value;
			}
		}

		public bool Copy_Enabled
		{
			get
			{
				return this.button_Copy.Enabled;
			}
			set
			{
				this.button_Copy.Enabled = value;
			}
		}

		public bool Paste_Enabled
		{
			get
			{
				return this.button_Paste.Enabled;
			}
			set
			{
				this.button_Paste.Enabled = value;
			}
		}

        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;

        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            add
            {
                this.editMenuChangeRequest += value;
            }

            remove
            {
                this.editMenuChangeRequest -= value;
            }
        }

        private MenuStateList stateList = new MenuStateList();

		private void AdjustLocationOfLabels()
		{
			var left = this.editors.Left;
			this.label_Name.Left = left + this.editors.FieldLocations.NameTextBoxLeft;
			this.label_Type.Left = left + this.editors.FieldLocations.TypeLeft;
			this.label_Default.Left = left + this.editors.FieldLocations.TypeRight;
            this.label_Description.Left = left + this.editors.FieldLocations.DescriptionLeft;
            // for Align
            this.label_Align.Left = left + this.editors.FieldLocations.XTextBoxLeft - (this.label_Align.Width);
            this.label_X.Left = left + this.editors.FieldLocations.XTextBoxLeft;
			this.label_Y.Left = left + this.editors.FieldLocations.YTextBoxLeft;
			this.label_Width.Left = left + this.editors.FieldLocations.WidthTextBoxLeft;
			this.label_Ext.Left = left + this.editors.FieldLocations.ExtCheckBoxLeft;
		}

		private void Items_Item_Clicked(object sender, ParamEditEventArgs e)
		{
			this.OnItemClicked(e);
		}

		private void editors_EditorAdded(object sender, ControlEventArgs e)
		{
			if (e.Control is TestParamEditor && this.editors.Count == 1)
			{
				this.basepanel.Controls.Remove(this.label_NoEntry);
				this.AdjustLocationOfLabels();
			}
		}

		private void editors_EditorRemoved(object sender, ControlEventArgs e)
		{
			if (this.editors.Count == 0)
			{
				this.basepanel.Controls.Add(this.label_NoEntry);
				this.basepanel.Controls.SetChildIndex(this.label_NoEntry, 0);
			}
		}

		private void button_BGBrowse_Click(object sender, System.EventArgs e)
		{
			string pathname = this.textBox_Background.Text;
			if (pathname != string.Empty)
			{
				this.openFileDialog_Background.FileName = System.IO.Path.GetFileName(pathname);
				this.openFileDialog_Background.InitialDirectory = System.IO.Path.GetDirectoryName(pathname);
			}
			else
			{
				this.openFileDialog_Background.FileName = string.Empty;
				this.openFileDialog_Background.InitialDirectory = GetDefaultBgPathName();
			}
			if (this.openFileDialog_Background.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.onBitmapLoadRequested(this, new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(this.openFileDialog_Background.FileName));
			}
		}

		private void button_BGClear_Click(object sender, System.EventArgs e)
		{
			this.onBitmapLoadRequested(this, new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(string.Empty));
		}

		private void editors_Resize(object sender, System.EventArgs e)
		{
			this.AdjustLocationOfLabels();
		}

		private void buttonDesign_Click(object sender, System.EventArgs e)
		{
			this.onDesignStartRequested(this, System.EventArgs.Empty);
		}

		private void button_Copy_Click(object sender, System.EventArgs args)
		{
			this.onCopyItem(this, System.EventArgs.Empty);
			changeMenu(this.stateList.EditMenuDefinitionPasteSelectState, this);
		}

		private void button_Paste_Click(object sender, System.EventArgs args)
		{
			this.onPasteItem(this, System.EventArgs.Empty);
		}

		private static void Fallback(object sender, System.EventArgs args)
		{
		}

		public void AddPluginValueFieldProviders(IObjectGuiMediatorProvider[] argPluginValueFieldProviders)
		{
			this.editors.AddPluginValueFieldProviders(argPluginValueFieldProviders);
		}

        private static string GetDefaultBgPathName()
        {
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName((System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly()).Location),
                System.IO.Path.Combine("..", "Graphics", "Backgrounds")));
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.contextMenuCopy.Enabled = this.textBox_Background.SelectionLength >= 1;
            this.menuCut.Enabled = (this.textBox_Background.SelectionLength >= 1 && !this.textBox_Background.ReadOnly);
            this.contextMenuPaste.Enabled = !this.textBox_Background.ReadOnly;
            this.menuClear.Enabled = (this.textBox_Background.TextLength > 0 && !this.textBox_Background.ReadOnly);
            this.menuSelectAll.Enabled = this.textBox_Background.TextLength > 0 && !(this.textBox_Background.TextLength == this.textBox_Background.SelectionLength);
        }

        private void menuCopy_Click(object sender, System.EventArgs e)
        {
            this.textBox_Background.Copy();
        }

        private void menuCut_Click(object sender, System.EventArgs e)
        {
            this.textBox_Background.Cut();
        }

        private void menuPaste_Click(object sender, System.EventArgs e)
        {
            this.textBox_Background.Paste();
        }

        private void menuClear_Click(object sender, System.EventArgs e)
        {
            this.textBox_Background.Clear();
        }

        private void menuSelectAll_Click(object sender, System.EventArgs e)
        {
            this.textBox_Background.SelectAll();
        }

        #region IEditMenu メンバ

        private void changeMenu(int[] list, IEditMenu menu)
        {
            if (this.editMenuChangeRequest != null)
            {
                this.editMenuChangeRequest(list, menu);
            }
        }

        private void button_Enter(object sender, System.EventArgs e)
        {
            if (this.button_Paste.Enabled)
            {
                changeMenu(this.stateList.EditMenuDefinitionPasteSelectState, this);
            }
            else
            {
                changeMenu(this.stateList.EditMenuDefinitionSelectState, this);
            }
        }

        private void button_Leave(object sender, System.EventArgs e)
        {
            changeMenu(this.stateList.EditMenuDefinitionInitState, this);
        }

        private void button_Paste_Enter(object sender, System.EventArgs e)
        {
            changeMenu(this.stateList.EditMenuDefinitionSelectState, this);
        }

        private void textBox_Background_Enter(object sender, System.EventArgs e)
        {
            changeMenu(this.stateList.EditMenuDefinitionReadOnlyBoxState, this);
        }

        private void textBox_Background_Leave(object sender, System.EventArgs e)
        {
            changeMenu(this.stateList.EditMenuDefinitionInitState, this);
        }

        private void editors_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            changeMenu(list, menu);
        }

        public void Cut()
        {
            // No Procedure
        }

        public void Copy()
        {
            this.textBox_Background.Copy();
        }

        public void Paste()
        {
            this.onPasteItem(this, System.EventArgs.Empty);
        }

        public void Rename()
        {
            // No Procedure
        }

        public void Delete()
        {
            // No Procedure
        }

        public void DeleteAll()
        {
            // No Procedure
        }

        void IEditMenu.Select()
        {
            if (this.button_BGBrowse.Focused)
            {
                string pathname = this.textBox_Background.Text;
                if (pathname != string.Empty)
                {
                    this.openFileDialog_Background.FileName = System.IO.Path.GetFileName(pathname);
                    this.openFileDialog_Background.InitialDirectory = System.IO.Path.GetDirectoryName(pathname);
                }
                else
                {
                    this.openFileDialog_Background.FileName = string.Empty;
                    this.openFileDialog_Background.InitialDirectory = GetDefaultBgPathName();
                }
                if (this.openFileDialog_Background.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.onBitmapLoadRequested(this, new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(this.openFileDialog_Background.FileName));
                }
            }
            if (this.button_BGClear.Focused)
            {
                this.onBitmapLoadRequested(this, new Agilent.B1500.GuiModels.Applications.FileOp.EventArgs(string.Empty));
            }
            if (this.buttonDesign.Focused)
            {
                this.onDesignStartRequested(this, System.EventArgs.Empty);
            }
            if (this.button_Add.Focused)
            {
                this.OnAddItem();
            }
            if (this.button_Delete.Focused)
            {
                this.OnDeleteItem(new ParamEditEventArgs());
            }
            if (this.button_Up.Focused)
            {
                var args = new ParamEditSortEventArgs();
                args.Direction = ParamEditorDirection.Up;
                this.OnSortItem(args);
            }
            if (this.button_Down.Focused)
            {
                var args = new ParamEditSortEventArgs();
                args.Direction = ParamEditorDirection.Down;
                this.OnSortItem(args);
            }
            if (this.button_Copy.Focused)
            {
                this.onCopyItem(this, System.EventArgs.Empty);
                changeMenu(this.stateList.EditMenuDefinitionPasteSelectState, this);
            }
            if (this.button_Paste.Focused)
            {
                this.onPasteItem(this, System.EventArgs.Empty);
            }
        }

        public void SelectAll()
        {
            this.textBox_Background.SelectAll();
        }

        public void UnSelectAll()
        {
            // No Procedure
        }

        public void Extended()
        {
            // DO NOTHING
        }

        public void RemarkFlag()
        {
            // DO NOTHING
        }
        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.Label label_Type;
		private System.Windows.Forms.Label label_Default;
		private System.Windows.Forms.Label label_Description;
		private System.Windows.Forms.Label label_X;
		private System.Windows.Forms.Label label_Y;
		private System.Windows.Forms.Label label_Width;
		private System.Windows.Forms.Label label_Ext;
		private System.Windows.Forms.Label label_NoEntry;
		private System.Windows.Forms.Label label_Background;
		private System.Windows.Forms.Button button_BGClear;
		private System.Windows.Forms.Button button_BGBrowse;
		private System.Windows.Forms.TextBox textBox_Background;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Background;
		private TestParamEditorCollection editors;
		private System.Windows.Forms.Label label_Align;
		private System.Windows.Forms.Button buttonDesign;
		private System.Windows.Forms.Button button_Copy;
		private System.Windows.Forms.Button button_Paste;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem menuCut;
		private System.Windows.Forms.ToolStripMenuItem contextMenuCopy;
		private System.Windows.Forms.ToolStripMenuItem contextMenuPaste;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem menuClear;
		private System.Windows.Forms.ToolStripMenuItem menuSelectAll;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label_Name = new System.Windows.Forms.Label();
			this.label_Type = new System.Windows.Forms.Label();
			this.label_Default = new System.Windows.Forms.Label();
			this.label_Description = new System.Windows.Forms.Label();
			this.label_X = new System.Windows.Forms.Label();
			this.label_Y = new System.Windows.Forms.Label();
			this.label_Width = new System.Windows.Forms.Label();
			this.label_Ext = new System.Windows.Forms.Label();
			this.editors = new TestParamEditorCollection();
			this.label_NoEntry = new System.Windows.Forms.Label();
			this.label_Background = new System.Windows.Forms.Label();
			this.openFileDialog_Background = new System.Windows.Forms.OpenFileDialog();
			this.label_Align = new System.Windows.Forms.Label();
			this.button_BGClear = new System.Windows.Forms.Button();
			this.button_BGBrowse = new System.Windows.Forms.Button();
			this.textBox_Background = new System.Windows.Forms.TextBox();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuClear = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonDesign = new System.Windows.Forms.Button();
			this.button_Paste = new System.Windows.Forms.Button();
			this.button_Copy = new System.Windows.Forms.Button();
			this.basepanel.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Caption
			// 
			this.label_Caption.BackColor = System.Drawing.Color.FromArgb(195, 194, 185);
			this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Caption.Size = new System.Drawing.Size(943, 22);
			this.label_Caption.Text = "Test Parameters Definition";
			// 
			// button_Add
			// 
			this.button_Add.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.button_Add.Location = new System.Drawing.Point(640, 4);
			this.button_Add.TabIndex = 3;
			this.button_Add.Enter += new System.EventHandler(this.button_Enter);
			this.button_Add.Leave += new System.EventHandler(this.button_Leave);
			// 
			// button_Delete
			// 
			this.button_Delete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.button_Delete.Location = new System.Drawing.Point(712, 4);
			this.button_Delete.TabIndex = 4;
			this.button_Delete.Enter += new System.EventHandler(this.button_Enter);
			this.button_Delete.Leave += new System.EventHandler(this.button_Leave);
			// 
			// button_Up
			// 
			this.button_Up.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.button_Up.Location = new System.Drawing.Point(784, 4);
			this.button_Up.TabIndex = 5;
			this.button_Up.Enter += new System.EventHandler(this.button_Enter);
			this.button_Up.Leave += new System.EventHandler(this.button_Leave);
			// 
			// button_Down
			// 
			this.button_Down.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.button_Down.Location = new System.Drawing.Point(856, 3);
			this.button_Down.TabIndex = 6;
			this.button_Down.Enter += new System.EventHandler(this.button_Enter);
			this.button_Down.Leave += new System.EventHandler(this.button_Leave);
			// 
			// basepanel
			// 
			this.basepanel.AutoScroll = true;
			this.basepanel.BackColor = System.Drawing.Color.FromArgb(240, 239, 236);
			this.basepanel.Controls.Add(this.button_Copy);
			this.basepanel.Controls.Add(this.button_Paste);
			this.basepanel.Controls.Add(this.buttonDesign);
			this.basepanel.Controls.Add(this.textBox_Background);
			this.basepanel.Controls.Add(this.button_BGClear);
			this.basepanel.Controls.Add(this.button_BGBrowse);
			this.basepanel.Controls.Add(this.label_Align);
			this.basepanel.Controls.Add(this.label_Background);
			this.basepanel.Controls.Add(this.label_NoEntry);
			this.basepanel.Controls.Add(this.editors);
			this.basepanel.Controls.Add(this.label_Ext);
			this.basepanel.Controls.Add(this.label_Width);
			this.basepanel.Controls.Add(this.label_Y);
			this.basepanel.Controls.Add(this.label_X);
			this.basepanel.Controls.Add(this.label_Description);
			this.basepanel.Controls.Add(this.label_Default);
			this.basepanel.Controls.Add(this.label_Type);
			this.basepanel.Controls.Add(this.label_Name);
			this.basepanel.Size = new System.Drawing.Size(943, 238);
			this.basepanel.Controls.SetChildIndex(this.button_Add, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Delete, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Up, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Down, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Name, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Type, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Default, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Description, 0);
			this.basepanel.Controls.SetChildIndex(this.label_X, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Y, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Width, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Ext, 0);
			this.basepanel.Controls.SetChildIndex(this.editors, 0);
			this.basepanel.Controls.SetChildIndex(this.label_NoEntry, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Background, 0);
			this.basepanel.Controls.SetChildIndex(this.label_Align, 0);
			this.basepanel.Controls.SetChildIndex(this.button_BGBrowse, 0);
			this.basepanel.Controls.SetChildIndex(this.button_BGClear, 0);
			this.basepanel.Controls.SetChildIndex(this.textBox_Background, 0);
			this.basepanel.Controls.SetChildIndex(this.buttonDesign, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Paste, 0);
			this.basepanel.Controls.SetChildIndex(this.button_Copy, 0);
			// 
			// label_Name
			// 
			this.label_Name.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Name.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Name.Location = new System.Drawing.Point(25, 72);
			this.label_Name.Name = "label_Name";
			this.label_Name.Size = new System.Drawing.Size(64, 20);
			this.label_Name.TabIndex = 7;
			this.label_Name.Text = "Name :";
			this.label_Name.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Type
			// 
			this.label_Type.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Type.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Type.Location = new System.Drawing.Point(128, 72);
			this.label_Type.Name = "label_Type";
			this.label_Type.Size = new System.Drawing.Size(64, 20);
			this.label_Type.TabIndex = 8;
			this.label_Type.Text = "Type :";
			this.label_Type.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Default
			// 
			this.label_Default.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Default.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Default.Location = new System.Drawing.Point(216, 72);
			this.label_Default.Name = "label_Default";
			this.label_Default.Size = new System.Drawing.Size(74, 20);
			this.label_Default.TabIndex = 9;
			this.label_Default.Text = "Default :";
			this.label_Default.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Description
			// 
			this.label_Description.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Description.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Description.Location = new System.Drawing.Point(384, 72);
			this.label_Description.Name = "label_Description";
			this.label_Description.Size = new System.Drawing.Size(106, 20);
			this.label_Description.TabIndex = 10;
			this.label_Description.Text = "Description :";
			this.label_Description.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_X
			// 
			this.label_X.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_X.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_X.Location = new System.Drawing.Point(713, 72);
			this.label_X.Name = "label_X";
			this.label_X.Size = new System.Drawing.Size(32, 20);
			this.label_X.TabIndex = 11;
			this.label_X.Text = "X :";
			this.label_X.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Y
			// 
			this.label_Y.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Y.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Y.Location = new System.Drawing.Point(774, 72);
			this.label_Y.Name = "label_Y";
			this.label_Y.Size = new System.Drawing.Size(32, 20);
			this.label_Y.TabIndex = 12;
			this.label_Y.Text = "Y :";
			this.label_Y.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Width
			// 
			this.label_Width.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Width.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Width.Location = new System.Drawing.Point(832, 72);
			this.label_Width.Name = "label_Width";
			this.label_Width.Size = new System.Drawing.Size(66, 20);
			this.label_Width.TabIndex = 13;
			this.label_Width.Text = "Width :";
			this.label_Width.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label_Ext
			// 
			this.label_Ext.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Ext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Ext.Location = new System.Drawing.Point(891, 72);
			this.label_Ext.Name = "label_Ext";
			this.label_Ext.Size = new System.Drawing.Size(45, 20);
			this.label_Ext.TabIndex = 14;
			this.label_Ext.Text = "Ext. :";
			this.label_Ext.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// editors
			// 
			this.editors.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.editors.AutoScroll = true;
			this.editors.Location = new System.Drawing.Point(4, 96);
			this.editors.Name = "editors";
			this.editors.Size = new System.Drawing.Size(932, 132);
			this.editors.TabIndex = 15;
			this.editors.Resize += new System.EventHandler(this.editors_Resize);
			// 
			// label_NoEntry
			// 
			this.label_NoEntry.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.label_NoEntry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_NoEntry.Location = new System.Drawing.Point(192, 144);
			this.label_NoEntry.Name = "label_NoEntry";
			this.label_NoEntry.Size = new System.Drawing.Size(368, 24);
			this.label_NoEntry.TabIndex = 16;
			this.label_NoEntry.Text = "To add a test parameter, press the [Add] button in this area.";
			// 
			// label_Background
			// 
			this.label_Background.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Background.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Background.Location = new System.Drawing.Point(1, 4);
			this.label_Background.Name = "label_Background";
			this.label_Background.Size = new System.Drawing.Size(106, 22);
			this.label_Background.TabIndex = 0;
			this.label_Background.Text = "Background :";
			this.label_Background.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// openFileDialog_Background
			// 
			this.openFileDialog_Background.DefaultExt = "png";
			this.openFileDialog_Background.Filter = "PNG images(*.png)|*.png|GIF images(*.gif)|*.gif|JPEG images(*.jpg,*.jpeg)|*.jpg;*.jpeg|Bitmap files(*.bmp)|*.bmp";
			this.openFileDialog_Background.RestoreDirectory = true;
			this.openFileDialog_Background.Title = "Browse images for background";
			// 
			// label_Align
			// 
			this.label_Align.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label_Align.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label_Align.Location = new System.Drawing.Point(661, 72);
			this.label_Align.Name = "label_Align";
			this.label_Align.Size = new System.Drawing.Size(52, 20);
			this.label_Align.TabIndex = 17;
			this.label_Align.Text = "Align :";
			this.label_Align.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// button_BGClear
			// 
			this.button_BGClear.BackColor = System.Drawing.SystemColors.Control;
			this.button_BGClear.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_BGClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_BGClear.Location = new System.Drawing.Point(475, 3);
			this.button_BGClear.Name = "button_BGClear";
			this.button_BGClear.Size = new System.Drawing.Size(86, 24);
			this.button_BGClear.TabIndex = 2;
			this.button_BGClear.Text = "Clear";
			this.button_BGClear.UseVisualStyleBackColor = false;
			this.button_BGClear.Click += new System.EventHandler(this.button_BGClear_Click);
			this.button_BGClear.Enter += new System.EventHandler(this.button_Enter);
			this.button_BGClear.Leave += new System.EventHandler(this.button_Leave);
			// 
			// button_BGBrowse
			// 
			this.button_BGBrowse.BackColor = System.Drawing.SystemColors.Control;
			this.button_BGBrowse.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_BGBrowse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_BGBrowse.Location = new System.Drawing.Point(383, 3);
			this.button_BGBrowse.Name = "button_BGBrowse";
			this.button_BGBrowse.Size = new System.Drawing.Size(86, 24);
			this.button_BGBrowse.TabIndex = 1;
			this.button_BGBrowse.Text = "Browse...";
			this.button_BGBrowse.UseVisualStyleBackColor = false;
			this.button_BGBrowse.Click += new System.EventHandler(this.button_BGBrowse_Click);
			this.button_BGBrowse.Enter += new System.EventHandler(this.button_Enter);
			this.button_BGBrowse.Leave += new System.EventHandler(this.button_Leave);
			// 
			// textBox_Background
			// 
			this.textBox_Background.ContextMenuStrip = this.contextMenuStrip;
			this.textBox_Background.Font = new System.Drawing.Font("Tahoma", 9F);
			this.textBox_Background.Location = new System.Drawing.Point(113, 5);
			this.textBox_Background.Name = "textBox_Background";
			this.textBox_Background.ReadOnly = true;
			this.textBox_Background.Size = new System.Drawing.Size(264, 22);
			this.textBox_Background.TabIndex = 0;
			this.textBox_Background.TabStop = false;
			this.textBox_Background.Enter += new System.EventHandler(this.textBox_Background_Enter);
			this.textBox_Background.Leave += new System.EventHandler(this.textBox_Background_Leave);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuCut,
				this.contextMenuCopy,
				this.contextMenuPaste,
				this.toolStripSeparator1,
				this.menuClear,
				this.menuSelectAll});
			this.contextMenuStrip.Name = "contextMenuStrip1";
			this.contextMenuStrip.Size = new System.Drawing.Size(153, 142);
			// 
			// menuCut
			// 
			this.menuCut.Name = "menuCut";
			this.menuCut.Size = new System.Drawing.Size(152, 22);
			this.menuCut.Text = "Cut";
			this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
			// 
			// contextMenuCopy
			// 
			this.contextMenuCopy.Name = "contextMenuCopy";
			this.contextMenuCopy.Size = new System.Drawing.Size(152, 22);
			this.contextMenuCopy.Text = "Copy";
			this.contextMenuCopy.Click += new System.EventHandler(this.menuCopy_Click);
			// 
			// contextMenuPaste
			// 
			this.contextMenuPaste.Name = "contextMenuPaste";
			this.contextMenuPaste.Size = new System.Drawing.Size(152, 22);
			this.contextMenuPaste.Text = "Paste";
			this.contextMenuPaste.Click += new System.EventHandler(this.menuPaste_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// menuClear
			// 
			this.menuClear.Name = "menuClear";
			this.menuClear.Size = new System.Drawing.Size(152, 22);
			this.menuClear.Text = "Clear";
			this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
			// 
			// menuSelectAll
			// 
			this.menuSelectAll.Name = "menuSelectAll";
			this.menuSelectAll.Size = new System.Drawing.Size(152, 22);
			this.menuSelectAll.Text = "Select All";
			this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
			// 
			// buttonDesign
			// 
			this.buttonDesign.BackColor = System.Drawing.SystemColors.Control;
			this.buttonDesign.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonDesign.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDesign.Location = new System.Drawing.Point(383, 33);
			this.buttonDesign.Name = "buttonDesign";
			this.buttonDesign.Size = new System.Drawing.Size(86, 24);
			this.buttonDesign.TabIndex = 7;
			this.buttonDesign.Text = "Layout...";
			this.buttonDesign.UseVisualStyleBackColor = false;
			this.buttonDesign.Click += new System.EventHandler(this.buttonDesign_Click);
			this.buttonDesign.Enter += new System.EventHandler(this.button_Enter);
			this.buttonDesign.Leave += new System.EventHandler(this.button_Leave);
			// 
			// button_Paste
			// 
			this.button_Paste.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.button_Paste.BackColor = System.Drawing.SystemColors.Control;
			this.button_Paste.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Paste.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_Paste.Location = new System.Drawing.Point(836, 34);
			this.button_Paste.Name = "button_Paste";
			this.button_Paste.Size = new System.Drawing.Size(86, 24);
			this.button_Paste.TabIndex = 9;
			this.button_Paste.Text = "Paste";
			this.button_Paste.UseVisualStyleBackColor = false;
			this.button_Paste.Click += new System.EventHandler(this.button_Paste_Click);
			this.button_Paste.Enter += new System.EventHandler(this.button_Enter);
			this.button_Paste.Leave += new System.EventHandler(this.button_Leave);
			// 
			// button_Copy
			// 
			this.button_Copy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.button_Copy.BackColor = System.Drawing.SystemColors.Control;
			this.button_Copy.Font = new System.Drawing.Font("Tahoma", 9F);
			this.button_Copy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_Copy.Location = new System.Drawing.Point(744, 34);
			this.button_Copy.Name = "button_Copy";
			this.button_Copy.Size = new System.Drawing.Size(86, 24);
			this.button_Copy.TabIndex = 8;
			this.button_Copy.Text = "Copy";
			this.button_Copy.UseVisualStyleBackColor = false;
			this.button_Copy.Click += new System.EventHandler(this.button_Copy_Click);
			this.button_Copy.Enter += new System.EventHandler(this.button_Enter);
			this.button_Copy.Leave += new System.EventHandler(this.button_Leave);
			// 
			// TestParamCollectionEditPane
			// 
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.Name = "TestParamCollectionEditPane";
			this.Size = new System.Drawing.Size(943, 260);
			this.Controls.SetChildIndex(this.label_Caption, 0);
			this.Controls.SetChildIndex(this.basepanel, 0);
			this.basepanel.ResumeLayout(false);
			this.basepanel.PerformLayout();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
    }
}
