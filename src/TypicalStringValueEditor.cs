/*
 * One row of the list: a radio button that shows whether the row is selected, and a text field
 * bound to a TypicalStringValueProxy. Clicking the radio button, clicking the row or entering the
 * text field raises the same item-clicked event with this row as target, which the dialog uses to
 * select it.
 */
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class TypicalStringValueEditor : ParamEditor, ITypicalStringValueEditorUI, ITypicalValueEditorUIManipulator, IParamEditorUIManipulator, ITypicalValueEditorUIEvent, IParamEditorUIEvent, IItemizing, IMessaging {
    /// <summary>
    /// Each row's radio button is alone in its own container, so checking one does not uncheck the
    /// others; the dialog clears them itself.
    /// </summary>
    public override bool Selected {
      get { return radioButton_Selected.Checked;  }
      set { radioButton_Selected.Checked = value; }
    }

    public string Value {
      get { return textBox_Value.Text; }
      set { textBox_Value.Text = value; }
    }
    #region Others
    /// <summary>
    /// Write-only: hands the text field the proxy's string accessor. The controller reads results
    /// from the proxies, not from Value here, so edits reach the result only through this binding.
    /// </summary>
    public TypicalStringValueProxy Proxy {
      set { textBox_Value.Coordinator.Proxy = value.ValueProxy; }
    }
    public void SetItemizer(IItemizer itemizer) {
      textBox_Value.Coordinator.Itemizer = itemizer;
    }
    public void SetMessenger(IMessenger messenger) {
      textBox_Value.Coordinator.Messenger = messenger;
    }
    #endregion
    #region Constructor
    public TypicalStringValueEditor() {
      InitializeComponent();
      radioButton_Selected.Click += new EventHandler(radioButton_Selected_Click);
      // Entering the field counts as a click, so tabbing into a row selects it too.
      textBox_Value.Enter += new EventHandler(editor_Click);
      Click += new EventHandler(editor_Click);
    }
    #endregion
    #region Handling events
    private void radioButton_Selected_Click(object sender, EventArgs e) {
      OnItemClicked(new ParamEditEventArgs(this));
    }

    private void editor_Click(object sender, EventArgs e) {
      OnItemClicked(new ParamEditEventArgs(this));
    }
    #endregion

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.RadioButton radioButton_Selected;
    private Agilent.B1500.GuiModels.TextBoxStringField textBox_Value;

    private void InitializeComponent()
    {
      this.radioButton_Selected = new System.Windows.Forms.RadioButton();
      this.textBox_Value = new Agilent.B1500.GuiModels.TextBoxStringField();
      this.SuspendLayout();
      // 
      // radioButton_Selected
      // 
      this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButton_Selected.Location = new System.Drawing.Point(13, 4);
      this.radioButton_Selected.Name = "radioButton_Selected";
      this.radioButton_Selected.Size = new System.Drawing.Size(17, 24);
      this.radioButton_Selected.TabIndex = 1;
      this.radioButton_Selected.TabStop = true;
      // 
      // textBox_Value
      // 
      this.textBox_Value.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Value.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Value.Location = new System.Drawing.Point(36, 4);
      this.textBox_Value.Name = "textBox_Value";
      this.textBox_Value.ReadOnly = false;
      this.textBox_Value.Size = new System.Drawing.Size(244, 24);
      this.textBox_Value.TabIndex = 2;
      // 
      // TypicalStringValueEditor
      // 
      this.Controls.Add(this.textBox_Value);
      this.Controls.Add(this.radioButton_Selected);
      this.Name = "TypicalStringValueEditor";
      this.Size = new System.Drawing.Size(300, 32);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
