/*
 * Shows one labelled combo box for choosing how data displays are allocated for each test, and
 * asks its host to switch the edit menu as focus moves. Entering the combo box requests the menu
 * state for a selected definition box. Leaving the whole control requests the initial definition
 * state. Both requests go through EditMenuChangeRequest, carrying a state array from MenuStateList
 * and the combo box as the menu target. The combo box's coordinator is exposed so that
 * DisplayDefinitionEditor can attach the proxy, itemizer and messenger that drive its contents.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
    /// <summary>
    /// Display definition settings control.
    /// </summary>
    public class DisplayDefinitionUI : System.Windows.Forms.UserControl {
        #region Event DEclarations
        EditMenuChangeRequestEventHandler editMenuChangeRequest;
        public event EditMenuChangeRequestEventHandler
            EditMenuChangeRequest {
            add {
                editMenuChangeRequest += value;
            }
            remove {
                editMenuChangeRequest -= value;
            }
        }
        #endregion
        /// <summary>
        /// Supplies the int arrays that name each menu state passed to changeMenu.
        /// </summary>
        MenuStateList stateList = new MenuStateList();


        public DisplayDefinitionUI() {
            InitializeComponent();
        }

        #region Public Methods & Properties

        /// <summary>
        /// DisplayDefinitionEditor sets this coordinator's Proxy, Itemizer and Messenger through
        /// this property.
        /// </summary>
        public IDescriptorFieldCoordinator MultipleAllocationCoord {
            get {
                return comboBox_MultipleAllocation.Coordinator;
            }
        }
        #endregion

        #region Event Handlers

        private void comboBox_MultipleAllocation_Enter(object sender, EventArgs e) {
            changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, comboBox_MultipleAllocation);
        }

        /// <summary>
        /// Wired to this UserControl's Leave event, so it fires when focus leaves the whole
        /// control, not just the combo box. The combo box is still passed as the menu target.
        /// </summary>
        private void DisplayDefinitionUI_Leave(object sender, EventArgs e) {
            changeMenu(stateList.EditMenuDefinitionInitState, comboBox_MultipleAllocation);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// With no subscribers the request is dropped; otherwise each handler receives the state
        /// array and the menu.
        /// </summary>
        private void changeMenu(int[] list, IEditMenu menu) {
            if (editMenuChangeRequest != null) {
                editMenuChangeRequest(list, menu);
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// The components container is disposed only when disposing is true, while base.Dispose
        /// always runs so the child controls are handled by the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label_DisplayAllocation;
        /// <summary>
        /// This field is both the IEditMenu sent with menu requests and the owner of the
        /// coordinator returned by MultipleAllocationCoord.
        /// </summary>
        private Agilent.B1500.GuiModels.ComboBoxDescriptorField comboBox_MultipleAllocation;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.label_DisplayAllocation = new System.Windows.Forms.Label();
            this.comboBox_MultipleAllocation = new Agilent.B1500.GuiModels.ComboBoxDescriptorField();
            this.SuspendLayout();
            // 
            // label_DisplayAllocation
            // 
            this.label_DisplayAllocation.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_DisplayAllocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_DisplayAllocation.Location = new System.Drawing.Point(3, 0);
            this.label_DisplayAllocation.Name = "label_DisplayAllocation";
            this.label_DisplayAllocation.Size = new System.Drawing.Size(259, 24);
            this.label_DisplayAllocation.TabIndex = 3;
            this.label_DisplayAllocation.Text = "Allocate Data Display for each test :";
            this.label_DisplayAllocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_MultipleAllocation
            // 
            this.comboBox_MultipleAllocation.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBox_MultipleAllocation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_MultipleAllocation.Items = new object[0];
            this.comboBox_MultipleAllocation.Location = new System.Drawing.Point(268, 0);
            this.comboBox_MultipleAllocation.Name = "comboBox_MultipleAllocation";
            this.comboBox_MultipleAllocation.SelectedIndex = -1;
            this.comboBox_MultipleAllocation.SelectionLength = 0;
            this.comboBox_MultipleAllocation.SelectionOnly = false;
            this.comboBox_MultipleAllocation.SelectionStart = 0;
            this.comboBox_MultipleAllocation.Size = new System.Drawing.Size(180, 22);
            this.comboBox_MultipleAllocation.TabIndex = 2;
            this.comboBox_MultipleAllocation.Enter += new System.EventHandler(this.comboBox_MultipleAllocation_Enter);
            // 
            // DisplayDefinitionUI
            // 
            this.Controls.Add(this.comboBox_MultipleAllocation);
            this.Controls.Add(this.label_DisplayAllocation);
            this.Name = "DisplayDefinitionUI";
            this.Size = new System.Drawing.Size(450, 24);
            this.Leave += new System.EventHandler(this.DisplayDefinitionUI_Leave);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
