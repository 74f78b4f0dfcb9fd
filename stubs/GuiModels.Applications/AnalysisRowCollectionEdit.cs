// Stand-in for the host's GuiModels.Applications assembly: captioned list of analysis rows (one row of fields per item) and its controller.
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Below the Add, Delete, Up and Down buttons a header names the columns, and every row holds one field per
	/// column. A row is selected (highlighted at its left edge) when one of its fields is entered or the row is
	/// clicked. Entering a field asks the window to route its Edit menu to that field.
	/// </summary>
	public abstract class AnalysisRowCollectionEditPane : TitledParamCollectionEditPane
	{
		private const int RowHeight = 24;
		private const int MarkWidth = 6;
		private readonly int[] widths;
		private readonly Panel rows = new Panel();
		private readonly MenuStateList states = new MenuStateList();
		private int selectedIndex = -1;
		private EditMenuChangeRequestEventHandler editMenuChangeRequest;

		protected AnalysisRowCollectionEditPane(string caption, string[] columns, int[] widths)
		{
			this.widths = widths;
			label_Caption.Text = caption;
			Panel header = new Panel();
			header.Dock = DockStyle.Top;
			header.Height = 18;
			int x = MarkWidth;
			for (int i = 0; i < columns.Length; i++)
			{
				Label label = new Label();
				label.Text = columns[i];
				label.Bounds = new Rectangle(x, 0, widths[i] - 2, 18);
				header.Controls.Add(label);
				x += widths[i];
			}
			rows.Dock = DockStyle.Fill;
			rows.AutoScroll = true;
			// The buttons keep the top 30 pixels of basepanel; the fill goes in first so the header docks above it.
			basepanel.Padding = new Padding(0, 30, 0, 0);
			basepanel.Controls.Add(rows);
			basepanel.Controls.Add(header);
		}

		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add { editMenuChangeRequest += value; }
			remove { editMenuChangeRequest -= value; }
		}

		internal event EventHandler SelectionChanged;

		/// <summary>Creates the field of one column of a new row: a text field unless the pane says otherwise.</summary>
		protected virtual Control CreateField(int column)
		{
			return new TextBoxStringField();
		}

		/// <summary>Whether the fields of the column can be edited now.</summary>
		protected virtual bool IsColumnEnabled(int column)
		{
			return true;
		}

		/// <summary>Applies IsColumnEnabled to every field again.</summary>
		protected void UpdateColumnsEnabled()
		{
			for (int r = 0; r < RowCount; r++)
			{
				Control[] fields = GetFields(r);
				for (int c = 0; c < fields.Length; c++) fields[c].Enabled = IsColumnEnabled(c);
			}
		}

		internal int RowCount
		{
			get { return rows.Controls.Count; }
		}

		/// <summary>The fields of the row, one per column.</summary>
		internal Control[] GetFields(int row)
		{
			Control.ControlCollection controls = rows.Controls[row].Controls;
			Control[] fields = new Control[controls.Count];
			controls.CopyTo(fields, 0);
			return fields;
		}

		/// <summary>Appends a row and returns its fields, one per column.</summary>
		internal Control[] AddRow()
		{
			Panel row = new Panel();
			Point origin = rows.AutoScrollPosition;
			int x = MarkWidth;
			Control[] fields = new Control[widths.Length];
			for (int c = 0; c < widths.Length; c++)
			{
				Control field = CreateField(c);
				field.Bounds = new Rectangle(x, 1, widths[c] - 2, RowHeight - 2);
				field.Enabled = IsColumnEnabled(c);
				field.TabIndex = c;
				field.Enter += new EventHandler(field_Enter);
				field.Leave += new EventHandler(field_Leave);
				row.Controls.Add(field);
				fields[c] = field;
				x += widths[c];
			}
			row.Bounds = new Rectangle(origin.X, origin.Y + rows.Controls.Count * RowHeight, x, RowHeight);
			row.TabIndex = rows.Controls.Count;
			row.Click += delegate { SelectedIndex = rows.Controls.IndexOf(row); };
			rows.Controls.Add(row);
			return fields;
		}

		internal void ClearRows()
		{
			selectedIndex = -1;
			while (rows.Controls.Count > 0) rows.Controls[rows.Controls.Count - 1].Dispose();
		}

		/// <summary>The selected row; -1 when none.</summary>
		internal int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value < -1 || value >= RowCount) throw new ArgumentOutOfRangeException("value");
				if (value == selectedIndex) return;
				selectedIndex = value;
				for (int r = 0; r < RowCount; r++)
					rows.Controls[r].BackColor = r == value ? SystemColors.Highlight : SystemColors.Control;
				EventHandler handler = SelectionChanged;
				if (handler != null) handler(this, EventArgs.Empty);
			}
		}

		/// <summary>Scrolls the row into view and puts the focus in its first field that can take it.</summary>
		internal void FocusRow(int index)
		{
			if (index < 0 || index >= RowCount) return;
			Control row = rows.Controls[index];
			rows.ScrollControlIntoView(row);
			foreach (Control field in row.Controls)
				if (field.CanFocus)
				{
					field.Focus();
					return;
				}
		}

		private void field_Enter(object sender, EventArgs e)
		{
			Control field = (Control)sender;
			SelectedIndex = rows.Controls.IndexOf(field.Parent);
			IEditMenu menu = field as IEditMenu;
			if (menu == null) ChangeMenu(states.EditMenuDefinitionInitState, null);
			else if (field is TextBoxNumericField) ChangeMenu(states.EditMenuDefinitionVariousBoxSelectState, menu);
			else ChangeMenu(states.EditMenuDefinitionTextBoxSelectState, menu);
		}

		private void field_Leave(object sender, EventArgs e)
		{
			ChangeMenu(states.EditMenuDefinitionInitState, sender as IEditMenu);
		}

		private void ChangeMenu(int[] list, IEditMenu menu)
		{
			EditMenuChangeRequestEventHandler handler = editMenuChangeRequest;
			if (handler != null) handler(list, menu);
		}
	}

	/// <summary>
	/// Shows the items of a row set as the rows of a pane, one row per item. Add, Delete, Up and Down change the
	/// row set and show it again; the fields write their edits straight to the items.
	/// </summary>
	public abstract class AnalysisRowCollectionEditController : MultiAutoRefHolder, IItemizing, IMessaging
	{
		private readonly AnalysisRowCollectionEditPane pane;
		private IAnalysisRowSet rowSet;
		private IItemizer itemizer;
		private IMessenger messenger = new MessageDialog();

		protected AnalysisRowCollectionEditController(AnalysisRowCollectionEditPane pane) : base(pane)
		{
			if (pane == null) throw new ArgumentNullException("pane");
			this.pane = pane;
			pane.AddItem += new ParamEditEventHandler(pane_AddItem);
			pane.DeleteItem += new ParamEditEventHandler(pane_DeleteItem);
			pane.SortItem += new ParamEditSortEventHandler(pane_SortItem);
			pane.SelectionChanged += new EventHandler(pane_SelectionChanged);
			UpdateButtons();
		}

		/// <summary>The row set shown; null before the first Refresh.</summary>
		protected IAnalysisRowSet RowSet
		{
			get { return rowSet; }
		}

		internal AnalysisRowCollectionEditPane Pane
		{
			get { return pane; }
		}

		/// <summary>Shows the rows of another (or the same) row set.</summary>
		protected void Load(IAnalysisRowSet rows)
		{
			if (rows == null) throw new ArgumentNullException();
			RenewAutoRefs(new object[] { pane, rows });
			rowSet = rows;
			Reload(-1);
		}

		/// <summary>Appends a new item to the row set.</summary>
		protected abstract void AddItem();

		/// <summary>Binds the fields of a new row to item index of the row set.</summary>
		protected abstract void Bind(int index, Control[] fields);

		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
			for (int r = 0; r < pane.RowCount; r++) ApplyTo(pane.GetFields(r));
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
			for (int r = 0; r < pane.RowCount; r++) ApplyTo(pane.GetFields(r));
		}

		private void ApplyTo(Control[] fields)
		{
			foreach (Control field in fields)
			{
				ITextFieldControl text = field as ITextFieldControl;
				if (text == null) continue;
				if (itemizer != null) text.Coordinator.Itemizer = itemizer;
				text.Coordinator.Messenger = messenger;
			}
		}

		private void Reload(int selected)
		{
			pane.ClearRows();
			for (int i = 0; i < rowSet.Count; i++)
			{
				Control[] fields = pane.AddRow();
				Bind(i, fields);
				ApplyTo(fields);
			}
			pane.SelectedIndex = Math.Max(-1, Math.Min(selected, rowSet.Count - 1));
			UpdateButtons();
		}

		/// <summary>Runs a change of the row set and shows the rows again, selecting the row the change returns.</summary>
		private void Change(Func<int> change)
		{
			int selected = pane.SelectedIndex;
			try
			{
				selected = change();
			}
			catch (Exception e)
			{
				messenger.Notify(e);
			}
			Reload(selected);
		}

		private void UpdateButtons()
		{
			int index = pane.SelectedIndex;
			pane.Add_Enabled = rowSet != null;
			pane.Delete_Enabled = index >= 0;
			pane.Up_Enabled = index >= 1;
			pane.Down_Enabled = index >= 0 && index < pane.RowCount - 1;
		}

		private void pane_SelectionChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void pane_AddItem(object sender, ParamEditEventArgs e)
		{
			if (rowSet == null) return;
			Change(delegate
			{
				AddItem();
				return rowSet.Count - 1;
			});
			pane.FocusRow(pane.SelectedIndex);
		}

		private void pane_DeleteItem(object sender, ParamEditEventArgs e)
		{
			int index = pane.SelectedIndex;
			if (rowSet == null || index < 0) return;
			Change(delegate
			{
				rowSet.Remove(index);
				return Math.Min(index, rowSet.Count - 1);
			});
		}

		private void pane_SortItem(object sender, ParamEditSortEventArgs e)
		{
			int index = pane.SelectedIndex;
			int delta = e.Direction == ParamEditorDirection.Up ? -1 : 1;
			if (rowSet == null || index < 0 || index + delta < 0 || index + delta >= rowSet.Count) return;
			Change(delegate
			{
				rowSet.Move(index, delta);
				return index + delta;
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				pane.AddItem -= new ParamEditEventHandler(pane_AddItem);
				pane.DeleteItem -= new ParamEditEventHandler(pane_DeleteItem);
				pane.SortItem -= new ParamEditSortEventHandler(pane_SortItem);
				pane.SelectionChanged -= new EventHandler(pane_SelectionChanged);
			}
			base.Dispose(disposing);
		}
	}
}
