// Stand-in for the host's GuiModels.Composition assembly: captioned panes that host one editor or a list of rows with Add/Delete/Up/Down buttons.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>A caption bar docked at the top and, below it, basepanel which holds the content.</summary>
	public class TitledParamEditPane : UserControl, IParamEditCoordinatorUI
	{
		protected Label label_Caption;
		protected Panel basepanel;

		public TitledParamEditPane()
		{
			label_Caption = new Label();
			basepanel = new Panel();
			SuspendLayout();
			label_Caption.Name = "label_Caption";
			label_Caption.Dock = DockStyle.Top;
			label_Caption.Height = 22;
			label_Caption.TextAlign = ContentAlignment.MiddleLeft;
			basepanel.Name = "basepanel";
			basepanel.Dock = DockStyle.Fill;
			// basepanel must be in front of the caption so that docking gives the caption its strip first.
			Controls.Add(basepanel);
			Controls.Add(label_Caption);
			ResumeLayout(false);
		}

		/// <summary>Docks caption and basepanel even when the pane is added to a window that is already shown.</summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			PerformLayout();
		}
	}

	/// <summary>
	/// A captioned pane whose basepanel holds the rows and the Add, Delete, Up and Down buttons.
	/// The buttons raise AddItem, DeleteItem and SortItem (Direction 1 = up, 2 = down).
	/// </summary>
	public class TitledParamCollectionEditPane : TitledParamEditPane, IParamsEditCoordinatorUI
	{
		protected Button button_Add;
		protected Button button_Delete;
		protected Button button_Up;
		protected Button button_Down;

		public TitledParamCollectionEditPane()
		{
			button_Add = CreateButton("button_Add", "Add", 0);
			button_Delete = CreateButton("button_Delete", "Delete", 1);
			button_Up = CreateButton("button_Up", "Up", 2);
			button_Down = CreateButton("button_Down", "Down", 3);
			button_Add.Click += new EventHandler(button_Add_Click);
			button_Delete.Click += new EventHandler(button_Delete_Click);
			button_Up.Click += new EventHandler(button_Up_Click);
			button_Down.Click += new EventHandler(button_Down_Click);
			basepanel.SuspendLayout();
			basepanel.Controls.Add(button_Add);
			basepanel.Controls.Add(button_Delete);
			basepanel.Controls.Add(button_Up);
			basepanel.Controls.Add(button_Down);
			basepanel.ResumeLayout(false);
		}

		private Button CreateButton(string name, string text, int position)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.Font = new Font("Tahoma", 9F);
			button.BackColor = SystemColors.Control;
			button.UseVisualStyleBackColor = false;
			button.Size = new Size(66, 24);
			button.Location = new Point(4 + position * 72, 3);
			button.TabIndex = position;
			return button;
		}

		public event ParamEditEventHandler Item_Clicked;
		public event ParamEditEventHandler AddItem;
		public event ParamEditEventHandler DeleteItem;
		public event ParamEditSortEventHandler SortItem;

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

		private void button_Delete_Click(object sender, EventArgs e)
		{
			OnDeleteItem(new ParamEditEventArgs());
		}

		private void button_Up_Click(object sender, EventArgs e)
		{
			ParamEditSortEventArgs args = new ParamEditSortEventArgs();
			args.Direction = ParamEditorDirection.Up;
			OnSortItem(args);
		}

		private void button_Down_Click(object sender, EventArgs e)
		{
			ParamEditSortEventArgs args = new ParamEditSortEventArgs();
			args.Direction = ParamEditorDirection.Down;
			OnSortItem(args);
		}
	}
}
