// Stand-in for the host's GuiModels.Composition assembly: base control of one parameter row in a list.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>
	/// One row of a parameter list. Subclasses show the selection (usually a radio button) by overriding
	/// Selected, and call OnItemClicked when the row is clicked or one of its fields is entered.
	/// </summary>
	public class ParamEditor : UserControl, IParamEditorUI
	{
		private bool selected;

		public ParamEditor()
		{
		}

		public virtual bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		/// <summary>Position of the row among its parent's controls; -1 while it has no parent.</summary>
		public int Index
		{
			get { return Parent == null ? -1 : Parent.Controls.GetChildIndex(this); }
		}

		public Control Control
		{
			get { return this; }
		}

		public event ParamEditEventHandler Item_Clicked;

		protected override void OnControlAdded(ControlEventArgs e)
		{
			RadioButton radio = e.Control as RadioButton;
			if (radio != null) radio.Enter += new EventHandler(radio_Enter);
			base.OnControlAdded(e);
		}

		/// <summary>
		/// As on Windows, a radio button that gets the focus without the mouse (e.g. a row focused by its list) is
		/// clicked, so the row reports itself selected; Mono only checks it.
		/// </summary>
		private static void radio_Enter(object sender, EventArgs e)
		{
			if (Control.MouseButtons == MouseButtons.None) ((RadioButton)sender).PerformClick();
		}

		/// <summary>Raises Item_Clicked with this row as sender.</summary>
		protected void OnItemClicked(ParamEditEventArgs e)
		{
			ParamEditEventHandler handler = Item_Clicked;
			if (handler != null) handler(this, e);
		}
	}
}
