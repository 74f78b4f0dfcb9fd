// Stand-in for the host's GuiModels.Composition assembly: edit events of parameter rows and list panes, and the up/down direction codes.
using System;

namespace Agilent.B1500.GuiModels.Composition
{
	public delegate void ParamEditEventHandler(object sender, ParamEditEventArgs e);

	public delegate void ParamEditSortEventHandler(object sender, ParamEditSortEventArgs e);

	/// <summary>Names the row an edit event is about; Target is null for list-wide events such as Add or Delete.</summary>
	public class ParamEditEventArgs : EventArgs
	{
		private IParamEditorUI target;

		public ParamEditEventArgs()
		{
		}

		public ParamEditEventArgs(IParamEditorUI target)
		{
			this.target = target;
		}

		public IParamEditorUI Target
		{
			get { return target; }
		}
	}

	/// <summary>Asks to move the selected row; Direction is 1 for up and 2 for down.</summary>
	public class ParamEditSortEventArgs : EventArgs
	{
		public static class DIRECTION
		{
			public const int UP = 1;
			public const int DOWN = 2;
		}

		private int direction;

		public ParamEditSortEventArgs()
		{
		}

		public int Direction
		{
			get { return direction; }
			set { direction = value; }
		}
	}

	/// <summary>Direction codes of ParamEditSortEventArgs.Direction.</summary>
	public static class ParamEditorDirection
	{
		public const int Up = 1;
		public const int Down = 2;
	}

	/// <summary>Direction codes of ParamEditSortEventArgs.Direction (same values as ParamEditorDirection).</summary>
	public static class SortDirections
	{
		public const int Up = 1;
		public const int Down = 2;
	}
}

namespace Agilent.B1500.GuiModels.Composition.Dispositions
{
	/// <summary>Direction codes of ParamEditSortEventArgs.Direction (same values as ParamEditorDirection).</summary>
	public static class SortDirection
	{
		public const int Up = ParamEditorDirection.Up;
		public const int Down = ParamEditorDirection.Down;
	}
}
