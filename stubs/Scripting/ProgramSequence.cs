// Stand-in for the host's Scripting.Operation assembly: the program sequence that a debug run executes.
namespace Agilent.B1500.Scripting.Operation
{
	/// <summary>
	/// The running side of a program editor. The stand-in has no execution engine: a debug run lasts from
	/// Run until it is aborted, and this object starts and ends it.
	/// </summary>
	public class ProgramSequence
	{
		private readonly ProgramEditor editor;

		internal ProgramSequence(ProgramEditor editor)
		{
			this.editor = editor;
		}

		/// <summary>
		/// True while a debug run is going on. Setting true starts a run as Debug > Run does (so it raises
		/// DebugModeStarting and may be cancelled or refused while locked); setting false ends a run.
		/// </summary>
		public bool DebugMode
		{
			get { return editor.EditorState == ProgramEditorState.Debugging; }
			set
			{
				if (value)
				{
					editor.Run();
				}
				else
				{
					editor.Abort();
				}
			}
		}

		/// <summary>
		/// Ends a running debug run; the editor returns to Edit and raises EditorStateChanged. Nothing happens
		/// when no run is going on. The stand-in's run ends at once, so waitForEnd changes nothing.
		/// </summary>
		public void Abort(bool waitForEnd)
		{
			editor.Abort();
		}
	}
}
