namespace Agilent.B1500.Test.Creation.ApplicationTest {
  partial class AnalysisParamSetupBaseUI {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      this.label_Name = new System.Windows.Forms.Label();
      this.label_Unit = new System.Windows.Forms.Label();
      this.label_Description = new System.Windows.Forms.Label();
      this.label_NoEntry = new System.Windows.Forms.Label();
      this.editors = new AnalysisParamEditorCollection();
      this.basepanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // label_Caption
      // 
      this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(194)))), ((int)(((byte)(185)))));
      this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Caption.Size = new System.Drawing.Size(648, 22);
      this.label_Caption.Text = "";
      // 
      // button_Add
      // 
      this.button_Add.Location = new System.Drawing.Point(279, 3);
      this.button_Add.TabStop = true;
      // 
      // button_Delete
      // 
      this.button_Delete.Location = new System.Drawing.Point(371, 3);
      this.button_Delete.TabStop = true;
      // 
      // button_Up
      // 
      this.button_Up.Location = new System.Drawing.Point(462, 3);
      this.button_Up.TabStop = true;
      // 
      // button_Down
      // 
      this.button_Down.Location = new System.Drawing.Point(555, 3);
      this.button_Down.TabStop = true;
      // 
      // basepanel
      // 
      this.basepanel.Controls.Add(this.label_NoEntry);
      this.basepanel.Controls.Add(this.editors);
      this.basepanel.Controls.Add(this.label_Name);
      this.basepanel.Controls.Add(this.label_Unit);
      this.basepanel.Controls.Add(this.label_Description);
      this.basepanel.Size = new System.Drawing.Size(648, 226);
      this.basepanel.Controls.SetChildIndex(this.button_Delete, 0);
      this.basepanel.Controls.SetChildIndex(this.button_Add, 0);
      this.basepanel.Controls.SetChildIndex(this.button_Down, 0);
      this.basepanel.Controls.SetChildIndex(this.button_Up, 0);
      this.basepanel.Controls.SetChildIndex(this.label_Description, 0);
      this.basepanel.Controls.SetChildIndex(this.label_Unit, 0);
      this.basepanel.Controls.SetChildIndex(this.label_Name, 0);
      this.basepanel.Controls.SetChildIndex(this.editors, 0);
      this.basepanel.Controls.SetChildIndex(this.label_NoEntry, 0);
      // 
      // label_Name
      // 
      this.label_Name.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Name.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Name.Location = new System.Drawing.Point(71, 32);
      this.label_Name.Name = "label_Name";
      this.label_Name.Size = new System.Drawing.Size(64, 16);
      this.label_Name.TabIndex = 16;
      this.label_Name.Text = "Name :";
      this.label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label_Unit
      // 
      this.label_Unit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Unit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Unit.Location = new System.Drawing.Point(192, 32);
      this.label_Unit.Name = "label_Unit";
      this.label_Unit.Size = new System.Drawing.Size(64, 16);
      this.label_Unit.TabIndex = 17;
      this.label_Unit.Text = "Unit :";
      this.label_Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label_Description
      // 
      this.label_Description.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Description.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Description.Location = new System.Drawing.Point(280, 32);
      this.label_Description.Name = "label_Description";
      this.label_Description.Size = new System.Drawing.Size(105, 16);
      this.label_Description.TabIndex = 21;
      this.label_Description.Text = "Description :";
      this.label_Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label_NoEntry
      // 
      this.label_NoEntry.Font = new System.Drawing.Font("Tahoma", 9.75F);
      this.label_NoEntry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_NoEntry.Location = new System.Drawing.Point(134, 104);
      this.label_NoEntry.Name = "label_NoEntry";
      this.label_NoEntry.Size = new System.Drawing.Size(346, 24);
      this.label_NoEntry.TabIndex = 20;
      this.label_NoEntry.Text = "To add a parameter, press the [Add] button in this area.";
      // 
      // editors
      // 
      this.editors.AutoScroll = true;
      this.editors.Location = new System.Drawing.Point(16, 48);
      this.editors.Name = "editors";
      this.editors.Size = new System.Drawing.Size(616, 168);
      this.editors.TabIndex = 22;
      // 
      // AnalysisParamSetupBaseUI
      // 
      this.Name = "AnalysisParamSetupBaseUI";
      this.Size = new System.Drawing.Size(648, 248);
      this.basepanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.Label label_Name;
    private System.Windows.Forms.Label label_Unit;
    private System.Windows.Forms.Label label_NoEntry;
    private System.Windows.Forms.Label label_Description;
    private AnalysisParamEditorCollection editors;
  }
}
