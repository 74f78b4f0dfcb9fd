using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Small borderless pop-up beside the selected test: its description and a Select button. It
	/// is not in the taskbar, does not take the focus when shown, and hides itself on Select.
	/// </summary>
	public class TestSelectForm : Form
	{
		private Panel panelFrame;
		private Label labelDescription;
		private Button buttonSelect;

		public TestSelectForm()
		{
			InitializeComponent();
			// Attached first, so the pop-up is gone before the owner's Click handler activates the
			// test.
			this.buttonSelect.Click += new EventHandler(this.buttonSelect_Click);
		}

		/// <summary>
		/// The owner attaches its Click handler here.
		/// </summary>
		public Button SelectButton
		{
			get { return this.buttonSelect; }
		}

		public string Description
		{
			set { this.labelDescription.Text = (value == null) ? string.Empty : value; }
		}

		/// <summary>
		/// The list keeps the focus while the pop-up is shown.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		private void buttonSelect_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelFrame = new Panel();
			this.labelDescription = new Label();
			this.buttonSelect = new Button();
			this.panelFrame.SuspendLayout();
			this.SuspendLayout();
			//
			// panelFrame
			//
			this.panelFrame.BorderStyle = BorderStyle.FixedSingle;
			this.panelFrame.Size = new Size(220, 94);	// anchors are measured from this size
			this.panelFrame.Controls.Add(this.labelDescription);
			this.panelFrame.Controls.Add(this.buttonSelect);
			this.panelFrame.Dock = DockStyle.Fill;
			this.panelFrame.Name = "panelFrame";
			//
			// labelDescription
			//
			this.labelDescription.Font = new Font("Tahoma", 9F);
			this.labelDescription.Location = new Point(4, 4);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new Size(210, 56);
			this.labelDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			//
			// buttonSelect
			//
			this.buttonSelect.BackColor = SystemColors.Control;
			this.buttonSelect.Font = new Font("Tahoma", 9F);
			this.buttonSelect.Location = new Point(142, 64);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new Size(72, 24);
			this.buttonSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonSelect.TabIndex = 0;
			this.buttonSelect.Text = "Select";
			this.buttonSelect.UseVisualStyleBackColor = false;
			//
			// TestSelectForm
			//
			this.BackColor = SystemColors.Info;
			this.ClientSize = new Size(220, 94);
			this.Controls.Add(this.panelFrame);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "TestSelectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.panelFrame.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
