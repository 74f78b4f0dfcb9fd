/*
 * Base property panel: a bordered panel with a caption label, both laid out from resources.
 * Derived editors add their own controls to basepanel.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Agilent.B1500.GuiModels;

	public class ParamPropertyEditor : System.Windows.Forms.UserControl, IParamPropertyEditorUIManipulator
	{
		private System.ComponentModel.Container components = null;
		protected Panel basepanel;
        private Label labelCaption;

		#region IParamPropertyEditorUIManipulator メンバ
		/**
		 *	IParamPropertyEditorUIManipulator interface property/methods.
		 *
		 */
		public new bool Enabled {
			// Enabled and Visible pass straight through to the base control properties.
			get {
				return base.Enabled;
			}
			set {
				base.Enabled = value;
			}
		}

		public new bool Visible {
			get {
				return base.Visible;
			}
			set {
				base.Visible = value;
			}
		}

		/// <summary>
		/// Position among the parent's child controls, or 0 without a parent. Setting it also makes
		/// the panel a tab stop only at index 0.
		/// </summary>
		public int Z_Order {
			get {
				return (Parent != null) ? Parent.Controls.GetChildIndex(this) : 0;
			}
			set {
				if (Parent != null) {
					Parent.Controls.SetChildIndex(this, value);
				}
                TabStop = value == 0;
			}
		}
		#endregion

		public ParamPropertyEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        public Control Control {
			get {
				return this;
			}
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Styling is applied to the panel after the base load has run.
			new FieldSetTraits().ApplyTo(basepanel);
		}

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamPropertyEditor));
            this.basepanel = new System.Windows.Forms.Panel();
            this.labelCaption = new System.Windows.Forms.Label();
            this.basepanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // basepanel
            // 
            this.basepanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.basepanel.Controls.Add(this.labelCaption);
            resources.ApplyResources(this.basepanel, "basepanel");
            this.basepanel.Name = "basepanel";
            // 
            // labelCaption
            // 
            resources.ApplyResources(this.labelCaption, "labelCaption");
            this.labelCaption.Name = "labelCaption";
            // 
            // ParamPropertyEditor
            // 
            this.Controls.Add(this.basepanel);
            this.Name = "ParamPropertyEditor";
            resources.ApplyResources(this, "$this");
            this.basepanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
