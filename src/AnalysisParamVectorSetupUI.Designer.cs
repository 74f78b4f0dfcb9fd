namespace Agilent.B1500.Test.Creation.ApplicationTest {
  partial class AnalysisParamVectorSetupUI {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      this.basepanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // label_Caption
      // 
      this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
      this.label_Caption.Text = "Vector Parameters";
      // 
      // AnalysisParamVectorSetupUI
      // 
      this.Name = "AnalysisParamVectorSetupUI";
      this.basepanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

  }
}
