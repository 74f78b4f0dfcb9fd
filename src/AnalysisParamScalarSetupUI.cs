/*
 * Scalar parameter pane: the shared base layout, with its own caption text and colour.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest {
  using System.Windows.Forms;

  public partial class AnalysisParamScalarSetupUI : AnalysisParamSetupBaseUI {
    public AnalysisParamScalarSetupUI() : base() {
      this.InitializeComponent();
    }
  }
}
