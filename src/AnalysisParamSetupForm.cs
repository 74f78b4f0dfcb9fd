namespace Agilent.B1500.Test.Creation.ApplicationTest {
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  using Agilent.B1500.GuiModels;

  public partial class AnalysisParamSetupForm : AutoForm {
    public CancelEventArgs CompletingResult;


    public event CancelEventHandler Completing;


    public AnalysisParamSetupForm() {
      this.InitializeComponent();
      // A no-op handler means raising Completing never meets a null delegate.
      this.Completing = new CancelEventHandler ( Fallback );
      this.CompletingResult = new CancelEventArgs ( false );
    }

    /// <summary>
    /// Cancel is reset before each notice. A subscriber sets it to keep the dialog open, and
    /// FormClosing reads it back.
    /// </summary>
    private void button_Close_Click(object sender, System.EventArgs e) {
      this.CompletingResult.Cancel = false;
      this.Completing ( this, this.CompletingResult ); // 終了処理の通知
    }
    public IAnalysisParamSetupBaseUI VectorSetupUI {
      get { return this.vectorSetupUI; }
    }

    public IAnalysisParamSetupBaseUI ScalarSetupUI {
      get { return this.scalarSetupUI; }
    }

    private static void Fallback(object sender, CancelEventArgs args) {
    }
    /// <summary>
    /// The Close button has DialogResult Cancel, so a click starts closing; this applies the
    /// verdict stored during Completing.
    /// </summary>
    private void AnalysisParamSetupForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
      e.Cancel = this.CompletingResult.Cancel;
    }
  }
}
