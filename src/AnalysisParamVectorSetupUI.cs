/*
 * Vector parameter pane: reuses the base layout and editor list, then sets its own caption text
 * and colour.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest {
  using System.Windows.Forms;

  public partial class AnalysisParamVectorSetupUI : AnalysisParamSetupBaseUI {
    /// <summary>
    /// AnalysisParamVectorSetupUIクラスのインスタンスを作成します。
    /// </summary>
    public AnalysisParamVectorSetupUI() : base() {
      this.InitializeComponent();
    }
  }
}
