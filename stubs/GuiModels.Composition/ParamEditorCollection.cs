// Stand-in for the host's GuiModels.Composition assembly: scrolling list control that stacks parameter rows top to bottom.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>
	/// The rows are the direct child controls, in row order (index 0 at the top). Subclasses create a row in
	/// AddEditor and add it to Controls; this base stacks the rows again whenever one is added, removed or moved.
	/// </summary>
	public abstract class ParamEditorCollection : UserControl, IParamEditorCollectionUI
	{
		/// <summary>Width kept free at the right of the rows for the vertical scroll bar.</summary>
		protected static int marginOfScrollBar = 20;

		protected ParamEditorCollection()
		{
		}

		/// <summary>Creates a row bound to the proxy, adds it to Controls and returns its index.</summary>
		public abstract int AddEditor(ParamProxy proxy);

		public int Add(ParamProxy proxy)
		{
			return AddEditor(proxy);
		}

		public IParamEditorUI this[int index]
		{
			get { return (IParamEditorUI)Controls[index]; }
		}

		public int Count
		{
			get { return Controls.Count; }
		}

		public int IndexOf(IParamEditorUI editor)
		{
			if (editor == null) return -1;
			return Controls.IndexOf(editor.Control);
		}

		public bool Contains(IParamEditorUI editor)
		{
			return IndexOf(editor) >= 0;
		}

		public void Remove(IParamEditorUI editor)
		{
			int index = IndexOf(editor);
			if (index < 0) throw new ArgumentException("The editor is not in this collection.", "editor");
			RemoveAt(index);
		}

		public void RemoveAt(int index)
		{
			Controls.RemoveAt(index);
		}

		/// <summary>Moves the row at sourceIndex to destinationIndex; the rows in between shift by one.</summary>
		public void MoveTo(int sourceIndex, int destinationIndex)
		{
			if (sourceIndex < 0 || sourceIndex >= Controls.Count) throw new ArgumentOutOfRangeException("sourceIndex");
			if (destinationIndex < 0 || destinationIndex >= Controls.Count) throw new ArgumentOutOfRangeException("destinationIndex");
			Control row = Controls[sourceIndex];
			Controls.SetChildIndex(row, destinationIndex);
			StackRows();
			ScrollControlIntoView(row);
		}

		public int[] SelectedIndices
		{
			get
			{
				ArrayList result = new ArrayList();
				for (int i = 0; i < Controls.Count; i++)
				{
					IParamEditorUIManipulator row = Controls[i] as IParamEditorUIManipulator;
					if (row != null && row.Selected) result.Add(i);
				}
				return (int[])result.ToArray(typeof(int));
			}
		}

		/// <summary>Enumerates the rows in order (over a copy, so the list may change meanwhile).</summary>
		public IEnumerator GetEnumerator()
		{
			return new ArrayList(Controls).GetEnumerator();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			e.Control.Enter += new EventHandler(row_Enter);
			StackRows();
			base.OnControlAdded(e);
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			e.Control.Enter -= new EventHandler(row_Enter);
			StackRows();
			base.OnControlRemoved(e);
		}

		/// <summary>Scrolls a row into view when the focus moves into it.</summary>
		private void row_Enter(object sender, EventArgs e)
		{
			PerformLayout();
			ScrollControlIntoView((Control)sender);
		}

		/// <summary>Puts row 0 at the top of the scrolled area and every other row right below the previous one.</summary>
		private void StackRows()
		{
			SuspendLayout();
			Point origin = AutoScrollPosition;
			int y = origin.Y;
			for (int i = 0; i < Controls.Count; i++)
			{
				Control row = Controls[i];
				row.Location = new Point(origin.X, y);
				row.TabIndex = i;
				y += row.Height;
			}
			ResumeLayout(true);
		}
	}
}
