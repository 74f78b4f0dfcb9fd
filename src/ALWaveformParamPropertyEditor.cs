/*
 * A property panel whose single button, labelled to assign output channels, asks for the channel
 * dialog by raising ALWaveformResourceEditInvoked, which the edit controller handles. Clicking the
 * button raises that event, and so does a Select from the edit menu while the button has focus.
 * Entering and leaving the button raise EditMenuChangeRequest with the select or the initial menu
 * state. The proxy, itemizer and messenger setters do nothing here, because the dialog carries
 * that work.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Agilent.B1500.GuiModels;
    using Agilent.B1500.GuiModels.Composition;

    public class ALWaveformParamPropertyEditor : ParamPropertyEditor, IALWaveformParamPropertyEditorUI,
                                                                  IALWaveformParamPropertyEditorUIManipulator,
                                                                  IALWaveformParamPropertyEditorUIEvent,
                                                                  IItemizing, IMessaging, IEditMenu
    {
        /// <summary>
        /// Raised for a click, or for a Select while the button has focus; the controller
        /// subscribes to it to open the dialog.
        /// </summary>
        public event EventHandler ALWaveformResourceEditInvoked;
        /// <summary>
        /// Backing field for the EditMenuChangeRequest accessors below.
        /// </summary>
        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
        public event ParamEditEventHandler Item_Clicked;
        private IContainer components = null;
        private Button buttonResourceEdit;

        protected void OnItemClicked(ParamEditEventArgs e)
        {
            if (Item_Clicked != null)
            {
                Item_Clicked(this, e);
            }
        }

        #region IALWaveformParamPropertyEditorUIManipulator メンバ
        /// <summary>
        /// Write-only and ignored.
        /// </summary>
        public ALWaveformParamPropertyProxy Proxy {
            set {
                // do nothing in charge of Editor dialog
            }
        }
        #endregion

        public UserControl Control {
            get {
                return this;
            }
        }
        #region IItemizing, IMessaging メンバ
        public void SetItemizer(IItemizer argItemizer) {
            // do nothing in charge of Editor dialog
        }

        public void SetMessenger(IMessenger argMessenger) {
            // do nothing in charge of Editor dialog
        }
        #endregion

        /// <summary>
        /// Supplies the menu state arrays sent when the button is entered and left.
        /// </summary>
        private MenuStateList stateList = new MenuStateList();

        public ALWaveformParamPropertyEditor()
        {
            InitializeComponent();
        }

        #region IALWaveformParamPropertyEditorUIEvent メンバ
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest {
            add {
                editMenuChangeRequest += value;
            }
            remove {
                editMenuChangeRequest -= value;
            }
        }
        #endregion

        protected void OnALWaveformResourceEditInvoked(EventArgs e)
        {
            if (ALWaveformResourceEditInvoked != null)
            {
                ALWaveformResourceEditInvoked(this, e);
            }
        }

        private void buttonResourceEdit_Click(object sender, EventArgs e)
        {
            OnALWaveformResourceEditInvoked(e);
        }

        /// <summary>
        /// Focus on the button asks for the select menu state; leaving it asks for the initial
        /// state.
        /// </summary>
        private void buttonResourceEdit_Enter(object sender, EventArgs e)
        {
            changeMenu(stateList.EditMenuDefinitionSelectState, this);
        }
        private void buttonResourceEdit_Leave(object sender, EventArgs e)
        {
            changeMenu(stateList.EditMenuDefinitionInitState, this);
        }

        /// <summary>
        /// Passes the state array, with this editor as the menu target; with no subscribers nothing
        /// happens.
        /// </summary>
        private void changeMenu(Int32[] list, IEditMenu menu)
        {
            if (editMenuChangeRequest != null)
            {
                editMenuChangeRequest(list, menu);
            }
        }
        #region IEditMenu メンバ

        /// <summary>
        /// Of the IEditMenu members, only Select does anything here.
        /// </summary>
        public void Cut()
        {
            // none
        }

        public void Copy()
        {
            // none
        }

        public void Paste()
        {
            // none
        }

        public void Rename()
        {
            // none
        }

        public void Delete()
        {
            // none
        }

        public void DeleteAll()
        {
            // none
        }

        /// <summary>
        /// Acts only while the button has focus, so a menu Select reaches the same event as a
        /// click.
        /// </summary>
        void IEditMenu.Select()
        {
            if (buttonResourceEdit.Focused)
            {
                OnALWaveformResourceEditInvoked(new EventArgs());
            }
        }

        public void SelectAll()
        {
            // none
        }

        public void UnSelectAll()
        {
            // none
        }

        public void Extended()
        {
            // none
        }

        public void RemarkFlag()
        {
            // none
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose, while the base cleanup
            // always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// This is a generated code.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.buttonResourceEdit = new System.Windows.Forms.Button();
            this.basepanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // basepanel
            // 
            this.basepanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.basepanel.BackColor = System.Drawing.Color.FromArgb(248, 247, 242);
            this.basepanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.basepanel.Controls.Add(this.buttonResourceEdit);
            this.basepanel.Size = new System.Drawing.Size(252, 192);
            this.basepanel.Controls.SetChildIndex(this.buttonResourceEdit, 0);
            // 
            // buttonResourceEdit
            // 
            this.buttonResourceEdit.BackColor = System.Drawing.SystemColors.Control;
            this.buttonResourceEdit.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonResourceEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonResourceEdit.Location = new System.Drawing.Point(40, 84);
            this.buttonResourceEdit.Name = "buttonResourceEdit";
            this.buttonResourceEdit.Size = new System.Drawing.Size(172, 24);
            this.buttonResourceEdit.TabIndex = 1;
            this.buttonResourceEdit.TabStop = false;
            this.buttonResourceEdit.Text = "Assign Output Channels...";
            this.buttonResourceEdit.UseVisualStyleBackColor = false;
            this.buttonResourceEdit.Click += new System.EventHandler(this.buttonResourceEdit_Click);
            this.buttonResourceEdit.Enter += new EventHandler(buttonResourceEdit_Enter);
            this.buttonResourceEdit.Leave += new EventHandler(buttonResourceEdit_Leave);
            // 
            // ALWaveformParamPropertyEditor
            // 
            this.Name = "ALWaveformParamPropertyEditor";
            this.Size = new System.Drawing.Size(253, 192);
            this.basepanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
