/*
 * WinForms pane that lists DUT parameter editors under column headers, with Add, Delete, Up, Down,
 * Copy and Paste buttons. The Copy and Paste buttons raise the CopyItem and PasteItem events; a
 * no-op handler subscribed in the constructor means these events never have an empty invocation
 * list. When a button gains or loses focus, and when the editor list asks for a menu change, the
 * pane raises EditMenuChangeRequest with a state list from MenuStateList. A "no entry" hint is
 * shown only while the list is empty. The IEditMenu Select command triggers whichever button has
 * focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels.BasicModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels.Linking;
using Agilent.B1500.Scripting.Program.ServiceInterface;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    public class DUTParamCollectionEditPane : TitledParamCollectionEditPane, IDUTParamCollectionEditPane, IApplicationTestParamsEditCoordinatorUI, IParamsEditCoordinatorUI, IEditMenu
    {
        /// <summary>
        /// Always has Fallback subscribed, so button_Copy_Click can invoke it without a null check.
        /// </summary>
        private event EventHandler onCopyItem;

        private event EventHandler onPasteItem;

        #region IOperatableTest メンバ

        /// <summary>
        /// Exposes the designer-created editor list to the controller.
        /// </summary>
        public IApplicationTestParamEditorCollectionUI Editors
        {
            get { return editors; }
        }

        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;

        /// <summary>
        /// Subscriptions are stored in the private delegate, which changeMenu raises only when it
        /// is non-null.
        /// </summary>
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            add { editMenuChangeRequest += value; }
            remove { editMenuChangeRequest -= value; }
        }


        #endregion

        /// <summary>
        /// This property and the next two throw NotSupportedException when read.
        /// </summary>
        public IResourceParamPropertyEditorUI ResPropertyUI
        {
            get {  throw new NotSupportedException(); }
        }

        public IStringParamPropertyEditorUI StrPropertyUI
        {
            get { throw new NotSupportedException(); }
        }

        public IParamPropertyEditorUI DefaultPropertyUI
        {
            get { throw new NotSupportedException(); }
        }

        #region IParamPropertyEditorUI メンバ

        /// <summary>
        /// The getter always returns an empty string and the setter ignores its value.
        /// </summary>
        public string Background
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Write-only; the setter discards the assigned value.
        /// </summary>
        public ApplicationTestParamSetProxy Proxy
        {
            set { }
        }

        #endregion

        /// <summary>
        /// Supplies the menu state arrays passed to changeMenu for each focus state.
        /// </summary>
        private MenuStateList stateList = new MenuStateList();

        public DUTParamCollectionEditPane()
        {
            InitializeComponent();
            // These handlers are attached after InitializeComponent, so editors already exists
            // when they are hooked up.
            this.editors.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.editors_EditorAdded);
            this.editors.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.editors_EditorRemoved);
            this.editors.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(editors_EditMenuChangeRequest);

            // Subscribing Fallback keeps onCopyItem and onPasteItem non-null for every direct
            // invocation below.
            this.onCopyItem += new System.EventHandler(Fallback);
            this.onPasteItem += new System.EventHandler(Fallback);
        }

        /// <summary>
        /// The controller writes this and Paste_Enabled from its enable rules; the getter reads the
        /// button's current state.
        /// </summary>
        public bool Copy_Enabled
        {
            get { return button_Copy.Enabled; }
            set { button_Copy.Enabled = value; }
        }

        public bool Paste_Enabled
        {
            get { return button_Paste.Enabled; }
            set { button_Paste.Enabled = value; }
        }
        public event EventHandler CopyItem
        {
            add { onCopyItem += value; }
            remove { onCopyItem -= value; }
        }

        public event EventHandler PasteItem
        {
            add { onPasteItem += value; }
            remove { onPasteItem -= value; }
        }

        /// <summary>
        /// Header labels line up with the editor fields. For example, with editors at Left 4 from
        /// the designer, label_Name.Left becomes 4 + NameTextBoxLeft.
        /// </summary>
        private void AdjustLocationOfLabels()
        {
            int left = editors.Left;
            label_Name.Left = left + editors.FieldLocations.NameTextBoxLeft;
            label_Default.Left = left + editors.FieldLocations.NumDefaultLeft;
            label_Description.Left = left + editors.FieldLocations.DescriptionLeft;
        }

        private void changeMenu(Int32[] list, IEditMenu menu)
        {
            if (editMenuChangeRequest != null)
                editMenuChangeRequest(list, menu);
        }

        /// <summary>
        /// Shared by all six buttons. While Paste is enabled it requests the paste-select menu
        /// state; otherwise it requests the select state.
        /// </summary>
        private void button_Enter(object sender, EventArgs e)
        {
            if (button_Paste.Enabled)
            {
                this.changeMenu(stateList.EditMenuDefinitionPasteSelectState, this);
                return;
            }
            this.changeMenu(stateList.EditMenuDefinitionSelectState, this);
        }

        private void button_Paste_Enter(object sender, EventArgs e)
        {
            this.changeMenu(stateList.EditMenuDefinitionSelectState, this);
        }

        /// <summary>
        /// Leaving any button returns the menu to its initial state.
        /// </summary>
        private void button_Leave(object sender, EventArgs e)
        {
            this.changeMenu(stateList.EditMenuDefinitionInitState, this);
        }

        private void editors_EditMenuChangeRequest(Int32[] list, IEditMenu menu)
        {
            this.changeMenu(list, menu);
        }

        /// <summary>
        /// After copying, the menu switches to the paste-select state without checking whether
        /// anything was copied.
        /// </summary>
        private void button_Copy_Click(object sender, EventArgs e)
        {
            onCopyItem(this,EventArgs.Empty);
            this.changeMenu(stateList.EditMenuDefinitionPasteSelectState, this);
        }

        private void button_Paste_Click(object sender, EventArgs e)
        {
            onPasteItem(this,EventArgs.Empty);
        }

        private void Items_Item_Clicked(object sender, ParamEditEventArgs e)
        {
            this.OnItemClicked(e);
        }

        /// <summary>
        /// Only the first DUTParamEditor added removes the hint label and realigns the headers;
        /// other control types are ignored.
        /// </summary>
        private void editors_EditorAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is DUTParamEditor)
            {
                if (editors.Count == 1)
                {
                    this.basepanel.Controls.Remove(this.label_NoEntry);
                    AdjustLocationOfLabels();
                }
            }
        }

        /// <summary>
        /// When the last editor is removed, the hint is added back at child index 0 so it is drawn
        /// in front.
        /// </summary>
        private void editors_EditorRemoved(object sender, ControlEventArgs e)
        {
            if (editors.Count == 0)
            {
                this.basepanel.Controls.Add(this.label_NoEntry);
                this.basepanel.Controls.SetChildIndex(this.label_NoEntry, 0);
            }
        }

        private void editors_Resize(object sender, EventArgs e)
        {
            AdjustLocationOfLabels();
        }

        /// <summary>
        /// Shared by both events so that raising them with no other subscribers does nothing.
        /// </summary>
        private static void Fallback(object sender, EventArgs e)
        {
            return;
        }

        #region IEditMenu メンバ
        public void DeleteAll()
        {
        }

        public void Copy()
        {
        }

        public void Cut()
        {
        }

        /// <summary>
        /// The menu's Paste raises the same event as the Paste button, without checking
        /// button_Paste.Enabled.
        /// </summary>
        public void Paste()
        {
            onPasteItem(this, EventArgs.Empty);
        }

        public void Rename()
        {
        }

        public void Delete()
        {
        }

        public void SelectAll()
        {
        }

        /// <summary>
        /// Acts on whichever button has focus. Copy and Paste go through their click handlers, so
        /// the menu state changes the same way a mouse click would.
        /// </summary>
        void IEditMenu.Select()
        {
            if (this.button_Add.Focused == true)
            {
                this.OnAddItem();
            }

            if (this.button_Delete.Focused == true)
            {
                // Sent with empty arguments; the controller's delete handler uses the editors'
                // selected indices instead.
                ParamEditEventArgs args = new ParamEditEventArgs();
                this.OnDeleteItem(args);
            }

            if (this.button_Up.Focused == true)
            {
                ParamEditSortEventArgs args = new ParamEditSortEventArgs();
                args.Direction = ParamEditorDirection.Up;
                this.OnSortItem(args);
            }

            if (this.button_Down.Focused == true)
            {
                ParamEditSortEventArgs args = new ParamEditSortEventArgs();
                args.Direction = ParamEditorDirection.Down;
                this.OnSortItem(args);
            }

            if (this.button_Copy.Focused == true)
            {
                this.button_Copy_Click(this, EventArgs.Empty);
            }

            if (this.button_Paste.Focused == true)
            {
                this.button_Paste_Click(this, EventArgs.Empty);
            }
        }

        public void UnSelectAll()
        {
        }

        public void Extended()
        {
        }

        public void RemarkFlag()
        {
        }

        #endregion

        #region Generated Code
        /// <summary>
        /// Disposed in Dispose only when disposing is true and the container is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // コントロールの設定
            this.label_Description = new System.Windows.Forms.Label();
            this.label_Default = new System.Windows.Forms.Label();
            this.label_Name = new System.Windows.Forms.Label();
            this.label_NoEntry = new System.Windows.Forms.Label();
            this.button_Paste = new System.Windows.Forms.Button();
            this.button_Copy = new System.Windows.Forms.Button();
            this.editors = new Agilent.B1500.Test.Creation.ApplicationTest.DUTParamEditorCollection();
            this.basepanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Caption
            // 
            this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(194)), ((System.Byte)(185)));
            this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_Caption.Size = new System.Drawing.Size(700, 22);
            this.label_Caption.Text = "Device Parameters Definition";
            // 
            // button_Add
            // 
            this.button_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Add.Enter += new System.EventHandler(this.button_Enter);
            this.button_Add.Leave += new System.EventHandler(this.button_Leave);
            this.button_Add.Location = new System.Drawing.Point(410, 3);
            // 
            // button_Delete
            // 
            this.button_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Delete.Enter += new System.EventHandler(this.button_Enter);
            this.button_Delete.Leave += new System.EventHandler(this.button_Leave);
            this.button_Delete.Location = new System.Drawing.Point(482, 3);
            // 
            // button_Up
            // 
            this.button_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Up.Enter += new System.EventHandler(this.button_Enter);
            this.button_Up.Leave += new System.EventHandler(this.button_Leave);
            this.button_Up.Location = new System.Drawing.Point(554, 3);
            // 
            // button_Down
            // 
            this.button_Down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Down.Enter += new System.EventHandler(this.button_Enter);
            this.button_Down.Leave += new System.EventHandler(this.button_Leave);
            this.button_Down.Location = new System.Drawing.Point(626, 3);
            // 
            // basepanel
            // 
            this.basepanel.AutoScroll = true;
            this.basepanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(239)), ((System.Byte)(236)));
            this.basepanel.Controls.Add(this.button_Copy);
            this.basepanel.Controls.Add(this.button_Paste);
            this.basepanel.Controls.Add(this.label_NoEntry);
            this.basepanel.Controls.Add(this.editors);
            this.basepanel.Controls.Add(this.label_Description);
            this.basepanel.Controls.Add(this.label_Default);
            this.basepanel.Controls.Add(this.label_Name);
            this.basepanel.Controls.SetChildIndex(this.button_Add, 0);
            this.basepanel.Controls.SetChildIndex(this.button_Delete, 0);
            this.basepanel.Controls.SetChildIndex(this.button_Up, 0);
            this.basepanel.Controls.SetChildIndex(this.button_Down, 0);
            this.basepanel.Controls.SetChildIndex(this.label_Name, 0);
            this.basepanel.Controls.SetChildIndex(this.label_Default, 0);
            this.basepanel.Controls.SetChildIndex(this.label_Description, 0);
            this.basepanel.Controls.SetChildIndex(this.editors, 0);
            this.basepanel.Controls.SetChildIndex(this.label_NoEntry, 0);
            this.basepanel.Controls.SetChildIndex(this.button_Paste, 0);
            this.basepanel.Controls.SetChildIndex(this.button_Copy, 0);
            this.basepanel.Size = new System.Drawing.Size(700, 203);
            // 
            // label_Description
            // 
            this.label_Description.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_Description.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_Description.Location = new System.Drawing.Point(275, 41);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(106, 16);
            this.label_Description.TabIndex = 6;
            this.label_Description.Text = "Description :";
            this.label_Description.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label_Default
            // 
            this.label_Default.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_Default.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_Default.Location = new System.Drawing.Point(155, 41);
            this.label_Default.Name = "label_Default";
            this.label_Default.Size = new System.Drawing.Size(74, 16);
            this.label_Default.TabIndex = 5;
            this.label_Default.Text = "Default :";
            this.label_Default.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label_Name
            // 
            this.label_Name.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_Name.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_Name.Location = new System.Drawing.Point(27, 41);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(64, 16);
            this.label_Name.TabIndex = 4;
            this.label_Name.Text = "Name :";
            this.label_Name.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label_NoEntry
            // 
            this.label_NoEntry.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.label_NoEntry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_NoEntry.Location = new System.Drawing.Point(156, 120);
            this.label_NoEntry.Name = "label_NoEntry";
            this.label_NoEntry.Size = new System.Drawing.Size(384, 24);
            this.label_NoEntry.TabIndex = 8;
            this.label_NoEntry.Text = "To add a device parameter, press the [Add] button in this area.";
            // 
            // button_Paste
            // 
            this.button_Paste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Paste.BackColor = System.Drawing.SystemColors.Control;
            this.button_Paste.Font = new System.Drawing.Font("Tahoma", 9F);
            this.button_Paste.Location = new System.Drawing.Point(626, 30);
            this.button_Paste.Name = "button_Paste";
            this.button_Paste.Size = new System.Drawing.Size(66, 24);
            this.button_Paste.TabIndex = 6;
            this.button_Paste.Text = "Paste";
            this.button_Paste.UseVisualStyleBackColor = false;
            this.button_Paste.Click += new System.EventHandler(this.button_Paste_Click);
            this.button_Paste.Enter += new System.EventHandler(this.button_Enter);
            this.button_Paste.Leave += new System.EventHandler(this.button_Leave);
            // 
            // button_Copy
            // 
            this.button_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Copy.BackColor = System.Drawing.SystemColors.Control;
            this.button_Copy.Font = new System.Drawing.Font("Tahoma", 9F);
            this.button_Copy.Location = new System.Drawing.Point(554, 30);
            this.button_Copy.Name = "button_Copy";
            this.button_Copy.Size = new System.Drawing.Size(66, 24);
            this.button_Copy.TabIndex = 5;
            this.button_Copy.Text = "Copy";
            this.button_Copy.UseVisualStyleBackColor = false;
            this.button_Copy.Click += new System.EventHandler(this.button_Copy_Click);
            this.button_Copy.Enter += new System.EventHandler(this.button_Enter);
            this.button_Copy.Leave += new System.EventHandler(this.button_Leave);
            // 
            // editors
            // 
            this.editors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.editors.AutoScroll = true;
            this.editors.Location = new System.Drawing.Point(4, 60);
            this.editors.Name = "editors";
            this.editors.Size = new System.Drawing.Size(689, 131);
            this.editors.TabIndex = 7;
            this.editors.Resize += new System.EventHandler(this.editors_Resize);
            // 
            // Name : DUTParamCollectionEditPane
            // Desc : Dut Parameter BasePane
            //
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "DUTParamCollectionEditPane";
            this.Size = new System.Drawing.Size(700, 225);
            this.basepanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent; the Add, Delete, Up and Down buttons, basepanel and
        /// label_Caption are not declared in this class.
        /// </summary>
        private Label label_Default;
        private Label label_Name;
        private Label label_Description;
        private Label label_NoEntry;
        private DUTParamEditorCollection editors;
        private Button button_Copy;
        private Button button_Paste;
    }
}
