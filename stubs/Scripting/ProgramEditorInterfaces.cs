// Stand-in for the host's Scripting.Operation assembly: the program editor's interfaces and state.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Scripting.Operation
{
	/// <summary>State of a program editor: editing the program, or running it in debug mode.</summary>
	public enum ProgramEditorState
	{
		Edit,
		Debugging
	}

	/// <summary>The program editor's control: it asks the host window to set its Edit and Debug menus.</summary>
	public interface IProgramEditorControl
	{
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		event EditMenuDefinitionChangeRequestEventHandler EditMenuDefinitionChangeRequest;
		event EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler EditMenuDefinitionLBSelectionChangeRequest;
		event EditMenuDefinitionInsertChangeRequestEventHandler EditMenuDefinitionInsertChangeRequest;
		event EditMenuDefinitionDeleteChangeRequestEventHandler EditMenuDefinitionDeleteChangeRequest;
		event EditMenuDefinitionCopyChangeRequestEventHandler EditMenuDefinitionCopyChangeRequest;
		event EditMenuDefinitionCutChangeRequestEventHandler EditMenuDefinitionCutChangeRequest;
		event EditMenuDefinitionPasteChangeRequestEventHandler EditMenuDefinitionPasteChangeRequest;
		event DebugMenuDefinitionChangeRequestEventHandler DebugMenuDefinitionChangeRequest;
		event DebugMenuDefinitionRunChangeRequestEventHandler DebugMenuDefinitionRunChangeRequest;
		event DebugMenuDefinitionPauseChangeRequestEventHandler DebugMenuDefinitionPauseChangeRequest;
		event DebugMenuDefinitionAbortChangeRequestEventHandler DebugMenuDefinitionAbortChangeRequest;
		event DebugMenuDefinitionStepChangeRequestEventHandler DebugMenuDefinitionStepChangeRequest;
		event DebugMenuDefinitionBreakChangeRequestEventHandler DebugMenuDefinitionBreakChangeRequest;
		event DebugMenuDefinitionInspectChangeRequestEventHandler DebugMenuDefinitionInspectChangeRequest;
	}

	/// <summary>A program editor: its control, its run state and the run's program sequence.</summary>
	public interface IProgramEditor : IDisposable, IItemizing, IMessaging
	{
		/// <summary>Refuses new debug runs (Run is greyed) until UnlockDebugging.</summary>
		void LockDebugging();
		void UnlockDebugging();

		ProgramSequence ProgramSequence { get; }
		ProgramEditorState EditorState { get; }

		/// <summary>The editor's control; it implements IProgramEditorControl.</summary>
		Control ProgramEditorControl { get; }

		/// <summary>Raised after EditorState has changed.</summary>
		event EventHandler EditorStateChanged;

		/// <summary>Raised before a debug run starts; Cancel keeps the editor in the Edit state.</summary>
		event CancelEventHandler DebugModeStarting;

		/// <summary>Puts the editor's panes back to their default sizes.</summary>
		void ResetWindowLayout();
	}
}
