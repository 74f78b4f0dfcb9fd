// Stand-in for the host's GuiModels assembly: Edit and Debug menu callbacks, change-request delegates and the menu state lists.

namespace Agilent.B1500.GuiModels
{
	/// <summary>Edit menu commands of the control that has the focus.</summary>
	public interface IEditMenu
	{
		void Cut();
		void Copy();
		void Paste();
		void Rename();
		void Delete();
		void DeleteAll();
		void Select();
		void SelectAll();
		void UnSelectAll();
		void Extended();
		void RemarkFlag();
	}

	/// <summary>Edit menu commands of a program (definition) editor.</summary>
	public interface IEditMenuDefinition
	{
		void Cut();
		void Copy();
		void Paste();
		void Delete();
		void Insert();
		void Line();
		void Block();
	}

	/// <summary>Debug menu commands of a program editor.</summary>
	public interface IDebugMenuCallbacks
	{
		void Run();
		void Pause();
		void Abort();
		void Step();
		void Break();
		void Inspect();
	}

	/// <summary>Asks the window to enable the Edit menu items by the flags in list (1 = enabled) and route them to menu.</summary>
	public delegate void EditMenuChangeRequestEventHandler(int[] list, IEditMenu menu);
	public delegate void EditMenuDefinitionChangeRequestEventHandler(int[] list, IEditMenuDefinition menu);
	/// <summary>lineOrBlock is "Line" or "Block"; enable tells whether that mode is on.</summary>
	public delegate void EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler(string lineOrBlock, bool enable, IEditMenuDefinition menu);
	public delegate void EditMenuDefinitionInsertChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
	public delegate void EditMenuDefinitionDeleteChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
	public delegate void EditMenuDefinitionCopyChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
	public delegate void EditMenuDefinitionCutChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
	public delegate void EditMenuDefinitionPasteChangeRequestEventHandler(bool enable, IEditMenuDefinition menu);
	public delegate void DebugMenuDefinitionChangeRequestEventHandler(int[] list, IDebugMenuCallbacks menu);
	public delegate void DebugMenuDefinitionRunChangeRequestEventHandler(bool enable, IDebugMenuCallbacks menu);
	public delegate void DebugMenuDefinitionPauseChangeRequestEventHandler(bool enable, IDebugMenuCallbacks menu);
	public delegate void DebugMenuDefinitionAbortChangeRequestEventHandler(bool enable, IDebugMenuCallbacks menu);
	public delegate void DebugMenuDefinitionStepChangeRequestEventHandler(bool enable, IDebugMenuCallbacks menu);
	public delegate void DebugMenuDefinitionBreakChangeRequestEventHandler(bool enable, IDebugMenuCallbacks menu);
	public delegate void DebugMenuDefinitionInspectChangeRequestEventHandler(bool enable, IDebugMenuCallbacks menu);

	/// <summary>A control (such as a plug-in field) that asks for Edit menu changes itself.</summary>
	public interface IEditMenuChangeRequestReporter
	{
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
	}

	/// <summary>
	/// The standard Edit and Debug menu states. Edit lists use the 10-entry IEditMenu layout
	/// (Cut, Copy, Paste, Rename, Delete, Select, SelectAll, UnSelectAll, Extended, RemarkFlag), 1 = enabled;
	/// the window has no items for Rename and the last three. The debug list has 6 entries
	/// (Run, Pause, Abort, Step, Break, Inspect). Each getter returns a new array.
	/// </summary>
	public class MenuStateList
	{
		public MenuStateList()
		{
		}

		/// <summary>Nothing focused that the Edit menu can act on: all off.</summary>
		public int[] EditMenuDefinitionInitState
		{
			get { return new int[] { 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 }; }
		}

		/// <summary>A button or check box has the focus: Select runs it.</summary>
		public int[] EditMenuDefinitionSelectState
		{
			get { return new int[] { 0, 0, 0, 0, 0, 1, 0, 0, 0, 0 }; }
		}

		/// <summary>A button has the focus and something can be pasted: Paste and Select.</summary>
		public int[] EditMenuDefinitionPasteSelectState
		{
			get { return new int[] { 0, 0, 1, 0, 0, 1, 0, 0, 0, 0 }; }
		}

		/// <summary>An editable text box has the focus: Cut, Copy, Paste, Delete, Select All.</summary>
		public int[] EditMenuDefinitionTextBoxSelectState
		{
			get { return new int[] { 1, 1, 1, 0, 1, 0, 1, 0, 0, 0 }; }
		}

		/// <summary>A numeric, list or table field has the focus: the text commands plus Select, which opens its choices.</summary>
		public int[] EditMenuDefinitionVariousBoxSelectState
		{
			get { return new int[] { 1, 1, 1, 0, 1, 1, 1, 0, 0, 0 }; }
		}

		/// <summary>A read-only box has the focus: Copy and Select All.</summary>
		public int[] EditMenuDefinitionReadOnlyBoxState
		{
			get { return new int[] { 0, 1, 0, 0, 0, 0, 1, 0, 0, 0 }; }
		}

		/// <summary>No program editor in charge: all debug items off.</summary>
		public int[] DebugMenuDefinitionInitState
		{
			get { return new int[] { 0, 0, 0, 0, 0, 0 }; }
		}
	}
}
