// Stand-in for the host's GuiModels.Composition assembly: interfaces of parameter rows, row lists and the panes or dialogs that edit them.
using System.Collections;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>What a list can do with one row. Focus returns bool so that Control.Focus implements it.</summary>
	public interface IParamEditorUIManipulator
	{
		bool Selected { get; set; }

		Control Control { get; }

		bool Focus();
	}

	public interface IParamEditorUIEvent
	{
		/// <summary>Raised when the row is clicked or entered; e.Target is the row.</summary>
		event ParamEditEventHandler Item_Clicked;
	}

	public interface IParamEditorUI : IParamEditorUIManipulator, IParamEditorUIEvent
	{
	}

	/// <summary>Marker of a pane that edits a single object.</summary>
	public interface IParamEditCoordinatorUI
	{
	}

	/// <summary>A pane or dialog with Add, Delete, Up and Down buttons over a list of rows.</summary>
	public interface IParamsEditCoordinatorUI
	{
		event ParamEditEventHandler AddItem;

		event ParamEditEventHandler DeleteItem;

		/// <summary>e.Direction is 1 for up and 2 for down.</summary>
		event ParamEditSortEventHandler SortItem;

		bool Add_Enabled { set; }

		bool Delete_Enabled { set; }

		bool Up_Enabled { set; }

		bool Down_Enabled { set; }

		bool Enabled { get; set; }
	}

	/// <summary>An ordered list of rows; row i shows the proxy added i-th (after moves).</summary>
	public interface IParamEditorCollectionUI : IEnumerable
	{
		IParamEditorUI this[int index] { get; }

		int Count { get; }

		/// <summary>The controls that hold the rows, in row order.</summary>
		Control.ControlCollection Controls { get; }

		/// <summary>Appends a row bound to the proxy and returns its index.</summary>
		int Add(ParamProxy proxy);

		void Remove(IParamEditorUI editor);

		void RemoveAt(int index);

		void MoveTo(int sourceIndex, int destinationIndex);

		int IndexOf(IParamEditorUI editor);

		bool Contains(IParamEditorUI editor);

		/// <summary>Indices of the selected rows, ascending.</summary>
		int[] SelectedIndices { get; }
	}
}
