/*
 * Shows one resource parameter as a row made of a selection radio button and a text field bound to
 * a proxy. Setting Proxy points the text field's coordinator at the proxy's ValueProxy, so the
 * field reads and writes that parameter. Clicking the radio button, clicking the row or entering
 * the text field each report this row as clicked through OnItemClicked.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest {

	public class ALWaveformResourceEditor:
		ParamEditor,
		IALWaveformResourceEditorUI
	{
		private ALWaveformResourceProxy proxy;

		public ALWaveformResourceEditor(): base() {
			InitializeComponent();

			// Entering the text field counts as a click, so tabbing into a row also selects it in
			// the dialog.
			this.radioButton_Selected.Click   += new EventHandler(radioButton_Selected_Click);
			this.textBoxResource.Enter        += new EventHandler(editor_Click);
			this.Click                        += new EventHandler(editor_Click);
		}

		#region Itemizer/Messenger‚ÆApplyProxy‚Ì•âŒ¾—p

		public void SetItemizer(IItemizer itemizer)
		{
			this.textBoxResource.Coordinator.Itemizer       = itemizer;
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.textBoxResource.Coordinator.Messenger       = messenger;
		}

		#endregion
		#region IParamEditUI_ŽÀ‘•
		/// <summary>
		/// Selection lives entirely in the radio button; the owning dialog clears the other rows
		/// when one is clicked.
		/// </summary>
		public override bool Selected
		{
			get { return this.radioButton_Selected.Checked; }
			set { this.radioButton_Selected.Checked = value; }
		}
		#endregion

		public string Value
		{
			get { return this.textBoxResource.Text; }
			set { this.textBoxResource.Text = value; }
		}

		/// <summary>
		/// This hides the base Proxy with the typed one. Passing null binds the field to a new
		/// StringProxy instead, which detaches it from the previous parameter.
		/// </summary>
		public new ALWaveformResourceProxy Proxy
		{
			get { return this.proxy; }
			set
			{
				this.proxy = value;
				if (value != null)
				{
					this.textBoxResource.Coordinator.Proxy = this.proxy.ValueProxy;
				}
				else
				{
					this.textBoxResource.Coordinator.Proxy = new StringProxy();
				}
			}
		}


		#region ‹¤’ÊƒƒWƒbƒN

		/// <summary>
		/// Selected‚ÌƒNƒŠƒbƒNŒÄ‚Ño‚µ
		/// @param sender
		/// @param e
		/// </summary>
		private void radioButton_Selected_Click(object sender, System.EventArgs e)
		{
			this.OnItemClicked(new ParamEditEventArgs(this));
		}

		/// <summary>
		/// ƒGƒfƒBƒ^ŒÄ‚Ño‚µ
		/// @param sender
		/// @param e
		/// </summary>
		private void editor_Click(object sender, System.EventArgs e)
		{
			this.OnItemClicked(new ParamEditEventArgs(this));
		}

		#endregion

		#region ƒf[ƒ^ƒoƒCƒ“ƒfƒBƒ“ƒO•œŒ³ƒƒ\ƒbƒh

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButton_Selected = new System.Windows.Forms.RadioButton();
			this.textBoxResource = new Agilent.B1500.GuiModels.TextBoxStringField();
			this.SuspendLayout();
			// 
			// radioButton_Selected
			// 
			this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButton_Selected.Location = new System.Drawing.Point(13, 3);
			this.radioButton_Selected.Name = "radioButton_Selected";
			this.radioButton_Selected.Size = new System.Drawing.Size(17, 21);
			this.radioButton_Selected.TabIndex = 1;
			// 
			// textBoxResource
			// 
			this.textBoxResource.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxResource.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.textBoxResource.Location = new System.Drawing.Point(36, 4);
			this.textBoxResource.Name = "textBoxResource";
			this.textBoxResource.ReadOnly = false;
			this.textBoxResource.Size = new System.Drawing.Size(144, 24);
			this.textBoxResource.TabIndex = 2;
			// 
			// ALWaveformResourceEditor
			// 
			this.Controls.Add(this.textBoxResource);
			this.Controls.Add(this.radioButton_Selected);
			this.Name = "ALWaveformResourceEditor";
			this.Size = new System.Drawing.Size(200, 32);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButton_Selected;
		private Agilent.B1500.GuiModels.TextBoxStringField textBoxResource;
	}
}
