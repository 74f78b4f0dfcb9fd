namespace Agilent.B1500.Test.Creation.ApplicationTest {
	using System.Windows.Forms;
	using System.Drawing;
	
	partial class TestProfileEditPane {
		
		private System.ComponentModel.IContainer components = null;
		
		private Agilent.B1500.Test.Creation.ApplicationTest.TestProfileEditor editor;
		
		/// <summary>
		/// クリーンアップ処理を行います
		/// </summary>
		/// <param name="disposing">
		/// マネージ リソースが破棄される場合は true。それ
		/// 以外の場合は false
		/// </param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region 'Windows Forms デザイナ生成コード'
		
		/// <summary>
		/// この Method はデザイナ サポートに必要です ― Method の内容を
		/// コードエディタで変更しないでください
		/// </summary>
		private void InitializeComponent() {
			this.editor = new Agilent.B1500.Test.Creation.ApplicationTest.TestProfileEditor();
			this.basepanel.SuspendLayout();
			this.SuspendLayout();
			//
			//label_Caption
			//
			this.label_Caption.BackColor = System.Drawing.Color.FromArgb(195, 194, 185);
			this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
			this.label_Caption.Size = new System.Drawing.Size(946, 22);
			this.label_Caption.Text = "Test Information";
			//
			//basepanel
			//
			this.basepanel.AutoScroll = true;
			this.basepanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.basepanel.Controls.Add(this.editor);
			this.basepanel.Size = new System.Drawing.Size(946, 112);
			//
			//editor
			//
			this.editor.AutoScroll = true;
			this.editor.Categories = "(Choose One)";
			this.editor.Description = "";
			this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editor.Icon = "";
			this.editor.Location = new System.Drawing.Point(0, 0);
			this.editor.Name = "editor";
			this.editor.Selected = false;
			this.editor.Size = new System.Drawing.Size(942, 108);
			this.editor.TabIndex = 0;
			this.editor.TestName = "(Untitled)";
			//
			//TestProfileEditPane
			//
			this.Font = new System.Drawing.Font("MS UI Gothic", 8.25f);
			this.Name = "TestProfileEditPane";
			this.Size = new System.Drawing.Size(946, 134);
			this.basepanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
