/*
 * Shows one typical value as a row: a radio button marking selection and a numeric text box bound
 * to a TypicalValueProxy. A click on the radio button, a click on the row, or focus entering the
 * text box all raise the same item-clicked notification, which the dialog uses to make this the
 * only selected row. The itemizer and messenger are passed on to the text box's coordinator
 * instead of being kept here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels;


namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Editor row for a single typical value.
	/// </summary>
	public class TypicalValueEditor : ParamEditor, ITypicalValueEditorUI, ITypicalValueEditorUIManipulator, IParamEditorUIManipulator, ITypicalValueEditorUIEvent, IParamEditorUIEvent, IItemizing, IMessaging
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButton_Selected;
		private Agilent.B1500.GuiModels.TextBoxNumericField textBox_Value;

		public TypicalValueProxy Proxy
		{
			// Write-only; a null value throws as soon as ValueProxy is read.
			set {
				textBox_Value.Coordinator.Proxy = value.ValueProxy;
			}
		}

		/// <summary>
		/// Each row has its own radio button in its own container, so checking one does not uncheck
		/// the others; the dialog clears them.
		/// </summary>
		public override bool Selected
		{
			get { return this.radioButton_Selected.Checked; }
			set { this.radioButton_Selected.Checked = value; }
		}

		public string Value
		{
			get { return this.textBox_Value.Text; }
			set { this.textBox_Value.Text = value; }
		}

		public TypicalValueEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// register the event delegates
			// "Click"
			this.radioButton_Selected.Click += new EventHandler(radioButton_Selected_Click);
			// Tabbing into the text box therefore selects the row the same way a click does.
			this.textBox_Value.Enter		+= new EventHandler(this.editor_Click);
			this.Click						+= new EventHandler(this.editor_Click);
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.textBox_Value.Coordinator.Itemizer = itemizer;
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.textBox_Value.Coordinator.Messenger = messenger;
		}

		#region event handler
		private void radioButton_Selected_Click(object sender, EventArgs e)
		{
			this.OnItemClicked(new ParamEditEventArgs(this));
		}

		private void editor_Click(object sender, EventArgs e)
		{
			this.OnItemClicked(new ParamEditEventArgs(this));
		}
		#endregion

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_Value = new Agilent.B1500.GuiModels.TextBoxNumericField();
			this.radioButton_Selected = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// textBox_Value
			// 
			this.textBox_Value.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBox_Value.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.textBox_Value.Location = new System.Drawing.Point(36, 4);
			this.textBox_Value.Name = "textBox_Value";
			this.textBox_Value.ReadOnly = false;
			this.textBox_Value.Size = new System.Drawing.Size(244, 24);
			this.textBox_Value.TabIndex = 2;
			this.textBox_Value.ToggledNumericKeyPadButton = false;
			// 
			// radioButton_Selected
			// 
			this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButton_Selected.Location = new System.Drawing.Point(14, 4);
			this.radioButton_Selected.Name = "radioButton_Selected";
			this.radioButton_Selected.Size = new System.Drawing.Size(16, 24);
			this.radioButton_Selected.TabIndex = 1;
			this.radioButton_Selected.TabStop = true;
			// 
			// TypicalValueEditor
			// 
			this.Controls.Add(this.textBox_Value);
			this.Controls.Add(this.radioButton_Selected);
			this.Name = "TypicalValueEditor";
			this.Size = new System.Drawing.Size(348, 32);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
