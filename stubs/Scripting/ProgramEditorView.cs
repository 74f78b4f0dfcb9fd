// Stand-in for the host's Scripting.Operation assembly: the program editor's control (program text, run state, menu requests).
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Scripting.Operation
{
	/// <summary>
	/// A multi-line text box holding the program lines, over a pane that shows the run state.
	/// Edit menu: while the text box has the focus the control sends the 10-entry IEditMenu list
	/// (Cut, Copy, Paste, -, Delete, Select, Select All, -, -, -) with itself as the IEditMenu, because the
	/// host window routes Select All only to an IEditMenu. Debug menu: the 6-entry list (Run, Pause, Abort,
	/// Step, Break, Inspect) with itself as the IDebugMenuCallbacks; Run is enabled in the Edit state when
	/// debugging is not locked, Abort while Debugging, the rest stay greyed. The debug list is sent whenever
	/// the control becomes visible or the state changes; the host resets its menus on each tab change.
	/// </summary>
	internal sealed class ProgramEditorView : UserControl, IProgramEditorControl, IEditMenu, IDebugMenuCallbacks
	{
		private const int StatePaneHeight = 48;

		private readonly ProgramEditor editor;
		private readonly IApplicationTestProcedure procedure;
		private readonly SplitContainer split;
		private readonly TextBox programText;
		private readonly Label stateLabel;
		private readonly bool fixedLayout;
		private bool loading;
		private DateTime runStart;

		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		public event EditMenuDefinitionChangeRequestEventHandler EditMenuDefinitionChangeRequest;
		public event EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler EditMenuDefinitionLBSelectionChangeRequest;
		public event EditMenuDefinitionInsertChangeRequestEventHandler EditMenuDefinitionInsertChangeRequest;
		public event EditMenuDefinitionDeleteChangeRequestEventHandler EditMenuDefinitionDeleteChangeRequest;
		public event EditMenuDefinitionCopyChangeRequestEventHandler EditMenuDefinitionCopyChangeRequest;
		public event EditMenuDefinitionCutChangeRequestEventHandler EditMenuDefinitionCutChangeRequest;
		public event EditMenuDefinitionPasteChangeRequestEventHandler EditMenuDefinitionPasteChangeRequest;
		public event DebugMenuDefinitionChangeRequestEventHandler DebugMenuDefinitionChangeRequest;
		public event DebugMenuDefinitionRunChangeRequestEventHandler DebugMenuDefinitionRunChangeRequest;
		public event DebugMenuDefinitionPauseChangeRequestEventHandler DebugMenuDefinitionPauseChangeRequest;
		public event DebugMenuDefinitionAbortChangeRequestEventHandler DebugMenuDefinitionAbortChangeRequest;
		public event DebugMenuDefinitionStepChangeRequestEventHandler DebugMenuDefinitionStepChangeRequest;
		public event DebugMenuDefinitionBreakChangeRequestEventHandler DebugMenuDefinitionBreakChangeRequest;
		public event DebugMenuDefinitionInspectChangeRequestEventHandler DebugMenuDefinitionInspectChangeRequest;

		internal ProgramEditorView(ProgramEditor editor, IApplicationTestProcedure procedure, string testName, bool fixedLayout)
		{
			this.editor = editor;
			this.procedure = procedure;
			this.fixedLayout = fixedLayout;
			Name = "programEditor";
			Size = new Size(600, 400);

			programText = new TextBox();
			programText.Name = "programText";
			programText.Multiline = true;
			programText.AcceptsReturn = true;
			programText.AcceptsTab = true;
			programText.WordWrap = false;
			programText.ScrollBars = ScrollBars.Both;
			programText.Dock = DockStyle.Fill;
			programText.Font = new Font(FontFamily.GenericMonospace, 10f);
			loading = true;
			programText.Text = string.Join("\r\n", procedure.Lines ?? new string[0]);
			loading = false;
			programText.TextChanged += ProgramText_TextChanged;
			programText.Enter += ProgramText_SelectionMayChange;
			programText.KeyUp += ProgramText_SelectionMayChange;
			programText.MouseUp += ProgramText_SelectionMayChange;

			stateLabel = new Label();
			stateLabel.Name = "stateLabel";
			stateLabel.Dock = DockStyle.Fill;
			stateLabel.Padding = new Padding(4);

			split = new SplitContainer();
			split.Name = "split";
			split.Orientation = Orientation.Horizontal;
			split.Dock = DockStyle.Fill;
			split.FixedPanel = FixedPanel.Panel2;
			split.IsSplitterFixed = fixedLayout;
			split.Panel1.Controls.Add(programText);
			split.Panel2.Controls.Add(stateLabel);
			Controls.Add(split);

			if (testName != null)
			{
				Label nameLabel = new Label();
				nameLabel.Name = "testNameLabel";
				nameLabel.Text = "Test: " + testName;
				nameLabel.Dock = DockStyle.Top;
				nameLabel.Height = 24;
				nameLabel.TextAlign = ContentAlignment.MiddleLeft;
				nameLabel.Font = new Font(Font, FontStyle.Bold);
				Controls.Add(nameLabel);
			}
			ResetLayout();
			ShowState();
		}

		/// <summary>Gives the state pane its default height again.</summary>
		internal void ResetLayout()
		{
			int distance = split.Height - split.SplitterWidth - StatePaneHeight;
			if (distance > split.Panel1MinSize)
			{
				split.SplitterDistance = distance;
			}
		}

		/// <summary>Shows the editor's state: read-only text and a state line while Debugging; sends the menu lists.</summary>
		internal void ShowState()
		{
			bool debugging = editor.EditorState == ProgramEditorState.Debugging;
			if (debugging && !programText.ReadOnly)
			{
				runStart = DateTime.Now;
			}
			programText.ReadOnly = debugging;
			if (debugging)
			{
				stateLabel.Text = "Debugging since " + runStart.ToLongTimeString() + " (" + ProgramLines().Length +
					" program lines). Debug > Abort ends the run.";
			}
			else if (editor.DebuggingLocked)
			{
				stateLabel.Text = "Editing. Debugging is locked.";
			}
			else
			{
				stateLabel.Text = "Editing. Debug > Run starts a debug run.";
			}
			SendMenuRequests();
		}

		private string[] ProgramLines()
		{
			string text = programText.Text;
			if (text.Length == 0)
			{
				return new string[0];
			}
			return text.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
		}

		private void ProgramText_TextChanged(object sender, EventArgs e)
		{
			if (loading)
			{
				return;
			}
			procedure.Lines = ProgramLines();
			SendEditMenuRequest();
		}

		private void ProgramText_SelectionMayChange(object sender, EventArgs e)
		{
			SendEditMenuRequest();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			PostMenuRequests();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			PostMenuRequests();
		}

		/// <summary>
		/// The host resets its menus after a tab page has become visible, so the lists are sent once the
		/// current message is done.
		/// </summary>
		private void PostMenuRequests()
		{
			if (Visible && IsHandleCreated && !IsDisposed)
			{
				BeginInvoke(new MethodInvoker(SendMenuRequests));
			}
		}

		private void SendMenuRequests()
		{
			if (IsDisposed || !Visible)
			{
				return;
			}
			if (DebugMenuDefinitionChangeRequest != null)
			{
				bool debugging = editor.EditorState == ProgramEditorState.Debugging;
				int run = !debugging && !editor.DebuggingLocked ? 1 : 0;
				int abort = debugging ? 1 : 0;
				DebugMenuDefinitionChangeRequest(new int[] { run, 0, abort, 0, 0, 0 }, this);
			}
			SendEditMenuRequest();
		}

		private void SendEditMenuRequest()
		{
			if (EditMenuChangeRequest == null || !programText.Focused)
			{
				return;
			}
			bool editable = !programText.ReadOnly;
			bool selected = programText.SelectionLength > 0;
			bool deletable = editable && (selected || programText.SelectionStart < programText.TextLength);
			EditMenuChangeRequest(new int[] {
				Flag(editable && selected), Flag(selected), Flag(editable), 0,
				Flag(deletable), 0, Flag(programText.TextLength > 0), 0, 0, 0 }, this);
		}

		private static int Flag(bool value)
		{
			return value ? 1 : 0;
		}

		#region IEditMenu (the text box)

		public void Cut()
		{
			if (!programText.ReadOnly)
			{
				programText.Cut();
			}
			SendEditMenuRequest();
		}

		public void Copy()
		{
			programText.Copy();
			SendEditMenuRequest();
		}

		public void Paste()
		{
			if (!programText.ReadOnly)
			{
				programText.Paste();
			}
			SendEditMenuRequest();
		}

		/// <summary>Deletes the selection, or the character after the caret (the menu item takes the Delete key).</summary>
		public void Delete()
		{
			if (programText.ReadOnly)
			{
				return;
			}
			if (programText.SelectionLength == 0)
			{
				int start = programText.SelectionStart;
				string text = programText.Text;
				if (start >= text.Length)
				{
					return;
				}
				programText.SelectionLength = string.CompareOrdinal(text, start, "\r\n", 0, 2) == 0 ? 2 : 1;
			}
			programText.SelectedText = string.Empty;
			SendEditMenuRequest();
		}

		public void DeleteAll()
		{
			if (!programText.ReadOnly)
			{
				programText.Clear();
			}
			SendEditMenuRequest();
		}

		/// <summary>Selects the line of the caret.</summary>
		void IEditMenu.Select()
		{
			string text = programText.Text;
			int caret = Math.Min(programText.SelectionStart, text.Length);
			int start = caret == 0 ? 0 : text.LastIndexOfAny(new char[] { '\r', '\n' }, caret - 1) + 1;
			int end = text.IndexOfAny(new char[] { '\r', '\n' }, caret);
			programText.Select(start, (end < 0 ? text.Length : end) - start);
			SendEditMenuRequest();
		}

		public void SelectAll()
		{
			programText.SelectAll();
			SendEditMenuRequest();
		}

		public void UnSelectAll()
		{
			programText.SelectionLength = 0;
			SendEditMenuRequest();
		}

		/// <summary>Program text has nothing to rename.</summary>
		public void Rename()
		{
		}

		/// <summary>Program text has no extended edit command.</summary>
		public void Extended()
		{
		}

		/// <summary>Program text has no remark flags.</summary>
		public void RemarkFlag()
		{
		}

		#endregion

		#region IDebugMenuCallbacks

		public void Run()
		{
			editor.Run();
		}

		public void Abort()
		{
			editor.Abort();
		}

		/// <summary>Pause, Step, Break and Inspect stay greyed: the stand-in's run executes no statements.</summary>
		public void Pause()
		{
		}

		public void Step()
		{
		}

		public void Break()
		{
		}

		public void Inspect()
		{
		}

		#endregion
	}
}
