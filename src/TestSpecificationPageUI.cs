/*
 * Lays out the test specification page. The profile pane is docked at the top, a panel under it
 * holds the DUT-parameter list with the property pane on its right, and the test-parameter list
 * fills the rest. The four panes are exposed as read-only properties for the controller. Edit-menu
 * change requests from the profile editor and the other three panes are relayed through changeMenu
 * and raised again as this control's own EditMenuChangeRequest.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels.Applications;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
	/// <summary>
	/// TestSpecificationPageUI の概要の説明です。
	/// </summary>
	public class TestSpecificationPageUI : System.Windows.Forms.UserControl {
		#region Windows フォーム デザイナで生成されたコード
		public TestProfileEditPane TestProfPane {
			get {
				return pane_TestProf;
			}
		}

		public DUTParamCollectionEditPane DUTParamPane {
			get {
				return pane_DUTParam;
			}
		}

		public TestParamCollectionEditPane TestParamPane {
			get {
				return pane_TestParam;
			}
		}

		public ParamPropertyEditPane ParamPropertyPane {
			get {
				return pane_ParamProperty;
			}
		}

		/// <summary>
		/// The four panes must exist before they are subscribed to, so InitializeComponent runs
		/// first. The profile pane's request comes from its inner Editor, not from the pane itself.
		/// </summary>
		public TestSpecificationPageUI() {
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// パネルの自動リサイズ機構は、コントローラのライフサイクル
			// 方針と衝突する所がある。トレードオフを考慮した結果、
			// 自動リサイズ機構を使わない方針を選ぶ。

			pane_TestProf.Editor.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(Editor_EditMenuChangeRequest);
			pane_DUTParam.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(pane_DUTParam_EditMenuChangeRequest);
			pane_ParamProperty.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(pane_ParamProperty_EditMenuChangeRequest);
			pane_TestParam.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(pane_TestParam_EditMenuChangeRequest);
		}
		#endregion

		/// <summary>
		/// Raised with the same list and menu the originating pane supplied; no pane's identity is
		/// passed on.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		private void Editor_EditMenuChangeRequest(int[] list, IEditMenu menu) {
			changeMenu(list, menu);
		}

		private void pane_DUTParam_EditMenuChangeRequest(int[] list, IEditMenu menu) {
			changeMenu(list, menu);
		}

		private void pane_ParamProperty_EditMenuChangeRequest(int[] list, IEditMenu menu) {
			changeMenu(list, menu);
		}

		private void pane_TestParam_EditMenuChangeRequest(int[] list, IEditMenu menu) {
			changeMenu(list, menu);
		}

		/// <summary>
		/// A request arriving while no handler is attached is silently dropped.
		/// </summary>
		private void changeMenu(int[] list, IEditMenu menu) {
			if(EditMenuChangeRequest != null)
				EditMenuChangeRequest(list, menu);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only the components container is disposed here; the base Dispose handles the child
			// panes held in Controls.
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region アプリケーションスペースの生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.pane_TestProf = new Agilent.B1500.Test.Creation.ApplicationTest.TestProfileEditPane();
			this.pane_TestParam = new Agilent.B1500.Test.Creation.ApplicationTest.TestParamCollectionEditPane();
			this.pane_DUTParam = new Agilent.B1500.Test.Creation.ApplicationTest.DUTParamCollectionEditPane();
			this.pane_ParamProperty = new Agilent.B1500.Test.Creation.ApplicationTest.ParamPropertyEditPane();
			this.panel_DUTAndProperty = new System.Windows.Forms.Panel();
			this.panel_DUTAndProperty.SuspendLayout();
			this.SuspendLayout();
			// 
			// pane_TestProf
			// 
			this.pane_TestProf.AutoScroll = true;
			this.pane_TestProf.AutoScrollMinSize = new System.Drawing.Size(650, 134);
			this.pane_TestProf.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pane_TestProf.Dock = System.Windows.Forms.DockStyle.Top;
			this.pane_TestProf.Font = new Font("MS UI Gothic", 8.25f);
			this.pane_TestProf.Location = new Point(0, 0);
			this.pane_TestProf.Name = "pane_TestProf";
			this.pane_TestProf.Size = new Size(943, 134);
			this.pane_TestProf.TabIndex = 0;
			// 
			// pane_TestParam
			// 
			this.pane_TestParam.Add_Enabled = true;
			this.pane_TestParam.Background = "";
			this.pane_TestParam.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pane_TestParam.Copy_Enabled = true;
			this.pane_TestParam.Delete_Enabled = true;
			this.pane_TestParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pane_TestParam.Down_Enabled = true;
			this.pane_TestParam.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.pane_TestParam.Location = new Point(0, 359);
			this.pane_TestParam.Name = "pane_TestParam";
			this.pane_TestParam.Paste_Enabled = true;
			this.pane_TestParam.Size = new Size(943, 265);
			this.pane_TestParam.TabIndex = 3;
			this.pane_TestParam.Up_Enabled = true;
			// 
			// pane_DUTParam
			// 
			this.pane_DUTParam.Add_Enabled = true;
			this.pane_DUTParam.Background = "";
			this.pane_DUTParam.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pane_DUTParam.Copy_Enabled = true;
			this.pane_DUTParam.Delete_Enabled = true;
			this.pane_DUTParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pane_DUTParam.Down_Enabled = true;
			this.pane_DUTParam.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.pane_DUTParam.Location = new Point(0, 0);
			this.pane_DUTParam.Name = "pane_DUTParam";
			this.pane_DUTParam.Paste_Enabled = true;
			this.pane_DUTParam.Size = new Size(690, 225);
			this.pane_DUTParam.TabIndex = 1;
			this.pane_DUTParam.Up_Enabled = true;
			// 
			// pane_ParamProperty
			// 
			this.pane_ParamProperty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pane_ParamProperty.Dock = System.Windows.Forms.DockStyle.Right;
			this.pane_ParamProperty.Font = new Font("MS UI Gothic", 8.25f);
			this.pane_ParamProperty.Location = new Point(690, 0);
			this.pane_ParamProperty.Name = "pane_ParamProperty";
			this.pane_ParamProperty.Size = new Size(253, 225);
			this.pane_ParamProperty.TabIndex = 2;
			// 
			// panel_DUTAndProperty
			// 
			this.panel_DUTAndProperty.Controls.Add(this.pane_DUTParam);
			this.panel_DUTAndProperty.Controls.Add(this.pane_ParamProperty);
			this.panel_DUTAndProperty.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel_DUTAndProperty.Location = new Point(0, 134);
			this.panel_DUTAndProperty.Name = "panel_DUTAndProperty";
			this.panel_DUTAndProperty.Size = new Size(943, 225);
			this.panel_DUTAndProperty.TabIndex = 1;
			// 
			// TestSpecificationPageUI
			// 
			this.Controls.Add(this.pane_TestParam);
			this.Controls.Add(this.panel_DUTAndProperty);
			this.Controls.Add(this.pane_TestProf);
			this.Name = "TestSpecificationPageUI";
			this.Size = new Size(943, 624);
			this.panel_DUTAndProperty.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Agilent.B1500.Test.Creation.ApplicationTest.TestProfileEditPane pane_TestProf;
		private Agilent.B1500.Test.Creation.ApplicationTest.DUTParamCollectionEditPane pane_DUTParam;
		private Agilent.B1500.Test.Creation.ApplicationTest.TestParamCollectionEditPane pane_TestParam;
		private Agilent.B1500.Test.Creation.ApplicationTest.ParamPropertyEditPane pane_ParamProperty;
		private System.Windows.Forms.Panel panel_DUTAndProperty;
	}
}
