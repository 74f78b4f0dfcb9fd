using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest.Design
{
	/// <summary>
	/// The layout designer's window: a surface of the parameter pane's size with the background
	/// image and one field per test parameter, and beside it the parameters' order. Dragging a field
	/// moves it; dragging its right edge, or the Width box, changes its width; Up and Down change
	/// the order. The fields stay where the user left them, so the caller reads their bounds and
	/// FieldsInOrder after OK.
	/// </summary>
	public class DesignForm : Form
	{
		/// <summary>
		/// The narrowest a field gets, so it can still be seen and grabbed.
		/// </summary>
		public const int MinimumWidth = 8;

		// Pixels at a field's right edge where a drag changes the width instead of moving the field.
		private const int edgeGrip = 6;

		private Panel panelView;
		private Panel panelSurface;
		private Label labelOrder;
		private ListBox listBox_Order;
		private Button buttonUp;
		private Button buttonDown;
		private Label labelWidth;
		private NumericUpDown numericUpDown_Width;
		private Button buttonOK;
		private Button buttonCancel;

		// In the designer's order; index i is the field of listBox_Order's item i.
		private List<Control> fields = new List<Control>();
		private Control dragged;
		private bool resizing;
		private Point dragStart;
		private Rectangle dragBounds;
		private bool showingWidth;

		/// <summary>
		/// The fields are placed already; names[i] is listed for fields[i]. The background may be
		/// null.
		/// </summary>
		public DesignForm(Size paneSize, Image background, Control[] fields, string[] names)
		{
			InitializeComponent(paneSize);
			this.panelSurface.BackgroundImage = background;
			for (int i = 0; i < fields.Length; i++) {
				this.fields.Add(fields[i]);
				this.listBox_Order.Items.Add(names[i]);
				this.panelSurface.Controls.Add(fields[i]);
				HookMouse(fields[i]);
				fields[i].LocationChanged += new EventHandler(field_BoundsChanged);
				fields[i].SizeChanged += new EventHandler(field_BoundsChanged);
			}
			if (fields.Length > 0) {
				this.listBox_Order.SelectedIndex = 0;
			}
			UpdateSelection();
			this.ActiveControl = this.listBox_Order;
		}

		/// <summary>
		/// The fields in the order the user gave them.
		/// </summary>
		public Control[] FieldsInOrder
		{
			get { return this.fields.ToArray(); }
		}

		private Control Selected
		{
			get
			{
				int index = this.listBox_Order.SelectedIndex;
				return (index < 0) ? null : this.fields[index];
			}
		}

		/// <summary>
		/// Mouse events go to the innermost control, so every child of a field is hooked too. The
		/// fields are previews, so Tab passes them by.
		/// </summary>
		private void HookMouse(Control control)
		{
			control.TabStop = false;
			control.MouseDown += new MouseEventHandler(field_MouseDown);
			control.MouseMove += new MouseEventHandler(field_MouseMove);
			control.MouseUp += new MouseEventHandler(field_MouseUp);
			foreach (Control child in control.Controls) {
				HookMouse(child);
			}
		}

		// The field, a direct child of the surface, that holds the control.
		private Control FieldOf(Control control)
		{
			while (control.Parent != this.panelSurface) {
				control = control.Parent;
			}
			return control;
		}

		private bool OnRightEdge(Control control, Point location)
		{
			Control field = FieldOf(control);
			return field.PointToClient(control.PointToScreen(location)).X >= field.Width - edgeGrip;
		}

		private void field_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) {
				return;
			}
			Control control = (Control)sender;
			this.dragged = FieldOf(control);
			this.listBox_Order.SelectedIndex = this.fields.IndexOf(this.dragged);
			this.resizing = OnRightEdge(control, e.Location);
			this.dragStart = control.PointToScreen(e.Location);
			this.dragBounds = this.dragged.Bounds;
		}

		/// <summary>
		/// The mouse is followed in screen coordinates, because the control under it moves along.
		/// A moved field is kept on the surface.
		/// </summary>
		private void field_MouseMove(object sender, MouseEventArgs e)
		{
			Control control = (Control)sender;
			if (this.dragged == null) {
				control.Cursor = OnRightEdge(control, e.Location) ? Cursors.SizeWE : Cursors.SizeAll;
				return;
			}
			Point point = control.PointToScreen(e.Location);
			int dx = point.X - this.dragStart.X;
			int dy = point.Y - this.dragStart.Y;
			if (this.resizing) {
				this.dragged.Width = Math.Max(MinimumWidth, this.dragBounds.Width + dx);
			} else {
				this.dragged.Location = new Point(
					Clamp(this.dragBounds.X + dx, this.panelSurface.Width - this.dragged.Width),
					Clamp(this.dragBounds.Y + dy, this.panelSurface.Height - this.dragged.Height));
			}
		}

		private static int Clamp(int value, int max)
		{
			return Math.Max(0, Math.Min(max, value));
		}

		private void field_MouseUp(object sender, MouseEventArgs e)
		{
			this.dragged = null;
		}

		private void field_BoundsChanged(object sender, EventArgs e)
		{
			this.panelSurface.Invalidate();
			if (sender == this.Selected) {
				ShowWidth();
			}
		}

		// Showing the width must not change it: a field narrower than the box allows stays so
		// until the user sets a width.
		private void ShowWidth()
		{
			this.showingWidth = true;
			this.numericUpDown_Width.Value = Math.Max(this.numericUpDown_Width.Minimum,
				Math.Min(this.numericUpDown_Width.Maximum, this.Selected.Width));
			this.showingWidth = false;
		}

		private void numericUpDown_Width_ValueChanged(object sender, EventArgs e)
		{
			if (!this.showingWidth && this.Selected != null) {
				this.Selected.Width = (int)this.numericUpDown_Width.Value;
			}
		}

		/// <summary>
		/// A disabled field (an optional parameter, which has no fixed place) keeps its width.
		/// </summary>
		private void UpdateSelection()
		{
			int index = this.listBox_Order.SelectedIndex;
			this.buttonUp.Enabled = index > 0;
			this.buttonDown.Enabled = index >= 0 && index < this.fields.Count - 1;
			this.numericUpDown_Width.Enabled = this.Selected != null && this.Selected.Enabled;
			if (this.Selected != null) {
				ShowWidth();
			}
			this.panelSurface.Invalidate();
		}

		private void listBox_Order_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateSelection();
		}

		// The fields list changes before the list box, so both agree whenever the list box raises
		// SelectedIndexChanged.
		private void MoveSelected(int delta)
		{
			int index = this.listBox_Order.SelectedIndex;
			Control field = this.fields[index];
			object name = this.listBox_Order.Items[index];
			this.fields.RemoveAt(index);
			this.listBox_Order.Items.RemoveAt(index);
			this.fields.Insert(index + delta, field);
			this.listBox_Order.Items.Insert(index + delta, name);
			this.listBox_Order.SelectedIndex = index + delta;
		}

		// Enter in the Width box clicks OK before the box takes the typed width; reading Value
		// makes the box take it.
		private void buttonOK_Click(object sender, EventArgs e)
		{
			decimal typed = this.numericUpDown_Width.Value;
		}

		private void buttonUp_Click(object sender, EventArgs e)
		{
			MoveSelected(-1);
		}

		private void buttonDown_Click(object sender, EventArgs e)
		{
			MoveSelected(1);
		}

		private void panelSurface_Paint(object sender, PaintEventArgs e)
		{
			if (this.Selected != null) {
				using (Pen pen = new Pen(SystemColors.Highlight, 2)) {
					e.Graphics.DrawRectangle(pen, Rectangle.Inflate(this.Selected.Bounds, 3, 3));
				}
			}
		}

		/// <summary>
		/// The surface has the pane's size; the view around it scrolls where the screen is smaller.
		/// </summary>
		private void InitializeComponent(Size paneSize)
		{
			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			Size view = new Size(Math.Min(paneSize.Width + 2, screen.Width - 200), Math.Min(paneSize.Height + 2, screen.Height - 60));
			int x = view.Width + 16;
			int height = Math.Max(view.Height + 16, 290);
			this.panelView = new Panel();
			this.panelSurface = new Panel();
			this.labelOrder = new Label();
			this.listBox_Order = new ListBox();
			this.buttonUp = new Button();
			this.buttonDown = new Button();
			this.labelWidth = new Label();
			this.numericUpDown_Width = new NumericUpDown();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.panelView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numericUpDown_Width).BeginInit();
			this.SuspendLayout();
			//
			// panelView
			//
			this.panelView.AutoScroll = true;
			this.panelView.BorderStyle = BorderStyle.FixedSingle;
			this.panelView.Controls.Add(this.panelSurface);
			this.panelView.Location = new Point(8, 8);
			this.panelView.Name = "panelView";
			this.panelView.Size = view;
			//
			// panelSurface
			//
			this.panelSurface.BackColor = SystemColors.Window;
			this.panelSurface.BackgroundImageLayout = ImageLayout.None;
			this.panelSurface.Location = new Point(0, 0);
			this.panelSurface.Name = "panelSurface";
			this.panelSurface.Size = paneSize;
			this.panelSurface.Paint += new PaintEventHandler(this.panelSurface_Paint);
			//
			// labelOrder
			//
			this.labelOrder.Location = new Point(x, 8);
			this.labelOrder.Name = "labelOrder";
			this.labelOrder.Size = new Size(150, 18);
			this.labelOrder.Text = "Order :";
			//
			// listBox_Order
			//
			this.listBox_Order.IntegralHeight = false;
			this.listBox_Order.Location = new Point(x, 28);
			this.listBox_Order.Name = "listBox_Order";
			this.listBox_Order.Size = new Size(150, 150);
			this.listBox_Order.TabIndex = 0;
			this.listBox_Order.SelectedIndexChanged += new EventHandler(this.listBox_Order_SelectedIndexChanged);
			//
			// buttonUp
			//
			this.buttonUp.Location = new Point(x, 184);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new Size(72, 24);
			this.buttonUp.TabIndex = 1;
			this.buttonUp.Text = "Up";
			this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
			//
			// buttonDown
			//
			this.buttonDown.Location = new Point(x + 78, 184);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new Size(72, 24);
			this.buttonDown.TabIndex = 2;
			this.buttonDown.Text = "Down";
			this.buttonDown.Click += new EventHandler(this.buttonDown_Click);
			//
			// labelWidth
			//
			this.labelWidth.Location = new Point(x, 222);
			this.labelWidth.Name = "labelWidth";
			this.labelWidth.Size = new Size(56, 18);
			this.labelWidth.Text = "Width :";
			//
			// numericUpDown_Width
			//
			this.numericUpDown_Width.Location = new Point(x + 58, 220);
			this.numericUpDown_Width.Maximum = 9999;
			this.numericUpDown_Width.Minimum = MinimumWidth;
			this.numericUpDown_Width.Name = "numericUpDown_Width";
			this.numericUpDown_Width.Size = new Size(92, 20);
			this.numericUpDown_Width.TabIndex = 3;
			this.numericUpDown_Width.ValueChanged += new EventHandler(this.numericUpDown_Width_ValueChanged);
			//
			// buttonOK
			//
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(x, height - 32);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(72, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			//
			// buttonCancel
			//
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(x + 78, height - 32);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(72, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			//
			// DesignForm
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(x + 158, height);
			this.Controls.Add(this.panelView);
			this.Controls.Add(this.labelOrder);
			this.Controls.Add(this.listBox_Order);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.labelWidth);
			this.Controls.Add(this.numericUpDown_Width);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DesignForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Parameter Layout";
			this.panelView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.numericUpDown_Width).EndInit();
			this.ResumeLayout(false);
		}
	}
}
