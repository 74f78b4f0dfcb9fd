/*
 * Hosts an editor control under a menu strip whose Edit and Debug items are switched on and off by
 * the editor, and routes menu clicks back to it. The editor raises change requests that carry
 * enable flags or int arrays plus a callback interface. The handlers update the items and store
 * that interface in a field, and the click handlers later call into whatever interface is stored.
 * On load, a worker thread watches two named system events, "StaConsoleIdling" and
 * "StaConsoleBusy". Through EnableSaveClose it toggles the File menu and the window's Close
 * command, and OnFormClosing cancels user closes while they are disabled.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// tcREAE用Form
	/// </summary>
	public class TestCreationForm : AutoForm
	{
		// monitor thread
		private Thread monitor_console = null;
		//	sc_close = 0xf060
		private const int SC_CLOSE = 0xf060;
		// MenuItem's state for EnableMenuItem
		private const int MF_ENABLED = 0x00000000;
		/// <summary>
		/// Passed to EnableMenuItem for SC_CLOSE when EnableSaveClose(false) disables closing;
		/// MF_ENABLED is passed when closing is re-enabled.
		/// </summary>
		private const int MF_GREYED = 0x00000001;
		
		#region Menu処理のIF
		/// <summary>
		/// Edit click target for definition-editor requests; the handlers clear editMenu whenever
		/// they set this, and the reverse, so at most one of the two is non-null.
		/// </summary>
		IEditMenuDefinition definiEditMenu = null; 
		IEditMenu editMenu = null;
		/// <summary>
		/// Replaced by every debug request; the Debug click handlers do nothing while it is still
		/// null.
		/// </summary>
		IDebugMenuCallbacks debugMenu = null;
		/// <summary>
		/// Position i of this array matches position i of an 8-entry int array passed to
		/// MenuEdit_SelectEnable; the order is fixed in groupMenuItems.
		/// </summary>
		ToolStripMenuItem[] DefiniMenuItems_Edit; 
		ToolStripMenuItem[] MenuItems_Debug;
		/// <summary>
		/// 10 positions matching a 10-entry int array from EditMenuChangeRequest; positions 3, 7, 8
		/// and 9 hold dummyMenu.
		/// </summary>
		ToolStripMenuItem[] MenuItems_Edit;
		/// <summary>
		/// Created in the constructor only after groupMenuItems has run, so the dummy slots in
		/// MenuItems_Edit hold null rather than this item.
		/// </summary>
		ToolStripMenuItem dummyMenu = null;
		#endregion Menu処理のIF

		#region Component Designer generated code
		private IContainer components = null;
		private ApplicationTestDefinitionEditorUI editorUI;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuEdit;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Cut;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Copy;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Paste;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Delete;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Select;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_SelectAll;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Selection;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Line;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Block;
		private System.Windows.Forms.ToolStripMenuItem menuDebug;
		private System.Windows.Forms.ToolStripMenuItem menuDebug_Run;
		private System.Windows.Forms.ToolStripMenuItem menuDebug_Pause;
		private System.Windows.Forms.ToolStripMenuItem menuDebug_Abort;
		private System.Windows.Forms.ToolStripMenuItem menuDebug_Step;
		private System.Windows.Forms.ToolStripMenuItem menuDebug_Break;
		private System.Windows.Forms.ToolStripMenuItem menuDebug_Inspect;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuEdit_Insert;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem menuWindow;
		private System.Windows.Forms.ToolStripMenuItem menuWindow_ResetWindowLayout;
		#endregion
		
		/// <summary>
		/// Raised by the Window &gt; Reset Window Layout item with the form as sender.
		/// </summary>
		public event EventHandler ResetWindowLayoutClick;

		public ApplicationTestDefinitionEditorUI EditorUI
		{
			get { return editorUI; }
		}

		/// <summary>
		/// Write-only; true hides the Window menu and false shows it. The constructor starts with
		/// true, so the menu is hidden until a caller sets false.
		/// </summary>
		public bool FixedLayout
		{
			set
			{
				fixedLayout = value;
				if (fixedLayout)
				{
					this.menuWindow.Visible = false;
				}
				else
				{
					this.menuWindow.Visible = true;
				}
			}
		}
		private bool fixedLayout;

		/// <summary>
		/// InitializeComponent must run first, because groupMenuItems copies the item references
		/// into arrays and the subscriptions below dereference editorUI.
		/// </summary>
		public TestCreationForm()
		{
			InitializeComponent();

			// initialize menu items
			groupMenuItems();
			
			// Save is handled entirely by the editor; the form only forwards the click.
			saveToolStripMenuItem.Click +=new EventHandler( editorUI.parentForm_SaveInvoked );
			
			((ITestProfileEditorUIManipulator)
				editorUI.TestSpecUI.TestProfPane.Editor).TestNameChanged +=
				new EventHandler(Editor_TestNameChanged);
			
			// Each request carries the state to show plus the object whose methods the matching
			// menu clicks should later call.
			editorUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(editorUI_EditMenuChangeRequest);
			editorUI.EditMenuDefinitionChangeRequest += new EditMenuDefinitionChangeRequestEventHandler(editorUI_EditMenuDefinitionChangeRequest);
			editorUI.EditMenuDefinitionLBSelectionChangeRequest += new EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler(editorUI_EditMenuDefinitionLBSelectionChangeRequest);
			editorUI.EditMenuDefinitionInsertChangeRequest += new EditMenuDefinitionInsertChangeRequestEventHandler(editorUI_EditMenuDefinitionInsertChangeRequest);
			editorUI.EditMenuDefinitionDeleteChangeRequest += new EditMenuDefinitionDeleteChangeRequestEventHandler(editorUI_EditMenuDefinitionDeleteChangeRequest);
			editorUI.EditMenuDefinitionCopyChangeRequest += new EditMenuDefinitionCopyChangeRequestEventHandler(editorUI_EditMenuDefinitionCopyChangeRequest);
			editorUI.EditMenuDefinitionCutChangeRequest += new EditMenuDefinitionCutChangeRequestEventHandler(editorUI_EditMenuDefinitionCutChangeRequest);
			editorUI.EditMenuDefinitionPasteChangeRequest += new EditMenuDefinitionPasteChangeRequestEventHandler(editorUI_EditMenuDefinitionPasteChangeRequest);
			editorUI.DebugMenuDefinitionChangeRequest += new DebugMenuDefinitionChangeRequestEventHandler(editorUI_DebugMenuDefinitionChangeRequest);
			editorUI.DebugMenuDefinitionRunChangeRequest += new DebugMenuDefinitionRunChangeRequestEventHandler(editorUI_DebugMenuDefinitionRunChangeRequest);
			editorUI.DebugMenuDefinitionPauseChangeRequest += new DebugMenuDefinitionPauseChangeRequestEventHandler(editorUI_DebugMenuDefinitionPauseChangeRequest);
			editorUI.DebugMenuDefinitionAbortChangeRequest += new DebugMenuDefinitionAbortChangeRequestEventHandler(editorUI_DebugMenuDefinitionAbortChangeRequest);
			editorUI.DebugMenuDefinitionStepChangeRequest += new DebugMenuDefinitionStepChangeRequestEventHandler(editorUI_DebugMenuDefinitionStepChangeRequest);
			editorUI.DebugMenuDefinitionBreakChangeRequest += new DebugMenuDefinitionBreakChangeRequestEventHandler(editorUI_DebugMenuDefinitionBreakChangeRequest);
			editorUI.DebugMenuDefinitionInspectChangeRequest += new DebugMenuDefinitionInspectChangeRequestEventHandler(editorUI_DebugMenuDefinitionInspectChangeRequest);
			
			monitor_console = null;
			editMenu = null;
			definiEditMenu = null;
			debugMenu = null;
			// Assigned after groupMenuItems, so it never appears in MenuItems_Edit.
			dummyMenu = new ToolStripMenuItem();
			fixedLayout = true;
			menuWindow.Visible = false;
		}

		#region MenuItem変更EventHandle
		/// <summary>
		/// Applies list by position to Run, Pause, Abort, Step, Break and Inspect, then makes menu
		/// the Debug target.
		/// </summary>
		private void editorUI_DebugMenuDefinitionChangeRequest(int[] list, IDebugMenuCallbacks menu)
		{
			MenuDebug_SelectEnable(list);
			debugMenu = menu;
		}
		
		private void editorUI_DebugMenuDefinitionPauseChangeRequest(bool enable, IDebugMenuCallbacks menu)
		{
			menuDebug_Pause.Enabled = enable;
			debugMenu = menu;
		}

		private void editorUI_DebugMenuDefinitionInspectChangeRequest(bool enable, IDebugMenuCallbacks menu)
		{
			menuDebug_Inspect.Enabled = enable;
			debugMenu = menu;
		}

		private void editorUI_DebugMenuDefinitionBreakChangeRequest(bool enable, IDebugMenuCallbacks menu)
		{
			menuDebug_Break.Enabled = enable;
			debugMenu = menu;
		}

		private void editorUI_DebugMenuDefinitionStepChangeRequest(bool enable, IDebugMenuCallbacks menu)
		{
			menuDebug_Step.Enabled = enable;
			debugMenu = menu;
		}

		private void editorUI_DebugMenuDefinitionAbortChangeRequest(bool enable, IDebugMenuCallbacks menu)
		{
			menuDebug_Abort.Enabled = enable;
			debugMenu = menu;
		}

		private void editorUI_DebugMenuDefinitionRunChangeRequest(bool enable, IDebugMenuCallbacks menu)
		{
			menuDebug_Run.Enabled = enable;
			debugMenu = menu;
		}

		/// <summary>
		/// The Edit handlers that take one flag set a single item, switch the Edit target to the
		/// definition interface and drop editMenu.
		/// </summary>
		private void editorUI_EditMenuDefinitionPasteChangeRequest(bool enable, IEditMenuDefinition menu)
		{
			menuEdit_Paste.Enabled = enable;
			definiEditMenu = menu;
			editMenu = null;
		}

		private void editorUI_EditMenuDefinitionCutChangeRequest(bool enable, IEditMenuDefinition menu)
		{
			menuEdit_Cut.Enabled = enable;
			definiEditMenu = menu;
			editMenu = null;
		}

		private void editorUI_EditMenuDefinitionCopyChangeRequest(bool enable, IEditMenuDefinition menu)
		{
			menuEdit_Copy.Enabled = enable;
			definiEditMenu = menu;
			editMenu = null;
		}

		private void editorUI_EditMenuDefinitionDeleteChangeRequest(bool enable, IEditMenuDefinition menu)
		{
			menuEdit_Delete.Enabled = enable;
			definiEditMenu = menu;
			editMenu = null;
		}

		private void editorUI_EditMenuDefinitionInsertChangeRequest(bool enable, IEditMenuDefinition menu)
		{
			menuEdit_Insert.Enabled = enable;
			definiEditMenu = menu;
			editMenu = null;
		}

		/// <summary>
		/// Select and Select All are always disabled here. Line and Block are set as a pair, one
		/// checked and one not; a string other than "Line" or "Block" leaves both checks unchanged.
		/// </summary>
		private void editorUI_EditMenuDefinitionLBSelectionChangeRequest(string lineorBlock, bool enable, IEditMenuDefinition menu)
		{
			menuEdit_Select.Enabled = false;
			menuEdit_SelectAll.Enabled = false;
			menuEdit_Selection.Enabled = enable;
			if("Line"==lineorBlock)
			{
				menuEdit_Line.Checked = enable;
				menuEdit_Block.Checked = !enable;
			}
			if("Block"==lineorBlock)
			{
				menuEdit_Line.Checked = !enable;
				menuEdit_Block.Checked = enable;
			}
			definiEditMenu = menu;
			editMenu = null;
		}

		private void editorUI_EditMenuDefinitionChangeRequest(int[] list, IEditMenuDefinition menu)
		{
			MenuEdit_SelectEnable(list);
			definiEditMenu = menu;
			editMenu = null;
		}

		/// <summary>
		/// The only handler that sets editMenu; it clears definiEditMenu so Cut, Copy, Paste and
		/// Delete reach a single target.
		/// </summary>
		private void editorUI_EditMenuChangeRequest(int[] list, IEditMenu menu)
		{
			MenuEdit_SelectEnable(list);
			editMenu = menu;
			definiEditMenu = null;
		}
		#endregion MenuItem変更EventHandle

		#region Menu Item クリック時EventHandle
		private void menuItem_FileClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		private void menuItem_HelpIndex_Click(object sender, EventArgs e)
		{
			// A SystemException from the help viewer is shown as a message box instead of
			// propagating out of the click.
			try
			{
				HelpViewer.ShowMainHelp();
			}
			catch (SystemException caught)
			{
				MessageBox.Show(caught.Message);
			}
		}
		#endregion Menu Item クリック時EventHandle

		/// <summary>
		/// tcREEAのnameが変更されたときのevent
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Editor_TestNameChanged(object sender, System.EventArgs e)
		{
			// The window title follows the test name each time the editor reports a change.
			this.Text = ((ITestProfileEditorUIManipulator)
				editorUI.TestSpecUI.TestProfPane.Editor).TestName;
		}

		/// <summary>
		/// このFormのloadが完了したときのeventHandle
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// The null check keeps a second load from starting a second monitor thread.
			if (monitor_console == null)
			{
				monitor_console = new Thread(MonitorConsole);
				monitor_console.Start();
			}
			base.OnLoad(e);

		}

		/// <summary>
		/// このFormがclosedのときのeventHandle
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (monitor_console != null)
			{
				// Stops the monitor, which may be blocked in WaitOne; its finally block then
				// closes both event handles.
				monitor_console.Abort();
				monitor_console = null;
			}	
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Read by OnFormClosing and written only inside the delegate in EnableSaveClose, which
		/// runs on the UI thread.
		/// </summary>
		bool close_enabled = true;
		/// <summary>
		/// このFormが閉じるときのeventHandle
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only user-initiated closes are cancelled; other close reasons still pass while
			// close_enabled is false.
			if (e.CloseReason == CloseReason.UserClosing && !close_enabled)
				e.Cancel = true;

			base.OnFormClosing(e);
		}

		/// <summary>
		/// Called from the monitor thread, so the work is wrapped in a delegate and marshalled onto
		/// the UI thread.
		/// </summary>
		private void EnableSaveClose(bool enabled)
		{
			// Without a window handle, neither Invoke nor GetSystemMenu(Handle) can be used, so
			// the request is dropped.
			if (!IsHandleCreated)
				return;

			MethodInvoker enableSaveClose = delegate {
				// Acts only when the state changes, so repeated requests with the same value do
				// nothing.
				if (close_enabled != enabled)
				{
					// The system Close command is greyed or re-enabled only when
					// NativeMethods.IsWindows is true; the File menu and the flag change in every
					// case.
					if (NativeMethods.IsWindows) EnableMenuItem(GetSystemMenu(Handle, false), SC_CLOSE, enabled ? MF_ENABLED : MF_GREYED);
					fileToolStripMenuItem.Enabled = enabled;
					close_enabled = enabled;
				}
			};

			if (InvokeRequired)
			{
				// Invoke blocks the monitor thread until the UI thread has applied the change.
				Invoke(enableSaveClose);
				return;
			}

			enableSaveClose();
		}

		/// <summary>
		/// Monitor console thread. This thread observes named events created by the STA Console,
		/// and changes the enabled status of Save and Close accordingly.
		/// </summary>
		void MonitorConsole()
		{
			// Each constructor opens the named event if it exists and creates it otherwise; the
			// out flag tells which happened.
			bool idlingCreatedNew = true, busyCreatedNew = true;

			EventWaitHandle idlingNotifier = new EventWaitHandle(false, EventResetMode.ManualReset, "StaConsoleIdling", out idlingCreatedNew);
			EventWaitHandle busyNotifier = new EventWaitHandle(false, EventResetMode.ManualReset, "StaConsoleBusy", out busyCreatedNew);

			// A newly created event means no other process had made it, so there is nothing to
			// watch; the handles are closed and the thread ends at once.
			if (idlingCreatedNew || busyCreatedNew)
			{ // events were newly created here, so no console owns them; must be closed
				idlingNotifier.Close();
				busyNotifier.Close();

				return;
			}
			
			try
			{
				while (true)
				{
					// Polls with a zero timeout. When idling is signalled, Save and Close are
					// enabled and the thread blocks until busy is signalled; the busy branch
					// mirrors this in reverse.
					if (idlingNotifier.WaitOne(TimeSpan.Zero, true))
					{
						EnableSaveClose(true);
						busyNotifier.WaitOne();
					}

					if (busyNotifier.WaitOne(TimeSpan.Zero, true))
					{
						EnableSaveClose(false);
						idlingNotifier.WaitOne();
					}

					// The 250 ms sleep keeps the loop from spinning while neither manual-reset
					// event is signalled.
					Thread.Sleep(250);
				}
			}
			catch
			{
				// ignore it.
			}
			finally
			{
				// Runs on every exit, including the abort issued by OnFormClosed.
				idlingNotifier.Close();
				busyNotifier.Close();
			}
		}
		
		#region 内部メソッドおよびfunction
		/// <summary>
		/// An 8-entry list sets DefiniMenuItems_Edit by position; 1 enables an item and any other
		/// value disables it. For example, {1,0,1,0,0,0,1,0} enables Cut, Paste and Insert. Lists
		/// of other lengths change nothing.
		/// </summary>
		private void MenuEdit_SelectEnable(int[] list)
		{
			if(DefiniMenuItems_Edit.Length==list.Length)
			{
				for(int i=0;i<list.Length;i++)
				{
					if(1==list[i])
					{
						 DefiniMenuItems_Edit[i].Enabled = true;
					}
					else
					{
						DefiniMenuItems_Edit[i].Enabled = false;
					}
				}
			}

			// A 10-entry list first disables all eight definition items, then applies the list to
			// MenuItems_Edit and skips null slots. In {1,1,0,1,0,0,0,1,1,1}, only Cut and Copy end
			// up enabled, and Insert and Selection stay off.
			if(MenuItems_Edit.Length==list.Length)
			{
				initDefiniMenuItems();
				for(int i=0;i<list.Length;i++)
				{
					if(null!=MenuItems_Edit[i])
					{
						if(1==list[i])
						{
							MenuItems_Edit[i].Enabled = true;
						}
						else
						{
							MenuItems_Edit[i].Enabled = false;
						}
					}
				}
			}
					
		}

		/// <summary>
		/// Only a 6-entry list, in Run, Pause, Abort, Step, Break, Inspect order, is applied; other
		/// lengths are ignored.
		/// </summary>
		private void MenuDebug_SelectEnable(int[] list)
		{
			if(MenuItems_Debug.Length==list.Length)
			{
				for(int i=0;i<list.Length;i++)
				{
					if(1==list[i])
					{
						MenuItems_Debug[i].Enabled = true;
					}
					else
					{
						MenuItems_Debug[i].Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// The array orders here define what each index in the editor's int arrays means;
		/// reordering them changes which item each flag controls.
		/// </summary>
		private void groupMenuItems()
		{
			DefiniMenuItems_Edit = new ToolStripMenuItem[]
			{
				menuEdit_Cut,menuEdit_Copy,menuEdit_Paste,menuEdit_Delete,
				menuEdit_Select,menuEdit_SelectAll,menuEdit_Insert,menuEdit_Selection
			};

			MenuItems_Debug = new ToolStripMenuItem[]
			{
				menuDebug_Run, menuDebug_Pause, menuDebug_Abort,
				menuDebug_Step, menuDebug_Break, menuDebug_Inspect
			};

			MenuItems_Edit = new ToolStripMenuItem[]
			{
				menuEdit_Cut, menuEdit_Copy, menuEdit_Paste,
				dummyMenu, menuEdit_Delete, menuEdit_Select,
				menuEdit_SelectAll, dummyMenu, dummyMenu , dummyMenu
			};
		}

		/// <summary>
		/// Resets every item that DefiniMenuItems_Edit covers, so items absent from the 10-entry
		/// layout (Insert, Selection) end up disabled.
		/// </summary>
		private void initDefiniMenuItems()
		{
			menuEdit_Cut.Enabled = false;
			menuEdit_Copy.Enabled = false;
			menuEdit_Paste.Enabled = false;
			menuEdit_Delete.Enabled = false;
			menuEdit_Select.Enabled = false;
			menuEdit_SelectAll.Enabled = false;
			menuEdit_Insert.Enabled = false;
			menuEdit_Selection.Enabled = false;
		}
		#endregion 内部メソッドおよびfunction

		#region メニュークリックevent
		/// <summary>
		/// At most one of the two targets is set, so one Cut reaches a single editor.
		/// </summary>
		private void menuEdit_Cut_Click(object sender, EventArgs e)
		{
			if(null!=editMenu)
			{
				editMenu.Cut();
			}
			if(null!=definiEditMenu)
			{
				definiEditMenu.Cut();
			}
		}

		private void menuEdit_Copy_Click(object sender, EventArgs e)
		{
			if(null != editMenu)
			{
				editMenu.Copy();
			}
			if(null != definiEditMenu)
			{
				definiEditMenu.Copy();
			}
		}

		private void menuEdit_Paste_Click(object sender, EventArgs e)
		{
			if(null != editMenu)
			{
				editMenu.Paste();
			}
			if(null!=definiEditMenu)
			{
				definiEditMenu.Paste();
			}
		}

		private void menuEdit_Delete_Click(object sender, EventArgs e)
		{
			if(null != editMenu)
			{
				editMenu.Delete();
			}
			if(null!=definiEditMenu)
			{
				definiEditMenu.Delete();
			}
		}

		/// <summary>
		/// Select and Select All have no definition-editor counterpart and act only on editMenu.
		/// </summary>
		private void menuEdit_Select_Click(object sender, EventArgs e)
		{
			if(null != editMenu)
			{
				editMenu.Select();
			}
		}

		private void menuEdit_SelectAll_Click(object sender, EventArgs e)
		{
			if(null != editMenu)
			{
				editMenu.SelectAll();
			}
		}

		/// <summary>
		/// Insert exists only on the definition interface.
		/// </summary>
		private void menuEdit_Insert_Click(object sender, EventArgs e)
		{
			if(null!=definiEditMenu)
			{
				definiEditMenu.Insert();
			}
		}

		private void menuEdit_Line_Click(object sender, EventArgs e)
		{
			if(null != definiEditMenu)
			{
				// Acts only when Line is unchecked, so clicking the already checked item neither
				// toggles it off nor calls Line() again; Block below works the same way.
				if(CheckState.Unchecked == menuEdit_Line.CheckState)
				{
					menuEdit_Line.Checked = true;
					menuEdit_Block.Checked = false;
					definiEditMenu.Line();
				}
			}
		}

		private void menuEdit_Block_Click(object sender, EventArgs e)
		{
			if(null != definiEditMenu)
			{
				if(CheckState.Unchecked == menuEdit_Block.CheckState)
				{
					menuEdit_Line.Checked = false;
					menuEdit_Block.Checked = true;
					definiEditMenu.Block();
				}
			}
		}

		/// <summary>
		/// Each Debug click forwards to the last interface supplied by any debug request, or does
		/// nothing while none has arrived.
		/// </summary>
		private void menuDebug_Run_Click(object sender, EventArgs e)
		{
			if(null!=debugMenu)
			{
				debugMenu.Run();
			}
		}

		private void menuDebug_Pause_Click(object sender, EventArgs e)
		{
			if(null!=debugMenu)
			{
				debugMenu.Pause();
			}
		}

		private void menuDebug_Abort_Click(object sender, EventArgs e)
		{
			if(null!=debugMenu)
			{
				debugMenu.Abort();
			}
		}

		private void menuDebug_Step_Click(object sender, EventArgs e)
		{
			if(null!=debugMenu)
			{
				debugMenu.Step();
			}
		}

		private void menuDebug_Break_Click(object sender, EventArgs e)
		{
			if(null!=debugMenu)
			{
				debugMenu.Break();
			}
		}

		private void menuDebug_Inspect_Click(object sender, EventArgs e)
		{
			if(null!=debugMenu)
			{
				debugMenu.Inspect();
			}
		}

		#endregion

		private void menuItem_ResetWindowLayout_Click(object sender, EventArgs e)
		{
			// Raised with this window as sender.
			if (ResetWindowLayoutClick != null)
				ResetWindowLayoutClick(this, e);
		}

	    /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// All cleanup is left to the base class.
			base.Dispose( disposing );
		}

		// thse two method for EnableMenuItem
		[DllImport("user32.dll", SetLastError = true)]
		static extern IntPtr GetSystemMenu(IntPtr hWnd, bool revert);
		/// <summary>
		/// Greys or re-enables SC_CLOSE in the system menu obtained by GetSystemMenu;
		/// EnableSaveClose is the only caller.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		static extern int EnableMenuItem(IntPtr hWndMenu, int itemID, int enable);

		#region Windows generated code (Designer)
		
		/// <summary>
		/// Edit and Debug items start disabled, so nothing is clickable until the editor sends a
		/// request; Line starts checked so the Line/Block pair begins with exactly one check.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestCreationForm));
			this.editorUI = new Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestDefinitionEditorUI();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Cut = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Paste = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Select = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Insert = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Selection = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Line = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit_Block = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug_Run = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug_Pause = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug_Abort = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug_Step = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug_Break = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug_Inspect = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.menuWindow_ResetWindowLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();

			//
			// menuWindow
			//
			this.menuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuWindow_ResetWindowLayout});
			this.menuWindow.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.menuWindow.Name = "menuWindow";
			this.menuWindow.Size = new System.Drawing.Size(41, 20);
			this.menuWindow.Text = "&Window";
			this.menuWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// menuWindow_ResetWindowLayout
			//
			this.menuWindow_ResetWindowLayout.BackColor = System.Drawing.SystemColors.Menu;
			this.menuWindow_ResetWindowLayout.Enabled = true;
			this.menuWindow_ResetWindowLayout.Name = "menuWindow_ResetWindowLayout";
			this.menuWindow_ResetWindowLayout.Size = new System.Drawing.Size(173, 22);
			this.menuWindow_ResetWindowLayout.Text = "&Reset Window Layout";
			this.menuWindow_ResetWindowLayout.Click += new System.EventHandler(this.menuItem_ResetWindowLayout_Click);

			// 
			// editorUI
			// 
			this.editorUI.AutoScroll = true;
			this.editorUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editorUI.Location = new System.Drawing.Point(0, 22);
			this.editorUI.Name = "editorUI";
			this.editorUI.Size = new System.Drawing.Size(952, 540);
			this.editorUI.TabIndex = 1;
			this.editorUI.TestContentsUI = null;

			//
			// menuStrip
			// 
			this.menuStrip.AutoSize = false;
			this.menuStrip.BackColor = System.Drawing.SystemColors.Menu;
			this.menuStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip.BackgroundImage")));
			this.menuStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.menuStrip.GripMargin = new System.Windows.Forms.Padding(0);
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.menuEdit,
            this.menuDebug,
			this.menuWindow,
            this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Padding = new System.Windows.Forms.Padding(6, 0, 0, 2);
			this.menuStrip.Size = new System.Drawing.Size(952, 22);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
			this.toolStripSeparator1,
            this.closeToolStripMenuItem});
			this.fileToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.fileToolStripMenuItem.Text = "&File";
			this.fileToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.BackColor = System.Drawing.SystemColors.Menu;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.saveToolStripMenuItem.Text = "&Save";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.BackColor = System.Drawing.SystemColors.Menu;
			this.toolStripSeparator1.ForeColor = System.Drawing.SystemColors.Menu;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// CloseToolStripMenuItem
			// 
			this.closeToolStripMenuItem.BackColor = System.Drawing.SystemColors.Menu;
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.closeToolStripMenuItem.Text = "&Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.menuItem_FileClose_Click);
			// 
			// menuEdit
			// 
			this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEdit_Cut,
            this.menuEdit_Copy,
            this.menuEdit_Paste,
            this.menuEdit_Delete,
            this.menuEdit_Select,
            this.menuEdit_SelectAll,
            this.menuEdit_Insert,
			this.toolStripSeparator2,
            this.menuEdit_Selection});
			this.menuEdit.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.menuEdit.Name = "menuEdit";
			this.menuEdit.Size = new System.Drawing.Size(41, 20);
			this.menuEdit.Text = "&Edit";
			this.menuEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// menuEdit_Cut
			// 
			this.menuEdit_Cut.BackColor = System.Drawing.SystemColors.Menu;
			this.menuEdit_Cut.Enabled = false;
			this.menuEdit_Cut.Name = "menuEdit_Cut";
			this.menuEdit_Cut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
			this.menuEdit_Cut.Size = new System.Drawing.Size(173, 22);
			this.menuEdit_Cut.Text = "Cu&t";
			this.menuEdit_Cut.Click += new System.EventHandler(this.menuEdit_Cut_Click);
			// 
			// menuEdit_Copy
			// 
			this.menuEdit_Copy.BackColor = System.Drawing.SystemColors.Menu;
			this.menuEdit_Copy.Enabled = false;
			this.menuEdit_Copy.Name = "menuEdit_Copy";
			this.menuEdit_Copy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
			this.menuEdit_Copy.Size = new System.Drawing.Size(173, 22);
			this.menuEdit_Copy.Text = "&Copy";
			this.menuEdit_Copy.Click += new System.EventHandler(this.menuEdit_Copy_Click);
			// 
			// menuEdit_Paste
			// 
			this.menuEdit_Paste.BackColor = System.Drawing.SystemColors.Menu;
			this.menuEdit_Paste.Enabled = false;
			this.menuEdit_Paste.Name = "menuEdit_Paste";
			this.menuEdit_Paste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
			this.menuEdit_Paste.Size = new System.Drawing.Size(173, 22);
			this.menuEdit_Paste.Text = "&Paste";
			this.menuEdit_Paste.Click += new System.EventHandler(this.menuEdit_Paste_Click);
			// 
			// menuEdit_Delete
			// 
			this.menuEdit_Delete.BackColor = System.Drawing.SystemColors.Menu;
			this.menuEdit_Delete.Enabled = false;
			this.menuEdit_Delete.Name = "menuEdit_Delete";
			this.menuEdit_Delete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.menuEdit_Delete.Size = new System.Drawing.Size(173, 22);
			this.menuEdit_Delete.Text = "&Delete";
			this.menuEdit_Delete.Click += new System.EventHandler(this.menuEdit_Delete_Click);
			// 
			// menuEdit_Select
			// 
			this.menuEdit_Select.BackColor = System.Drawing.SystemColors.Menu;
			this.menuEdit_Select.Enabled = false;
			this.menuEdit_Select.Name = "menuEdit_Select";
			this.menuEdit_Select.Size = new System.Drawing.Size(173, 22);
			this.menuEdit_Select.Text = "&Select";
			this.menuEdit_Select.Click += new System.EventHandler(this.menuEdit_Select_Click);
			// 
			// menuEdit_SelectAll
			// 
			this.menuEdit_SelectAll.BackColor = System.Drawing.SystemColors.Menu;
			this.menuEdit_SelectAll.Enabled = false;
			this.menuEdit_SelectAll.Name = "menuEdit_SelectAll";
			this.menuEdit_SelectAll.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
			this.menuEdit_SelectAll.Size = new System.Drawing.Size(173, 22);
			this.menuEdit_SelectAll.Text = "Select &All";
			this.menuEdit_SelectAll.Click += new System.EventHandler(this.menuEdit_SelectAll_Click);
			// 
			// menuEdit_Insert
			// 
			this.menuEdit_Insert.BackColor = System.Drawing.SystemColors.Menu;
			this.menuEdit_Insert.Enabled = false;
			this.menuEdit_Insert.Name = "menuEdit_Insert";
			this.menuEdit_Insert.Size = new System.Drawing.Size(173, 22);
			this.menuEdit_Insert.Text = "&Insert";
			this.menuEdit_Insert.Click += new System.EventHandler(this.menuEdit_Insert_Click);
			// 
			// menuEdit_Selection
			// 
			this.menuEdit_Selection.BackColor = System.Drawing.SystemColors.Menu;
			this.menuEdit_Selection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEdit_Line,
            this.menuEdit_Block});
			this.menuEdit_Selection.Enabled = false;
			this.menuEdit_Selection.Name = "menuEdit_Selection";
			this.menuEdit_Selection.Size = new System.Drawing.Size(173, 22);
			this.menuEdit_Selection.Text = "Selectio&n";
			// 
			// menuEdit_Line
			// 
			this.menuEdit_Line.Checked = true;
			this.menuEdit_Line.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuEdit_Line.Name = "menuEdit_Line";
			this.menuEdit_Line.Size = new System.Drawing.Size(152, 22);
			this.menuEdit_Line.Text = "&Line";
			this.menuEdit_Line.Click += new System.EventHandler(this.menuEdit_Line_Click);
			// 
			// menuEdit_Block
			// 
			this.menuEdit_Block.Name = "menuEdit_Block";
			this.menuEdit_Block.Size = new System.Drawing.Size(152, 22);
			this.menuEdit_Block.Text = "&Block";
			this.menuEdit_Block.Click += new System.EventHandler(this.menuEdit_Block_Click);
			// 
			// menuDebug
			// 
			this.menuDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDebug_Run,
            this.menuDebug_Pause,
            this.menuDebug_Abort,
            this.menuDebug_Step,
            this.menuDebug_Break,
			this.toolStripSeparator3,
            this.menuDebug_Inspect});
			this.menuDebug.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.menuDebug.Name = "menuDebug";
			this.menuDebug.Size = new System.Drawing.Size(56, 20);
			this.menuDebug.Text = "&Debug";
			this.menuDebug.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// menuDebug_Run
			// 
			this.menuDebug_Run.BackColor = System.Drawing.SystemColors.Menu;
			this.menuDebug_Run.Enabled = false;
			this.menuDebug_Run.Name = "menuDebug_Run";
			this.menuDebug_Run.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.menuDebug_Run.Size = new System.Drawing.Size(201, 22);
			this.menuDebug_Run.Text = "&Run";
			this.menuDebug_Run.Click += new System.EventHandler(this.menuDebug_Run_Click);
			// 
			// menuDebug_Pause
			// 
			this.menuDebug_Pause.BackColor = System.Drawing.SystemColors.Menu;
			this.menuDebug_Pause.Enabled = false;
			this.menuDebug_Pause.Name = "menuDebug_Pause";
			this.menuDebug_Pause.Size = new System.Drawing.Size(201, 22);
			this.menuDebug_Pause.Text = "&Pause";
			this.menuDebug_Pause.Click += new System.EventHandler(this.menuDebug_Pause_Click);
			// 
			// menuDebug_Abort
			// 
			this.menuDebug_Abort.BackColor = System.Drawing.SystemColors.Menu;
			this.menuDebug_Abort.Enabled = false;
			this.menuDebug_Abort.Name = "menuDebug_About";
			this.menuDebug_Abort.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F5;
			this.menuDebug_Abort.Size = new System.Drawing.Size(201, 22);
			this.menuDebug_Abort.Text = "&Abort";
			this.menuDebug_Abort.Click += new System.EventHandler(this.menuDebug_Abort_Click);
			// 
			// menuDebug_Step
			// 
			this.menuDebug_Step.BackColor = System.Drawing.SystemColors.Menu;
			this.menuDebug_Step.Enabled = false;
			this.menuDebug_Step.Name = "menuDebug_Step";
			this.menuDebug_Step.ShortcutKeys = System.Windows.Forms.Keys.F10;
			this.menuDebug_Step.Size = new System.Drawing.Size(201, 22);
			this.menuDebug_Step.Text = "&Step";
			this.menuDebug_Step.Click += new System.EventHandler(this.menuDebug_Step_Click);
			// 
			// menuDebug_Break
			// 
			this.menuDebug_Break.BackColor = System.Drawing.SystemColors.Menu;
			this.menuDebug_Break.Enabled = false;
			this.menuDebug_Break.Name = "menuDebug_Break";
			this.menuDebug_Break.ShortcutKeys = System.Windows.Forms.Keys.F9;
			this.menuDebug_Break.Size = new System.Drawing.Size(201, 22);
			this.menuDebug_Break.Text = "Toggle &Breakpoint";
			this.menuDebug_Break.Click += new System.EventHandler(this.menuDebug_Break_Click);
			// 
			// menuDebug_Inspect
			// 
			this.menuDebug_Inspect.BackColor = System.Drawing.SystemColors.Menu;
			this.menuDebug_Inspect.Enabled = false;
			this.menuDebug_Inspect.Name = "menuDebug_Inspect";
			this.menuDebug_Inspect.Size = new System.Drawing.Size(201, 22);
			this.menuDebug_Inspect.Text = "&Inspect...";
			this.menuDebug_Inspect.Click += new System.EventHandler(this.menuDebug_Inspect_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem});
			this.helpToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			this.helpToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// contentsToolStripMenuItem
			// 
			this.contentsToolStripMenuItem.BackColor = System.Drawing.SystemColors.Menu;
			this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
			this.contentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.contentsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.contentsToolStripMenuItem.Text = "&Contents...";
			this.contentsToolStripMenuItem.Click += new System.EventHandler(this.menuItem_HelpIndex_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.BackColor = System.Drawing.SystemColors.Menu;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(170, 6);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.BackColor = System.Drawing.SystemColors.Menu;
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(198, 6);
			// 
			// TestCreationForm
			// 
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(952, 562);
			this.Controls.Add(this.editorUI);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip;
			this.MinimumSize = new System.Drawing.Size(920, 600);
			this.Name = "TestCreationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "(Untitled)";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
	
}
