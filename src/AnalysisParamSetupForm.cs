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

    public IAnalysisParamSetupBaseUI VectorSetupUI {
      get { return this.vectorSetupUI; }
    }

    public IAnalysisParamSetupBaseUI ScalarSetupUI {
      get { return this.scalarSetupUI; }
    }

    private static void Fallback(object sender, CancelEventArgs args) {
    }
    /// <summary>
    /// The Close button has DialogResult Cancel, so a click starts closing. Completing is raised
    /// here, not in the button's Click, which Mono raises after FormClosing. Cancel is reset
    /// before each notice; a subscriber sets it to keep the dialog open.
    /// </summary>
    private void AnalysisParamSetupForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
      this.CompletingResult.Cancel = false;
      this.Completing ( this, this.CompletingResult ); // 終了処理の通知
      e.Cancel = this.CompletingResult.Cancel;
    }
  }
}
