// Stand-in for the host's GuiModels.Composition assembly: base of the modal dialogs that edit a list of rows with Add/Delete/Up/Down buttons.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>
	/// The four buttons are children of the form; the subclass places them and holds the rows itself.
	/// Add raises AddItem; Delete, Up and Down go to the overridable click handlers, which by default raise
	/// DeleteItem and SortItem (Direction 1 = up, 2 = down). Add, RemoveAt and MoveTo forward to the *Impl members.
	/// </summary>
	public abstract class ParamCollectionEditDialog : AutoForm
	{
		protected Button button_Add;
		protected Button button_Delete;
		protected Button button_Up;
		protected Button button_Down;

		protected ParamCollectionEditDialog()
		{
			button_Add = CreateButton("button_Add", "Add");
			button_Delete = CreateButton("button_Delete", "Delete");
			button_Up = CreateButton("button_Up", "Up");
			button_Down = CreateButton("button_Down", "Down");
			button_Add.Click += new EventHandler(button_Add_Click);
			button_Delete.Click += new EventHandler(button_Delete_Click);
			button_Up.Click += new EventHandler(button_Up_Click);
			button_Down.Click += new EventHandler(button_Down_Click);
			SuspendLayout();
			Controls.Add(button_Add);
			Controls.Add(button_Delete);
			Controls.Add(button_Up);
			Controls.Add(button_Down);
			ResumeLayout(false);
		}

		private static Button CreateButton(string name, string text)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			return button;
		}

		public event ParamEditEventHandler Item_Clicked;
		public event ParamEditEventHandler AddItem;
		public event ParamEditEventHandler DeleteItem;
		public event ParamEditSortEventHandler SortItem;

		/// <summary>Raised after Add has added a row; e.Target is the new row.</summary>
		public event ParamEditEventHandler EditorAdded;

		public bool Add_Enabled
		{
			get { return button_Add.Enabled; }
			set { button_Add.Enabled = value; }
		}

		public bool Delete_Enabled
		{
			get { return button_Delete.Enabled; }
			set { button_Delete.Enabled = value; }
		}

		public bool Up_Enabled
		{
			get { return button_Up.Enabled; }
			set { button_Up.Enabled = value; }
		}

		public bool Down_Enabled
		{
			get { return button_Down.Enabled; }
			set { button_Down.Enabled = value; }
		}

		/// <summary>Adds a row bound to the proxy (AddImpl) and returns its index.</summary>
		public int Add(ParamProxy proxy)
		{
			int index = AddImpl(proxy);
			ParamEditEventHandler handler = EditorAdded;
			IParamEditorCollectionUI rows = this as IParamEditorCollectionUI;
			if (handler != null && rows != null && index >= 0 && index < rows.Count)
				handler(this, new ParamEditEventArgs(rows[index]));
			return index;
		}

		public void RemoveAt(int index)
		{
			RemoveAtImpl(index);
		}

		public void MoveTo(int sourceIndex, int destinationIndex)
		{
			MoveToImpl(sourceIndex, destinationIndex);
		}

		public abstract int AddImpl(ParamProxy proxy);

		public abstract void RemoveAtImpl(int index);

		public abstract void MoveToImpl(int sourceIndex, int destinationIndex);

		protected void OnItemClicked(ParamEditEventArgs e)
		{
			ParamEditEventHandler handler = Item_Clicked;
			if (handler != null) handler(this, e);
		}

		protected void OnAddItem()
		{
			ParamEditEventHandler handler = AddItem;
			if (handler != null) handler(this, new ParamEditEventArgs());
		}

		protected void OnDeleteItem(ParamEditEventArgs e)
		{
			ParamEditEventHandler handler = DeleteItem;
			if (handler != null) handler(this, e);
		}

		protected void OnSortItem(ParamEditSortEventArgs e)
		{
			ParamEditSortEventHandler handler = SortItem;
			if (handler != null) handler(this, e);
		}

		private void button_Add_Click(object sender, EventArgs e)
		{
			OnAddItem();
		}

		protected virtual void button_Delete_Click(object sender, EventArgs e)
		{
			OnDeleteItem(new ParamEditEventArgs());
		}

		protected virtual void button_Up_Click(object sender, EventArgs e)
		{
			ParamEditSortEventArgs args = new ParamEditSortEventArgs();
			args.Direction = ParamEditorDirection.Up;
			OnSortItem(args);
		}

		protected virtual void button_Down_Click(object sender, EventArgs e)
		{
			ParamEditSortEventArgs args = new ParamEditSortEventArgs();
			args.Direction = ParamEditorDirection.Down;
			OnSortItem(args);
		}

		private bool answered;
		private bool answeredCancel;

		/// <summary>
		/// A click on a Close button that has a DialogResult and also calls Close() asks the closing handlers once on Windows,
		/// but twice on Mono (for the DialogResult and for Close()), which would report a refusal twice. The first answer
		/// stands until the click has been handled, or until the dialog is shown again.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (answered) e.Cancel = answeredCancel;
			else base.OnClosing(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (answered)
			{
				e.Cancel = answeredCancel;
				return;
			}
			base.OnFormClosing(e);
			if (!IsHandleCreated) return;
			answered = true;
			answeredCancel = e.Cancel;
			BeginInvoke(new MethodInvoker(delegate { answered = false; }));
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible) answered = false;
			base.OnVisibleChanged(e);
		}
	}
}
