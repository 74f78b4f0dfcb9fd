namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    public partial class StringParamPropertyEditor
    {
        /// <summary>
        /// デザイナで使用するコンテナ
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースを解放する。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonTypicalEdit = new System.Windows.Forms.Button();
            this.basepanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // basepanel
            // 
            this.basepanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.basepanel.BackColor = System.Drawing.Color.FromArgb(248, 247, 242);
            this.basepanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.basepanel.Controls.Add(this.buttonTypicalEdit);
            this.basepanel.Size = new System.Drawing.Size(252, 192);
            this.basepanel.Controls.SetChildIndex(this.buttonTypicalEdit, 0);
            // 
            // buttonTypicalEdit
            // 
            this.buttonTypicalEdit.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTypicalEdit.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.buttonTypicalEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonTypicalEdit.Location = new System.Drawing.Point(62, 84);
            this.buttonTypicalEdit.Name = "buttonTypicalEdit";
            this.buttonTypicalEdit.Size = new System.Drawing.Size(129, 24);
            this.buttonTypicalEdit.TabIndex = 21;
            this.buttonTypicalEdit.Text = "Typical Values...";
            this.buttonTypicalEdit.UseVisualStyleBackColor = false;
            this.buttonTypicalEdit.Click += new System.EventHandler(this.buttonTypicalEdit_Click);
            this.buttonTypicalEdit.Enter += new System.EventHandler(this.buttonTypicalEdit_Enter);
            this.buttonTypicalEdit.Leave += new System.EventHandler(this.buttonTypicalEdit_Leave);
            // 
            // StringParamPropertyEditor
            // 
            this.Name = "StringParamPropertyEditor";
            this.Size = new System.Drawing.Size(253, 192);
            this.basepanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonTypicalEdit;
    }
}
