// Stand-in for the host's GuiModels assembly: field of a numeric table, with a grid editor dialog.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows the chosen table name, or the table itself, and opens a grid editor with the "..." button (or F4,
	/// Alt+Down, Edit > Select). GridOnly: the text cannot be typed, only the grid edits. GridEditable false:
	/// the grid only shows the table.
	/// </summary>
	public class TextBoxVectorField : UserControl, IEditMenu, ITextFieldControl, ICommittingField
	{
		private readonly TextBox textBox;
		private readonly Label gridButton;
		private readonly VectorFieldCoordinator coordinator;
		private bool readOnly;
		private bool gridEditable = true;
		private bool gridOnly;

		public TextBoxVectorField()
		{
			textBox = new TextBox();
			textBox.ContextMenuStrip = new ContextMenuStrip();
			textBox.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(menu_Opening);
			textBox.ContextMenu = null;	// Mono gives a text box its own menu, which would hide this one
			gridButton = new Label();
			gridButton.Text = "...";
			gridButton.TextAlign = ContentAlignment.MiddleCenter;
			gridButton.BorderStyle = BorderStyle.FixedSingle;
			gridButton.BackColor = SystemColors.Control;
			gridButton.Cursor = Cursors.Hand;
			gridButton.Click += new EventHandler(gridButton_Click);
			Controls.Add(textBox);
			Controls.Add(gridButton);
			coordinator = new VectorFieldCoordinator(this);
		}

		/// <summary>The text box takes the width left of the button; both are as high as the text box.</summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int buttonWidth = Math.Min(20, Width);
			textBox.SetBounds(0, 0, Width - buttonWidth, 0, BoundsSpecified.X | BoundsSpecified.Y | BoundsSpecified.Width);
			gridButton.SetBounds(Width - buttonWidth, 0, buttonWidth, textBox.Height);
		}

		public VectorFieldCoordinator Coordinator
		{
			get { return coordinator; }
		}

		ITextFieldCoordinator ITextFieldControl.Coordinator
		{
			get { return coordinator; }
		}

		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		public new BorderStyle BorderStyle
		{
			get { return textBox.BorderStyle; }
			set { textBox.BorderStyle = value; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				readOnly = value;
				textBox.ReadOnly = readOnly || gridOnly;
			}
		}

		/// <summary>Whether the grid may change the table.</summary>
		public bool GridEditable
		{
			get { return gridEditable; }
			set { gridEditable = value; }
		}

		/// <summary>Whether the table is changed only in the grid (the text is read-only).</summary>
		public bool GridOnly
		{
			get { return gridOnly; }
			set
			{
				gridOnly = value;
				textBox.ReadOnly = readOnly || gridOnly;
			}
		}

		bool ICommittingField.Commit()
		{
			return coordinator.Commit();
		}

		protected override void OnLeave(EventArgs e)
		{
			coordinator.Commit();
			base.OnLeave(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Enter)
			{
				if (!coordinator.Commit()) return true;
				textBox.SelectAll();
			}
			else if (keyData == Keys.Escape && textBox.Text != coordinator.ShownText)
			{
				coordinator.Refresh();
				return true;
			}
			else if (keyData == Keys.F4 || keyData == (Keys.Alt | Keys.Down))
			{
				OpenGrid();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void gridButton_Click(object sender, EventArgs e)
		{
			OpenGrid();
		}

		private void OpenGrid()
		{
			if (!coordinator.Commit()) return;
			coordinator.EditInGrid(gridEditable && !readOnly && Enabled);
		}

		private void menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ContextMenuStrip menu = (ContextMenuStrip)sender;
			menu.Items.Clear();
			bool editable = !textBox.ReadOnly;
			AddItem(menu, "Cut", editable && textBox.SelectionLength > 0, delegate { Cut(); });
			AddItem(menu, "Copy", textBox.SelectionLength > 0, delegate { Copy(); });
			AddItem(menu, "Paste", editable && Clipboard.ContainsText(), delegate { Paste(); });
			AddItem(menu, "Select All", textBox.TextLength > 0, delegate { SelectAll(); });
			menu.Items.Add(new ToolStripSeparator());
			AddItem(menu, "Edit Table...", coordinator.VectorProxy != null, delegate { OpenGrid(); });
			if (coordinator.Keypad != null && editable)
				AddItem(menu, "Keypad...", true, delegate { if (coordinator.Keypad.Show(textBox)) coordinator.Commit(); });
			if (!readOnly)
			{
				bool first = true;
				foreach (IDescriptor name in coordinator.Names())
				{
					if (first) menu.Items.Add(new ToolStripSeparator());
					first = false;
					IDescriptor chosen = name;
					ToolStripMenuItem item = AddItem(menu, coordinator.Itemizer.ToText(name), true, delegate { coordinator.PickName(chosen); });
					item.Checked = item.Text == coordinator.ShownText;
				}
			}
		}

		private static ToolStripMenuItem AddItem(ContextMenuStrip menu, string text, bool enabled, MethodInvoker action)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Enabled = enabled;
			item.Click += delegate { action(); };
			menu.Items.Add(item);
			return item;
		}

		#region IEditMenu
		public void Cut()
		{
			if (!textBox.ReadOnly) textBox.Cut();
		}

		public void Copy()
		{
			textBox.Copy();
		}

		public void Paste()
		{
			if (!textBox.ReadOnly) textBox.Paste();
		}

		/// <summary>Starts typing a new table name or data over the whole text.</summary>
		public void Rename()
		{
			textBox.Focus();
			textBox.SelectAll();
		}

		/// <summary>Deletes the selection, or the character after the caret (the Delete key reaches the field through the menu).</summary>
		public void Delete()
		{
			if (textBox.ReadOnly) return;
			if (textBox.SelectionLength == 0 && textBox.SelectionStart < textBox.TextLength) textBox.Select(textBox.SelectionStart, 1);
			textBox.SelectedText = string.Empty;
		}

		public void DeleteAll()
		{
			if (!textBox.ReadOnly) textBox.Clear();
		}

		/// <summary>Opens the grid editor.</summary>
		void IEditMenu.Select()
		{
			OpenGrid();
		}

		public void SelectAll()
		{
			textBox.SelectAll();
		}

		public void UnSelectAll()
		{
			textBox.DeselectAll();
		}

		/// <summary>A table field has no extended view.</summary>
		public void Extended()
		{
		}

		/// <summary>A table field has no remark flag.</summary>
		public void RemarkFlag()
		{
		}
		#endregion
	}

	/// <summary>Modal grid editor of a table: row and column counts within the dimension ranges, cells within the value range.</summary>
	internal sealed class VectorGridDialog : Form
	{
		private const int CountLimit = 10000;
		private readonly VectorFieldCoordinator coordinator;
		private readonly DataGridView grid;
		private readonly NumericUpDown rowCount;
		private readonly NumericUpDown columnCount;
		private readonly QualifiedDouble prototype;
		private readonly bool editable;
		private QualifiedDoubleTable result;

		internal VectorGridDialog(VectorFieldCoordinator coordinator, QualifiedDoubleTable data, bool editable)
		{
			this.coordinator = coordinator;
			this.editable = editable;
			VectorProxy proxy = coordinator.VectorProxy;
			prototype = data != null && data.Prototype != null ? data.Prototype : new QualifiedDouble();

			Text = editable ? "Edit Table" : "Table";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.Manual;
			Font = new Font("Tahoma", 9F);
			ClientSize = new Size(360, 360);

			Panel top = new Panel();
			top.Size = new Size(360, 34);
			top.Dock = DockStyle.Top;
			rowCount = AddCount(top, "Rows:", 6, proxy.GetDimension1Range());
			columnCount = AddCount(top, "Columns:", 130, proxy.GetDimension2Range());
			Label unit = new Label();
			unit.Text = "Unit: " + proxy.GetCellUnit();
			unit.Bounds = new Rectangle(262, 9, 96, 18);
			top.Controls.Add(unit);

			Panel bottom = new Panel();
			bottom.Size = new Size(360, 38);
			bottom.Dock = DockStyle.Bottom;
			Button ok = new Button();
			ok.Text = "OK";
			ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ok.Bounds = new Rectangle(188, 6, 80, 26);
			ok.Click += new EventHandler(ok_Click);
			bottom.Controls.Add(ok);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancel.Bounds = new Rectangle(272, 6, 80, 26);
			bottom.Controls.Add(cancel);
			if (editable && coordinator.Keypad != null)
			{
				Button keypad = new Button();
				keypad.Text = "Keypad...";
				keypad.Bounds = new Rectangle(6, 6, 80, 26);
				keypad.Click += new EventHandler(keypad_Click);
				bottom.Controls.Add(keypad);
			}
			CancelButton = cancel;

			grid = new DataGridView();
			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.ReadOnly = !editable;
			grid.RowHeadersWidth = 50;

			Controls.Add(grid);
			Controls.Add(top);
			Controls.Add(bottom);

			int rows = data == null ? 0 : data.Rows;
			int columns = data == null ? 0 : data.Columns;
			if (columns == 0) columns = Math.Max(1, (int)columnCount.Minimum);
			rowCount.Value = Math.Max(rowCount.Minimum, Math.Min(rowCount.Maximum, rows));
			columnCount.Value = Math.Max(columnCount.Minimum, Math.Min(columnCount.Maximum, columns));
			Reshape((int)rowCount.Value, (int)columnCount.Value);
			for (int r = 0; r < Math.Min(rows, grid.RowCount); r++)
				for (int c = 0; c < Math.Min(data.Columns, grid.ColumnCount); c++)
					grid[c, r].Value = Format(data[r, c]);
			rowCount.ValueChanged += new EventHandler(count_ValueChanged);
			columnCount.ValueChanged += new EventHandler(count_ValueChanged);
			rowCount.Enabled = columnCount.Enabled = editable;
		}

		/// <summary>Centred on the owner, kept on the screen.</summary>
		protected override void OnLoad(EventArgs e)
		{
			Rectangle basis = Owner != null ? Owner.Bounds : Screen.FromControl(this).WorkingArea;
			Rectangle area = Screen.FromRectangle(basis).WorkingArea;
			int left = basis.Left + (basis.Width - Width) / 2, top = basis.Top + (basis.Height - Height) / 2;
			Location = new Point(Math.Max(area.Left, Math.Min(left, area.Right - Width)), Math.Max(area.Top, Math.Min(top, area.Bottom - Height)));
			base.OnLoad(e);
		}

		/// <summary>The edited table, set when the dialog is closed with OK.</summary>
		internal QualifiedDoubleTable Result
		{
			get { return result; }
		}

		private static NumericUpDown AddCount(Panel panel, string caption, int left, IQualifiedDoubleRange range)
		{
			Label label = new Label();
			label.Text = caption;
			label.Bounds = new Rectangle(left, 9, 58, 18);
			panel.Controls.Add(label);
			NumericUpDown count = new NumericUpDown();
			int min = Limit(range.Min, 0, true), max = Limit(range.Max, CountLimit, false);
			count.Minimum = min;
			count.Maximum = Math.Max(min, max);
			count.Bounds = new Rectangle(left + 58, 6, 60, 22);
			panel.Controls.Add(count);
			return count;
		}

		private static int Limit(IQualifiedDouble bound, int fallback, bool lower)
		{
			if (bound == null || double.IsNaN(bound.Value)) return fallback;
			double v = lower ? Math.Ceiling(bound.Value) : Math.Floor(bound.Value);
			return (int)Math.Max(0, Math.Min(CountLimit, v));
		}

		private string Format(double value)
		{
			return new QualifiedDouble(value, prototype.SignificantDigits, prototype.Resolution, new ValidValidityQualifier()).ToString();
		}

		/// <summary>A new cell starts at 0, or at the lowest allowed value when 0 is out of range.</summary>
		private string NewCellText()
		{
			IQualifiedDoubleRange range = coordinator.VectorProxy.GetRange();
			if (range.Contains(0.0) || range.Min == null) return Format(0.0);
			return Format(range.Min.Value);
		}

		private void Reshape(int rows, int columns)
		{
			while (grid.ColumnCount < columns)
			{
				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
				column.HeaderText = (grid.ColumnCount + 1).ToString(CultureInfo.InvariantCulture);
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
				column.Width = 80;
				grid.Columns.Add(column);
				for (int r = 0; r < grid.RowCount; r++) grid[grid.ColumnCount - 1, r].Value = NewCellText();
			}
			while (grid.ColumnCount > columns) grid.Columns.RemoveAt(grid.ColumnCount - 1);
			while (grid.RowCount < rows)
			{
				int r = grid.Rows.Add();
				grid.Rows[r].HeaderCell.Value = (r + 1).ToString(CultureInfo.InvariantCulture);
				for (int c = 0; c < grid.ColumnCount; c++) grid[c, r].Value = NewCellText();
			}
			while (grid.RowCount > rows) grid.Rows.RemoveAt(grid.RowCount - 1);
		}

		private void count_ValueChanged(object sender, EventArgs e)
		{
			grid.EndEdit();
			Reshape((int)rowCount.Value, (int)columnCount.Value);
		}

		private void keypad_Click(object sender, EventArgs e)
		{
			if (grid.CurrentCell == null) return;
			grid.Focus();
			if (!grid.BeginEdit(true)) return;
			TextBox editor = grid.EditingControl as TextBox;
			if (editor != null && coordinator.Keypad.Show(editor)) grid.EndEdit();
			else grid.CancelEdit();
		}

		private void ok_Click(object sender, EventArgs e)
		{
			if (!editable)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			grid.EndEdit();
			double[,] values = new double[grid.RowCount, grid.ColumnCount];
			for (int r = 0; r < grid.RowCount; r++)
			{
				for (int c = 0; c < grid.ColumnCount; c++)
				{
					object cell = grid[c, r].Value;
					if (!QualifiedDouble.TryParse(cell == null ? null : cell.ToString(), out values[r, c]))
					{
						grid.CurrentCell = grid[c, r];
						coordinator.Messenger.Notify(string.Format(CultureInfo.InvariantCulture, "Row {0}, column {1}: \"{2}\" is not a valid numeric value.", r + 1, c + 1, cell));
						return;
					}
				}
			}
			try
			{
				coordinator.Check(values);
			}
			catch (FormatException ex)
			{
				coordinator.Notify(ex);
				return;
			}
			result = new QualifiedDoubleTable(values, prototype);
			DialogResult = DialogResult.OK;
		}
	}
}
