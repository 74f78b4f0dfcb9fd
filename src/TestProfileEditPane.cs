/*
 * Gives the test-information pane its editor: InitializeComponent builds a TestProfileEditor
 * docked to fill the scrolling base panel, and Editor exposes that control as an
 * ITestProfileEditorUI.
 */
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
	/// <summary>
	/// TestProfileEditPane の概要の説明です。
	/// </summary>
	public partial class TestProfileEditPane : TitledParamEditPane, ITestProfileEditCoordinatorUI {
		public ITestProfileEditorUI Editor {
			get {
				return editor;
			}
		}

		public TestProfileEditPane() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
	}
}
