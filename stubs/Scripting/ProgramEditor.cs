// Stand-in for the host's Scripting.Operation assembly: the test program editor (fixed layout, and resizable with the test name).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Scripting.Operation
{
	/// <summary>
	/// Program editor with the fixed layout. Its control edits the procedure's program lines as text and
	/// writes them back on every change. A debug run (Debug > Run, or ProgramSequence.DebugMode = true)
	/// raises DebugModeStarting, then goes to Debugging until Debug > Abort or ProgramSequence.Abort.
	/// The plug-in providers are accepted for the host's statement editors; this stand-in has none.
	/// </summary>
	public class ProgramEditor : IProgramEditor
	{
		private readonly ProgramEditorView view;
		private readonly ProgramSequence sequence;
		private ProgramEditorState state = ProgramEditorState.Edit;
		private bool locked;
		private bool disposed;
		private IItemizer itemizer;
		private IMessenger messenger;

		public event EventHandler EditorStateChanged;
		public event CancelEventHandler DebugModeStarting;

		public ProgramEditor(IApplicationTestProcedure procedure, IObjectGuiMediatorProvider[] editorProviders,
			IObjectGuiMediatorProvider[] groupCoordinatorProviders)
			: this(procedure, null, true)
		{
		}

		/// <summary>testName null shows no name; fixedLayout false lets the user move the splitter.</summary>
		internal ProgramEditor(IApplicationTestProcedure procedure, string testName, bool fixedLayout)
		{
			if (procedure == null)
			{
				throw new ArgumentNullException("procedure");
			}
			sequence = new ProgramSequence(this);
			view = new ProgramEditorView(this, procedure, testName, fixedLayout);
		}

		public ProgramSequence ProgramSequence
		{
			get { return sequence; }
		}

		public ProgramEditorState EditorState
		{
			get { return state; }
		}

		public Control ProgramEditorControl
		{
			get { return view; }
		}

		internal bool DebuggingLocked
		{
			get { return locked; }
		}

		public void SetItemizer(IItemizer argItemizer)
		{
			itemizer = argItemizer;
		}

		public void SetMessenger(IMessenger argMessenger)
		{
			messenger = argMessenger;
		}

		public void LockDebugging()
		{
			locked = true;
			view.ShowState();
		}

		public void UnlockDebugging()
		{
			locked = false;
			view.ShowState();
		}

		public void ResetWindowLayout()
		{
			view.ResetLayout();
		}

		/// <summary>
		/// Starts a debug run unless one is going on, debugging is locked, or a DebugModeStarting handler
		/// cancels. An exception from a handler is shown through the messenger and cancels the start.
		/// </summary>
		internal void Run()
		{
			if (disposed || state != ProgramEditorState.Edit || locked)
			{
				return;
			}
			CancelEventArgs args = new CancelEventArgs();
			try
			{
				if (DebugModeStarting != null)
				{
					DebugModeStarting(this, args);
				}
			}
			catch (Exception caught)
			{
				if (messenger == null)
				{
					throw;
				}
				messenger.Notify(caught);
				return;
			}
			if (args.Cancel)
			{
				return;
			}
			SetState(ProgramEditorState.Debugging);
		}

		/// <summary>Ends a running debug run; nothing happens in the Edit state.</summary>
		internal void Abort()
		{
			if (disposed || state != ProgramEditorState.Debugging)
			{
				return;
			}
			SetState(ProgramEditorState.Edit);
		}

		private void SetState(ProgramEditorState newState)
		{
			state = newState;
			view.ShowState();
			if (EditorStateChanged != null)
			{
				EditorStateChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Disposes the control. A run still going on ends without EditorStateChanged.</summary>
		public void Dispose()
		{
			if (disposed)
			{
				return;
			}
			disposed = true;
			state = ProgramEditorState.Edit;
			view.Dispose();
		}
	}

	/// <summary>Program editor with the resizable layout; it shows the test name above the program.</summary>
	public class ProgramEditor2 : ProgramEditor
	{
		public ProgramEditor2(IApplicationTestProcedure procedure, IObjectGuiMediatorProvider[] editorProviders,
			IObjectGuiMediatorProvider[] groupCoordinatorProviders, string testName)
			: base(procedure, testName ?? string.Empty, false)
		{
		}
	}
}
