namespace Agilent.B1500.Test.Creation.ApplicationTest {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  partial class AnalysisParamSetupForm {
    private Container components = null;

    private Button button_Close;
    AnalysisParamVectorSetupUI vectorSetupUI;
    AnalysisParamScalarSetupUI scalarSetupUI;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.vectorSetupUI = new AnalysisParamVectorSetupUI();
      this.scalarSetupUI = new AnalysisParamScalarSetupUI();
      this.button_Close = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // vectorSetupUI
      // 
      this.vectorSetupUI.Add_Enabled = true;
      this.vectorSetupUI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.vectorSetupUI.Delete_Enabled = true;
      this.vectorSetupUI.Down_Enabled = true;
      this.vectorSetupUI.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
      this.vectorSetupUI.Location = new System.Drawing.Point(0, 0);
      this.vectorSetupUI.Name = "vectorSetupUI";
      this.vectorSetupUI.Size = new System.Drawing.Size(648, 248);
      this.vectorSetupUI.TabIndex = 0;
      this.vectorSetupUI.Up_Enabled = true;
      // 
      // scalarSetupUI
      // 
      this.scalarSetupUI.Add_Enabled = true;
      this.scalarSetupUI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.scalarSetupUI.Delete_Enabled = true;
      this.scalarSetupUI.Down_Enabled = true;
      this.scalarSetupUI.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
      this.scalarSetupUI.Location = new System.Drawing.Point(0, 248);
      this.scalarSetupUI.Name = "scalarSetupUI";
      this.scalarSetupUI.Size = new System.Drawing.Size(648, 248);
      this.scalarSetupUI.TabIndex = 1;
      this.scalarSetupUI.Up_Enabled = true;
      // 
      // button_Close
      // 
      this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button_Close.Font = new System.Drawing.Font("Tahoma", 9F);
      this.button_Close.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.button_Close.Location = new System.Drawing.Point(282, 514);
      this.button_Close.Name = "button_Close";
      this.button_Close.Size = new System.Drawing.Size(86, 24);
      this.button_Close.TabIndex = 4;
      this.button_Close.Text = "Close";
      // 
      // AnalysisParamSetupForm
      // 
      this.AcceptButton = this.button_Close;
      this.CancelButton = this.button_Close;
      this.ClientSize = new System.Drawing.Size(650, 550);
      this.ControlBox = false;
      this.Controls.Add(this.button_Close);
      this.Controls.Add(this.scalarSetupUI);
      this.Controls.Add(this.vectorSetupUI);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AnalysisParamSetupForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Analysis Parameter Definition";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnalysisParamSetupForm_FormClosing);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
