// Stand-in for the host's GuiModels.Applications assembly: the file-operation event a pane raises when the user picks a file.
using System.ComponentModel;

namespace Agilent.B1500.GuiModels.Applications.FileOp
{
	public delegate void EventHandler(object sender, EventArgs e);

	/// <summary>The file (or files) the user chose; Cancel reaches the event that caused the operation, if one was given.</summary>
	public class EventArgs : System.EventArgs
	{
		private readonly string[] paths;
		private readonly CancelEventArgs cause;

		public EventArgs(string path) : this(new string[] { path }, null) {}

		public EventArgs(string path, CancelEventArgs e) : this(new string[] { path }, e) {}

		public EventArgs(string[] paths, CancelEventArgs e)
		{
			this.paths = paths ?? new string[0];
			this.cause = e;
		}

		/// <summary>The first path; null when there is none.</summary>
		public string Path
		{
			get { return paths.Length > 0 ? paths[0] : null; }
		}

		public string[] Paths
		{
			get { return (string[])paths.Clone(); }
		}

		public bool Cancel
		{
			get { return cause != null && cause.Cancel; }
			set { if (cause != null) cause.Cancel = value; }
		}
	}
}
