/*
 * Modal dialog that edits the minimum and maximum of two vector dimensions through four numeric
 * fields. SetProxy binds each field to the matching bound proxy of a VectorParamPropertyProxy, and
 * SetItemizer and SetMessenger pass one shared object to all four fields. Whenever one field's
 * value changes, its handler calls AssertValueChange on the partner field's proxy (Max to Min and
 * Min to Max, per dimension), so each bound is rechecked when the other moves. The single Close
 * button both accepts and cancels the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class VectorDimensionEditDialog : AutoForm {

    private System.ComponentModel.Container components = null;
    private Button buttonClose;
    private Label label_Dim1Max;
    private Label label_Dim1Min;
    private Label label_Dim2Max;
    private Label label_Dim2Min;
    private TextBoxNumericField textBox_Dim1Max;
    private TextBoxNumericField textBox_Dim1Min;
    private TextBoxNumericField textBox_Dim2Max;
    private TextBoxNumericField textBox_Dim2Min;

    public VectorDimensionEditDialog() {
      // ***** REQUIRED by Windows.Forms Designer *****
      InitializeComponent();
      // Set event handlers
      this.textBox_Dim1Max.Coordinator.ValueChanged += new EventHandler(this.textBoxDim1Max_ValueChanged);
      // The fields exist only after InitializeComponent, so the handlers are attached after it.
      this.textBox_Dim1Min.Coordinator.ValueChanged += new EventHandler(this.textBoxDim1Min_ValueChanged);
      this.textBox_Dim2Max.Coordinator.ValueChanged += new EventHandler(this.textBoxDim2Max_ValueChanged);
      this.textBox_Dim2Min.Coordinator.ValueChanged += new EventHandler(this.textBoxDim2Min_ValueChanged);
    }

    public void SetProxy(VectorParamPropertyProxy proxy) {
      // A null proxy unbinds all four fields at once.
      this.textBox_Dim1Max.Coordinator.Proxy = (proxy != null ? proxy.Dim1MaxProxy : null);
      this.textBox_Dim1Min.Coordinator.Proxy = (proxy != null ? proxy.Dim1MinProxy : null);
      this.textBox_Dim2Max.Coordinator.Proxy = (proxy != null ? proxy.Dim2MaxProxy : null);
      this.textBox_Dim2Min.Coordinator.Proxy = (proxy != null ? proxy.Dim2MinProxy : null);
    }

    public void SetItemizer(IItemizer itemizer) {
      this.textBox_Dim1Max.Coordinator.Itemizer = itemizer;
      this.textBox_Dim1Min.Coordinator.Itemizer = itemizer;
      this.textBox_Dim2Max.Coordinator.Itemizer = itemizer;
      this.textBox_Dim2Min.Coordinator.Itemizer = itemizer;
    }

    public void SetMessenger(IMessenger messenger) {
      this.textBox_Dim1Max.Coordinator.Messenger = messenger;
      this.textBox_Dim1Min.Coordinator.Messenger = messenger;
      this.textBox_Dim2Max.Coordinator.Messenger = messenger;
      this.textBox_Dim2Min.Coordinator.Messenger = messenger;
    } 

    /// <summary>
    /// A new Dim1 Max value prompts the Dim1 Min proxy to assert a value change; the other three
    /// handlers pair their fields the same way.
    /// </summary>
    private void textBoxDim1Max_ValueChanged(object sender, EventArgs args) {
      ((INumericProxyManip)this.textBox_Dim1Min.Coordinator.Proxy).AssertValueChange();
    }

    private void textBoxDim1Min_ValueChanged(object sender, EventArgs args) {
      ((INumericProxyManip)this.textBox_Dim1Max.Coordinator.Proxy).AssertValueChange();
    }

    private void textBoxDim2Max_ValueChanged(object sender, EventArgs args) {
      ((INumericProxyManip)this.textBox_Dim2Min.Coordinator.Proxy).AssertValueChange();
    }

    private void textBoxDim2Min_ValueChanged(object sender, EventArgs args) {
      ((INumericProxyManip)this.textBox_Dim2Max.Coordinator.Proxy).AssertValueChange();
    }

    /// <summary>
    /// This button is also AcceptButton and CancelButton, so Enter and Esc close the dialog as
    /// well.
    /// </summary>
    private void buttonClose_Click(object sender, System.EventArgs args) {
      this.Close();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // The container is released only on an explicit dispose, not during finalization.
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.buttonClose = new System.Windows.Forms.Button();
      this.textBox_Dim1Max = new Agilent.B1500.GuiModels.TextBoxNumericField();
      this.textBox_Dim1Min = new Agilent.B1500.GuiModels.TextBoxNumericField();
      this.label_Dim1Max = new System.Windows.Forms.Label();
      this.label_Dim1Min = new System.Windows.Forms.Label();
      this.textBox_Dim2Max = new Agilent.B1500.GuiModels.TextBoxNumericField();
      this.textBox_Dim2Min = new Agilent.B1500.GuiModels.TextBoxNumericField();
      this.label_Dim2Max = new System.Windows.Forms.Label();
      this.label_Dim2Min = new System.Windows.Forms.Label();
      this.SuspendLayout();
      //
      // buttonClose
      //
      this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.Font = new System.Drawing.Font("Tahoma", 9F);
      this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonClose.Location = new System.Drawing.Point(75, 121);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(86, 24);
      this.buttonClose.TabIndex = 5;
      this.buttonClose.Text = "Close";
      this.buttonClose.UseVisualStyleBackColor = false;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      //
      // textBox_Dim1Max
      //
      this.textBox_Dim1Max.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.textBox_Dim1Max.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Dim1Max.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Dim1Max.Location = new System.Drawing.Point(103, 36);
      this.textBox_Dim1Max.Name = "textBox_Dim1Max";
      this.textBox_Dim1Max.PasswordChar = '\0';
      this.textBox_Dim1Max.ReadOnly = false;
      this.textBox_Dim1Max.Size = new System.Drawing.Size(120, 24);
      this.textBox_Dim1Max.TabIndex = 2;
      this.textBox_Dim1Max.ToggledNumericKeyPadButton = false;
      //
      // textBox_Dim1Min
      //
      this.textBox_Dim1Min.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.textBox_Dim1Min.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Dim1Min.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Dim1Min.Location = new System.Drawing.Point(103, 9);
      this.textBox_Dim1Min.Name = "textBox_Dim1Min";
      this.textBox_Dim1Min.PasswordChar = '\0';
      this.textBox_Dim1Min.ReadOnly = false;
      this.textBox_Dim1Min.Size = new System.Drawing.Size(120, 24);
      this.textBox_Dim1Min.TabIndex = 1;
      this.textBox_Dim1Min.ToggledNumericKeyPadButton = false;
      //
      // label_Dim1Max
      //
      this.label_Dim1Max.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.label_Dim1Max.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Dim1Max.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.label_Dim1Max.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Dim1Max.Location = new System.Drawing.Point(12, 36);
      this.label_Dim1Max.Name = "label_Dim1Max";
      this.label_Dim1Max.Size = new System.Drawing.Size(88, 24);
      this.label_Dim1Max.TabIndex = 31;
      this.label_Dim1Max.Text = "Dim1 Max :";
      this.label_Dim1Max.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // label_Dim1Min
      //
      this.label_Dim1Min.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.label_Dim1Min.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Dim1Min.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.label_Dim1Min.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Dim1Min.Location = new System.Drawing.Point(12, 9);
      this.label_Dim1Min.Name = "label_Dim1Min";
      this.label_Dim1Min.Size = new System.Drawing.Size(88, 24);
      this.label_Dim1Min.TabIndex = 30;
      this.label_Dim1Min.Text = "Dim1 Min :";
      this.label_Dim1Min.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // textBox_Dim2Max
      //
      this.textBox_Dim2Max.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.textBox_Dim2Max.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Dim2Max.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Dim2Max.Location = new System.Drawing.Point(103, 90);
      this.textBox_Dim2Max.Name = "textBox_Dim2Max";
      this.textBox_Dim2Max.PasswordChar = '\0';
      this.textBox_Dim2Max.ReadOnly = false;
      this.textBox_Dim2Max.Size = new System.Drawing.Size(120, 24);
      this.textBox_Dim2Max.TabIndex = 4;
      this.textBox_Dim2Max.ToggledNumericKeyPadButton = false;
      //
      // textBox_Dim2Min
      //
      this.textBox_Dim2Min.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.textBox_Dim2Min.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Dim2Min.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Dim2Min.Location = new System.Drawing.Point(103, 63);
      this.textBox_Dim2Min.Name = "textBox_Dim2Min";
      this.textBox_Dim2Min.PasswordChar = '\0';
      this.textBox_Dim2Min.ReadOnly = false;
      this.textBox_Dim2Min.Size = new System.Drawing.Size(120, 24);
      this.textBox_Dim2Min.TabIndex = 3;
      this.textBox_Dim2Min.ToggledNumericKeyPadButton = false;
      //
      // label_Dim2Max
      //
      this.label_Dim2Max.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.label_Dim2Max.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Dim2Max.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.label_Dim2Max.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Dim2Max.Location = new System.Drawing.Point(12, 90);
      this.label_Dim2Max.Name = "label_Dim2Max";
      this.label_Dim2Max.Size = new System.Drawing.Size(88, 24);
      this.label_Dim2Max.TabIndex = 35;
      this.label_Dim2Max.Text = "Dim2 Max :";
      this.label_Dim2Max.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // label_Dim2Min
      //
      this.label_Dim2Min.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.label_Dim2Min.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Dim2Min.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.label_Dim2Min.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Dim2Min.Location = new System.Drawing.Point(12, 63);
      this.label_Dim2Min.Name = "label_Dim2Min";
      this.label_Dim2Min.Size = new System.Drawing.Size(88, 24);
      this.label_Dim2Min.TabIndex = 34;
      this.label_Dim2Min.Text = "Dim2 Min :";
      this.label_Dim2Min.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // VectorDimensionEditDialog
      //
      this.AcceptButton = this.buttonClose;
      this.CancelButton = this.buttonClose;
      this.ClientSize = new System.Drawing.Size(237, 154);
      this.ControlBox = false;
      this.Controls.Add(this.textBox_Dim2Max);
      this.Controls.Add(this.textBox_Dim2Min);
      this.Controls.Add(this.label_Dim2Max);
      this.Controls.Add(this.label_Dim2Min);
      this.Controls.Add(this.textBox_Dim1Max);
      this.Controls.Add(this.textBox_Dim1Min);
      this.Controls.Add(this.label_Dim1Max);
      this.Controls.Add(this.label_Dim1Min);
      this.Controls.Add(this.buttonClose);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "VectorDimensionEditDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Define Dimensions";
      this.ResumeLayout(false);
    }
    #endregion

  }

}
