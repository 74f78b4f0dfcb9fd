#region namespace references

/* Library references */

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Scripting.Operation;

#endregion

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// ApplicationTestDefinitionEditorUI class provides GUI for creating 
    /// a test procedure.
    /// </summary>
    public class ApplicationTestDefinitionEditorUI : UserControl
    {
        /// <summary>
        /// Win32 extended window style that makes the window paint itself and all its child windows
        /// bottom-to-top with double buffering; CreateParams adds it to this control's window.
        /// </summary>
        private const int WS_EX_COMPOSITED = 0x02000000;

        /// <summary>
        /// Signature for a parameterless callback that answers with a bool.
        /// </summary>
        public delegate bool checkReadOnly();

        /// <summary>
        /// Public delegate field rather than an event, so a caller sets it with = and that replaces
        /// any delegate set earlier.
        /// </summary>
        public checkReadOnly CheckReadOnly;

        /// <summary>
        /// The hosted contents control seen through its editor interface; set by
        /// testContentsUI_MenuChange and read by testContentsUI_MenuRelease to detach the same
        /// handlers later.
        /// </summary>
        private IProgramEditorControl programEditor;
        /// <summary>
        /// Control shown on the Contents page, supplied from outside through TestContentsUI; it
        /// must implement IProgramEditorControl, because testContentsUI_MenuChange casts it to that
        /// interface.
        /// </summary>
        private Control testContentsUI;

        /// <summary>
        /// Stays null here, so Dispose skips components.Dispose and relies on base.Dispose for the
        /// child controls.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the Specification, Contents and Output pages, added in that order by
        /// InitializeComponent; handlers compare the selected page with these fields by reference.
        /// </summary>
        private TabControl mainTabControl;
        private TabPage TestSpecTabPage;
        private TabPage TestContentsTabPage;
        private TabPage TestOutputTabPage;
        private TestSpecificationPageUI testspecUI;
        private TestOutputPageUI testoutputUI;

        /// <summary>
        /// Private backing events for the public add/remove events below; the private handlers
        /// re-raise on them whatever the hosted program editor requests.
        /// </summary>
        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
        private event EditMenuDefinitionChangeRequestEventHandler editMenuDefinitionChangeRequest;
        private event EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler editMenuDefinitionLineorBlockSelectionChangeRequest;
        private event EditMenuDefinitionInsertChangeRequestEventHandler editMenuDefinitionInsertChangeRequest;
        private event EditMenuDefinitionDeleteChangeRequestEventHandler editMenuDefinitionDeleteChangeRequest;
        private event EditMenuDefinitionCopyChangeRequestEventHandler editMenuDefinitionCopyChangeRequest;
        private event EditMenuDefinitionCutChangeRequestEventHandler editMenuDefinitionCutChangeRequest;
        private event EditMenuDefinitionPasteChangeRequestEventHandler editMenuDefinitionPasteChangeRequest;
        private event DebugMenuDefinitionChangeRequestEventHandler debugMenuDefinitionChangeRequest;
        private event DebugMenuDefinitionRunChangeRequestEventHandler debugMenuDefinitionRunChangeRequest;
        private event DebugMenuDefinitionPauseChangeRequestEventHandler debugMenuDefinitionPauseChangeRequest;
        private event DebugMenuDefinitionAbortChangeRequestEventHandler debugMenuDefinitionAbortChangeRequest;
        private event DebugMenuDefinitionStepChangeRequestEventHandler debugMenuDefinitionStepChangeRequest;
        private event DebugMenuDefinitionBreakChangeRequestEventHandler debugMenuDefinitionBreakChangeRequest;
        private event DebugMenuDefinitionInspectChangeRequestEventHandler debugMenuDefinitionInspectChangeRequest;

        // create a MenuState list.
        private MenuStateList stateList = new MenuStateList();

        /// <summary>
        /// Constructs a new instance of the ApplicationTestDefinitionEditorUI class.
        /// </summary>
        public ApplicationTestDefinitionEditorUI()
        {
            // Must run first: the handlers attached below hang off controls that
            // InitializeComponent creates, and these fields are null before it runs.
            InitializeComponent();

            /* custom handlers for menu support */
            this.mainTabControl.SelectedIndexChanged += new EventHandler(mainTabControl_SelectedIndexChanged);
            // The Specification and Output pages send their edit menu requests into changeMenu;
            // the Contents control is wired later, when TestContentsUI is set.
            this.testspecUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(testspecUI_EditMenuChangeRequest);
            this.testoutputUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(testoutputUI_EditMenuChangeRequest);
        }

        #region Properties

        /// <summary>
        /// Read-only access to the Specification page created by InitializeComponent.
        /// </summary>
        public TestSpecificationPageUI TestSpecUI
        {
            get { return this.testspecUI; }
        }

        /// <summary>
        /// Setting a control hosts it on the Contents page and forwards its menu requests; setting
        /// null removes the current control. Setting the same control twice removes and re-adds it,
        /// so its handlers stay attached exactly once.
        /// </summary>
        public Control TestContentsUI
        {
            get { return this.testContentsUI; }
            set
            {
                if (value != null)
                {
                    // A control already on the page leaves it, and its menu requests are no longer
                    // forwarded.
                    if (this.testContentsUI != null)
                    {
                        // Release must happen before the field is reassigned, because
                        // testContentsUI_MenuRelease detaches through programEditor, which still
                        // refers to the outgoing control here.
                        this.TestContentsTabPage.Controls.Remove(this.testContentsUI);
                        testContentsUI_MenuRelease();
                    }
                    // Assign before testContentsUI_MenuChange: that method casts the
                    // testContentsUI field, not its argument.
                    this.testContentsUI = value;
                    // Fills the Contents page, whose own size comes from InitializeComponent.
                    this.testContentsUI.Dock = DockStyle.Fill;
                    // If the control does not implement IProgramEditorControl, the cast inside
                    // throws before the control is added to the page.
                    testContentsUI_MenuChange(this.testContentsUI);
                    this.TestContentsTabPage.Controls.Add(this.testContentsUI);
                    // Skips the removal branch below, which is only for a null value.
                    return;
                }
                // A null value when nothing is hosted changes nothing.
                if (this.testContentsUI != null)
                {
                    this.TestContentsTabPage.Controls.Remove(this.testContentsUI);
                    testContentsUI_MenuRelease();
                    this.testContentsUI = null;
                }
            }
        }

        /// <summary>
        /// Read-only access to the Output page created by InitializeComponent.
        /// </summary>
        public TestOutputPageUI TestOutputUI
        {
            get { return this.testoutputUI; }
        }

        /// <summary>
        /// Window creation parameters with WS_EX_COMPOSITED added at run time on Windows with OS
        /// major version 6 or higher.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Example: a major version of 5 returns the base parameters unchanged, with no
                // composited painting.
                if (Environment.OSVersion.Version.Major < 6)
                {
                    return cp;
                }
                // In the Visual Studio designer the base parameters are used as they are.
                if (this.DesignMode)
                {
                    return cp;
                }
                // OR keeps every extended style the base class already set.
                cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by mainTabControl_SelectedIndexChanged when the Specification page becomes
        /// selected.
        /// </summary>
        public event EventHandler TestSpecPageFocused;

        /// <summary>
        /// With no subscribers nothing is raised.
        /// </summary>
        protected void OnTestSpecPageFocused(EventArgs e)
        {
            if (TestSpecPageFocused != null)
            {
                TestSpecPageFocused(this, e);
            }
        }

        /// <summary>
        /// Raised when the Contents page becomes selected, after the edit and debug definition
        /// menus are reset.
        /// </summary>
        public event EventHandler TestContentsPageFocused;

        protected void OnTestContentsPageFocused(EventArgs e)
        {
            if (TestContentsPageFocused != null)
            {
                TestContentsPageFocused(this, e);
            }
        }

        /// <summary>
        /// Raised when the Output page becomes selected, after the menu reset.
        /// </summary>
        public event EventHandler TestOutputPageFocused;

        protected void OnTestOutputPageFocused(EventArgs e)
        {
            if (TestOutputPageFocused != null)
            {
                TestOutputPageFocused(this, e);
            }
        }

        /// <summary>
        /// One handler subscribes to the Validating event of both the Specification and Output
        /// pages; the Contents page is not included. The handler's sender tells which page is
        /// validating, and setting Cancel on the CancelEventArgs keeps focus on that page.
        /// </summary>
        public event CancelEventHandler TabPageValidating
        {
            add
            {
                this.TestSpecTabPage.Validating += value;
                this.TestOutputTabPage.Validating += value;
            }
            remove
            {
                // Removal detaches from both pages, so a handler added once is fully removed by
                // one removal.
                this.TestOutputTabPage.Validating -= value;
                this.TestSpecTabPage.Validating -= value;
            }
        }

        /// <summary>
        /// Tells the owner that the definition passed validation and may be saved.
        /// </summary>
        public event EventHandler DefinitionSave;

        /// <summary>
        /// Raised only from parentForm_SaveInvoked, after ValidateTestContents has returned
        /// true.
        /// </summary>
        protected void OnDefinitionSave(EventArgs e)
        {
            if (DefinitionSave != null)
            {
                DefinitionSave(this, e);
            }
        }

        /// <summary>
        /// Subscribers receive edit menu requests from all three pages, funneled through
        /// changeMenu.
        /// </summary>
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            add { editMenuChangeRequest += value; }
            remove { editMenuChangeRequest -= value; }
        }

        /// <summary>
        /// Public name differs from the backing field; it carries the line-or-block selection
        /// requests of the program editor.
        /// </summary>
        public event EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler EditMenuDefinitionLBSelectionChangeRequest
        {
            add { editMenuDefinitionLineorBlockSelectionChangeRequest += value; }
            remove { editMenuDefinitionLineorBlockSelectionChangeRequest -= value; }
        }

        public event EditMenuDefinitionChangeRequestEventHandler EditMenuDefinitionChangeRequest
        {
            add { editMenuDefinitionChangeRequest += value; }
            remove { editMenuDefinitionChangeRequest -= value; }
        }

        public event EditMenuDefinitionInsertChangeRequestEventHandler EditMenuDefinitionInsertChangeRequest
        {
            add { editMenuDefinitionInsertChangeRequest += value; }
            remove { editMenuDefinitionInsertChangeRequest -= value; }
        }

        public event EditMenuDefinitionDeleteChangeRequestEventHandler EditMenuDefinitionDeleteChangeRequest
        {
            add { editMenuDefinitionDeleteChangeRequest += value; }
            remove { editMenuDefinitionDeleteChangeRequest -= value; }
        }

        public event EditMenuDefinitionCopyChangeRequestEventHandler EditMenuDefinitionCopyChangeRequest
        {
            add { editMenuDefinitionCopyChangeRequest += value; }
            remove { editMenuDefinitionCopyChangeRequest -= value; }
        }

        public event EditMenuDefinitionCutChangeRequestEventHandler EditMenuDefinitionCutChangeRequest
        {
            add { editMenuDefinitionCutChangeRequest += value; }
            remove { editMenuDefinitionCutChangeRequest -= value; }
        }

        public event EditMenuDefinitionPasteChangeRequestEventHandler EditMenuDefinitionPasteChangeRequest
        {
            add { editMenuDefinitionPasteChangeRequest += value; }
            remove { editMenuDefinitionPasteChangeRequest -= value; }
        }

        /// <summary>
        /// Debug menu events mirror the edit menu events: each is filled only by the matching
        /// programEditor handler, and the general one also by the reset on tab change.
        /// </summary>
        public event DebugMenuDefinitionChangeRequestEventHandler DebugMenuDefinitionChangeRequest
        {
            add { debugMenuDefinitionChangeRequest += value; }
            remove { debugMenuDefinitionChangeRequest -= value; }
        }

        public event DebugMenuDefinitionRunChangeRequestEventHandler DebugMenuDefinitionRunChangeRequest
        {
            add { debugMenuDefinitionRunChangeRequest += value; }
            remove { debugMenuDefinitionRunChangeRequest -= value; }
        }

        public event DebugMenuDefinitionPauseChangeRequestEventHandler DebugMenuDefinitionPauseChangeRequest
        {
            add { debugMenuDefinitionPauseChangeRequest += value; }
            remove { debugMenuDefinitionPauseChangeRequest -= value; }
        }

        public event DebugMenuDefinitionAbortChangeRequestEventHandler DebugMenuDefinitionAbortChangeRequest
        {
            add { debugMenuDefinitionAbortChangeRequest += value; }
            remove { debugMenuDefinitionAbortChangeRequest -= value; }
        }

        public event DebugMenuDefinitionStepChangeRequestEventHandler DebugMenuDefinitionStepChangeRequest
        {
            add { debugMenuDefinitionStepChangeRequest += value; }
            remove { debugMenuDefinitionStepChangeRequest -= value; }
        }

        public event DebugMenuDefinitionBreakChangeRequestEventHandler DebugMenuDefinitionBreakChangeRequest
        {
            add { debugMenuDefinitionBreakChangeRequest += value; }
            remove { debugMenuDefinitionBreakChangeRequest -= value; }
        }

        public event DebugMenuDefinitionInspectChangeRequestEventHandler DebugMenuDefinitionInspectChangeRequest
        {
            add { debugMenuDefinitionInspectChangeRequest += value; }
            remove { debugMenuDefinitionInspectChangeRequest -= value; }
        }

        #endregion

        #region Event Handling fo Edit and Debug Menu Support

        /// <summary>
        /// Shared sink for the edit menu requests of the Specification, Output and Contents
        /// controls; without subscribers the request is dropped.
        /// </summary>
        private void changeMenu(int[] list, IEditMenu menu) 
        {
            if (editMenuChangeRequest != null)
            {
                editMenuChangeRequest(list, menu);
            }
        }

        /// <summary>
        /// Method will be called when the tab control changes.
        /// </summary>
        /// <param name="sender">
        /// An <see cref="Object"/> that contains the event data.
        /// </param>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void mainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected page is looked up by index and compared by reference with the three
            // page fields below.
            TabPage focusPage = this.mainTabControl.TabPages[this.mainTabControl.SelectedIndex];

            /* Reset the edit and debug definition menus. */
            if (this.editMenuDefinitionChangeRequest != null)
            {
                // The reset passes a null menu, which sets it apart from the program editor's own
                // definition requests; it runs before the focus events, so a handler reacting to
                // focus sees the init state and can change it afterwards.
                this.editMenuDefinitionChangeRequest(this.stateList.EditMenuDefinitionInitState, null);
            }
            if (this.debugMenuDefinitionChangeRequest != null)
            {
                this.debugMenuDefinitionChangeRequest(this.stateList.DebugMenuDefinitionInitState, null);
            }

            // Each page is compared separately; only the page that matches gets its focus event.
            if (focusPage == TestSpecTabPage)
            {
                OnTestSpecPageFocused(e);
            }            
            if (focusPage == TestContentsTabPage)
            {
                OnTestContentsPageFocused(e);
            }
            if (focusPage == TestOutputTabPage)
            {
                OnTestOutputPageFocused(e);
            }
            
        }

        /// <summary>
        /// Subscribes to every menu event of the hosted editor, so outer subscribers only listen on
        /// this control whichever editor is hosted. Must be paired with testContentsUI_MenuRelease
        /// before the control is replaced.
        /// </summary>
        private void testContentsUI_MenuChange(Control control)
        {
            // Cast the control to IProgramEditorControl
            programEditor     = (IProgramEditorControl)testContentsUI;


            /* menu support */
            programEditor.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(programEditor_EditMenuChangeRequest);
            // Definition requests come from the editor with its own menu object, whereas the
            // tab-change reset sends the same backing event a null menu.
            programEditor.EditMenuDefinitionChangeRequest += new EditMenuDefinitionChangeRequestEventHandler(programEditor_EditMenuDefinitionChangeRequest);
            programEditor.EditMenuDefinitionLBSelectionChangeRequest += new EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler(programEditor_EditMenuDefinitionLBSelectionChangeRequest);
            programEditor.EditMenuDefinitionInsertChangeRequest += new EditMenuDefinitionInsertChangeRequestEventHandler(programEditor_EditMenuDefinitionInsertChangeRequest);
            programEditor.EditMenuDefinitionDeleteChangeRequest += new EditMenuDefinitionDeleteChangeRequestEventHandler(programEditor_EditMenuDefinitionDeleteChangeRequest);
            programEditor.EditMenuDefinitionCopyChangeRequest += new EditMenuDefinitionCopyChangeRequestEventHandler(programEditor_EditMenuDefinitionCopyChangeRequest);
            programEditor.EditMenuDefinitionCutChangeRequest += new EditMenuDefinitionCutChangeRequestEventHandler(programEditor_EditMenuDefinitionCutChangeRequest);
            programEditor.EditMenuDefinitionPasteChangeRequest += new EditMenuDefinitionPasteChangeRequestEventHandler(programEditor_EditMenuDefinitionPasteChangeRequest);

            // The seven debug events follow the same pattern as the edit events above.
            programEditor.DebugMenuDefinitionChangeRequest += new DebugMenuDefinitionChangeRequestEventHandler(programEditor_DebugMenuDefinitionChangeRequest);
            programEditor.DebugMenuDefinitionRunChangeRequest += new DebugMenuDefinitionRunChangeRequestEventHandler(programEditor_DebugMenuDefinitionRunChangeRequest);
            programEditor.DebugMenuDefinitionPauseChangeRequest += new DebugMenuDefinitionPauseChangeRequestEventHandler(programEditor_DebugMenuDefinitionPauseChangeRequest);
            programEditor.DebugMenuDefinitionAbortChangeRequest += new DebugMenuDefinitionAbortChangeRequestEventHandler(programEditor_DebugMenuDefinitionAbortChangeRequest);
            programEditor.DebugMenuDefinitionStepChangeRequest += new DebugMenuDefinitionStepChangeRequestEventHandler(programEditor_DebugMenuDefinitionStepChangeRequest);
            programEditor.DebugMenuDefinitionBreakChangeRequest += new DebugMenuDefinitionBreakChangeRequestEventHandler(programEditor_DebugMenuDefinitionBreakChangeRequest);
            programEditor.DebugMenuDefinitionInspectChangeRequest += new DebugMenuDefinitionInspectChangeRequestEventHandler(programEditor_DebugMenuDefinitionInspectChangeRequest);            
        }

        /// <summary>
        /// Detaches the handlers that testContentsUI_MenuChange attached to the current control.
        /// </summary>
        private void testContentsUI_MenuRelease()
        {
            // A new delegate instance removes the earlier subscription, because delegates compare
            // equal when target and method match.
            programEditor.EditMenuChangeRequest -= new EditMenuChangeRequestEventHandler(programEditor_EditMenuChangeRequest);
            programEditor.EditMenuDefinitionChangeRequest -= new EditMenuDefinitionChangeRequestEventHandler(programEditor_EditMenuDefinitionChangeRequest);
            programEditor.EditMenuDefinitionLBSelectionChangeRequest -= new EditMenuDefinitionLineOrBlockSelectionChangeRequestEventHandler(programEditor_EditMenuDefinitionLBSelectionChangeRequest);
            programEditor.EditMenuDefinitionInsertChangeRequest -= new EditMenuDefinitionInsertChangeRequestEventHandler(programEditor_EditMenuDefinitionInsertChangeRequest);
            programEditor.EditMenuDefinitionDeleteChangeRequest -= new EditMenuDefinitionDeleteChangeRequestEventHandler(programEditor_EditMenuDefinitionDeleteChangeRequest);
            programEditor.EditMenuDefinitionCopyChangeRequest -= new EditMenuDefinitionCopyChangeRequestEventHandler(programEditor_EditMenuDefinitionCopyChangeRequest);
            programEditor.EditMenuDefinitionCutChangeRequest -= new EditMenuDefinitionCutChangeRequestEventHandler(programEditor_EditMenuDefinitionCutChangeRequest);
            programEditor.EditMenuDefinitionPasteChangeRequest -= new EditMenuDefinitionPasteChangeRequestEventHandler(programEditor_EditMenuDefinitionPasteChangeRequest);
            programEditor.DebugMenuDefinitionChangeRequest -= new DebugMenuDefinitionChangeRequestEventHandler(programEditor_DebugMenuDefinitionChangeRequest);
            programEditor.DebugMenuDefinitionRunChangeRequest -= new DebugMenuDefinitionRunChangeRequestEventHandler(programEditor_DebugMenuDefinitionRunChangeRequest);
            programEditor.DebugMenuDefinitionPauseChangeRequest -= new DebugMenuDefinitionPauseChangeRequestEventHandler(programEditor_DebugMenuDefinitionPauseChangeRequest);
            programEditor.DebugMenuDefinitionAbortChangeRequest -= new DebugMenuDefinitionAbortChangeRequestEventHandler(programEditor_DebugMenuDefinitionAbortChangeRequest);
            programEditor.DebugMenuDefinitionStepChangeRequest -= new DebugMenuDefinitionStepChangeRequestEventHandler(programEditor_DebugMenuDefinitionStepChangeRequest);
            programEditor.DebugMenuDefinitionBreakChangeRequest -= new DebugMenuDefinitionBreakChangeRequestEventHandler(programEditor_DebugMenuDefinitionBreakChangeRequest);
            programEditor.DebugMenuDefinitionInspectChangeRequest -= new DebugMenuDefinitionInspectChangeRequestEventHandler(programEditor_DebugMenuDefinitionInspectChangeRequest);
        }


        /* menu support */
        private void programEditor_DebugMenuDefinitionChangeRequest(int[] list, IDebugMenuCallbacks menu)
        {
            // Each forwarding handler re-raises with the same arguments unchanged; when nobody
            // outside has subscribed the request is dropped.
            if (this.debugMenuDefinitionChangeRequest != null)
            {
                this.debugMenuDefinitionChangeRequest(list, menu);
            }
        }

        /// <summary>
        /// The bool from the editor is passed on as is; this handler does not interpret it.
        /// </summary>
        private void programEditor_DebugMenuDefinitionPauseChangeRequest(bool enable, IDebugMenuCallbacks menu)
        {
            if (this.debugMenuDefinitionPauseChangeRequest != null)
            {
                this.debugMenuDefinitionPauseChangeRequest(enable, menu);
            }
        }

        private void programEditor_DebugMenuDefinitionInspectChangeRequest(bool enable, IDebugMenuCallbacks menu)
        {
            if (this.debugMenuDefinitionInspectChangeRequest != null)
            {
                this.debugMenuDefinitionInspectChangeRequest(enable, menu);
            }
        }

        private void programEditor_DebugMenuDefinitionBreakChangeRequest(bool enable, IDebugMenuCallbacks menu)
        {
            if (this.debugMenuDefinitionBreakChangeRequest != null)
            {
                this.debugMenuDefinitionBreakChangeRequest(enable, menu);
            }
        }

        private void programEditor_DebugMenuDefinitionStepChangeRequest(bool enable, IDebugMenuCallbacks menu)
        {
            if (this.debugMenuDefinitionStepChangeRequest != null)
            {
                this.debugMenuDefinitionStepChangeRequest(enable, menu);
            }
        }

        private void programEditor_DebugMenuDefinitionAbortChangeRequest(bool enable, IDebugMenuCallbacks menu)
        {
            if (this.debugMenuDefinitionAbortChangeRequest != null)
            {
                this.debugMenuDefinitionAbortChangeRequest(enable, menu);
            }
        }

        private void programEditor_DebugMenuDefinitionRunChangeRequest(bool enable, IDebugMenuCallbacks menu)
        {
            if (this.debugMenuDefinitionRunChangeRequest != null)
            {
                this.debugMenuDefinitionRunChangeRequest(enable, menu);
            }
        }

        /// <summary>
        /// Paste, cut, copy, delete and insert requests each travel through their own backing
        /// event, so a subscriber to one does not see the others.
        /// </summary>
        private void programEditor_EditMenuDefinitionPasteChangeRequest(bool enable, IEditMenuDefinition menu)
        {
            if (this.editMenuDefinitionPasteChangeRequest != null)
            {
                this.editMenuDefinitionPasteChangeRequest(enable, menu);
            }
        }

        private void programEditor_EditMenuDefinitionCutChangeRequest(bool enable, IEditMenuDefinition menu)
        {
            if (this.editMenuDefinitionCutChangeRequest != null)
            {
                this.editMenuDefinitionCutChangeRequest(enable, menu);
            }
        }

        private void programEditor_EditMenuDefinitionCopyChangeRequest(bool enable, IEditMenuDefinition menu)
        {
            if (this.editMenuDefinitionCopyChangeRequest != null)
            {
                this.editMenuDefinitionCopyChangeRequest(enable, menu);
            }
        }

        private void programEditor_EditMenuDefinitionDeleteChangeRequest(bool enable, IEditMenuDefinition menu)
        {
            if (this.editMenuDefinitionDeleteChangeRequest != null)
            {
                this.editMenuDefinitionDeleteChangeRequest(enable, menu);
            }
        }

        private void programEditor_EditMenuDefinitionInsertChangeRequest(bool enable, IEditMenuDefinition menu)
        {
            if (this.editMenuDefinitionInsertChangeRequest != null)
            {
                this.editMenuDefinitionInsertChangeRequest(enable, menu);
            }
        }

        /// <summary>
        /// The lineorBlock string is passed through unchanged to
        /// EditMenuDefinitionLBSelectionChangeRequest subscribers.
        /// </summary>
        private void programEditor_EditMenuDefinitionLBSelectionChangeRequest(string lineorBlock, bool enable, IEditMenuDefinition menu)
        {
            if (this.editMenuDefinitionLineorBlockSelectionChangeRequest != null)
            {
                this.editMenuDefinitionLineorBlockSelectionChangeRequest(lineorBlock, enable, menu);
            }
        }

        /// <summary>
        /// Shares its backing event with the reset done on tab change.
        /// </summary>
        private void programEditor_EditMenuDefinitionChangeRequest(int[] list, IEditMenuDefinition menu)
        {
            if (this.editMenuDefinitionChangeRequest != null)
            {
                this.editMenuDefinitionChangeRequest(list, menu);
            }
        }
           

        /// <summary>
        /// The Specification, Output and Contents controls all end in changeMenu, so
        /// EditMenuChangeRequest subscribers cannot tell the source from the call itself.
        /// </summary>
        private void testspecUI_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            changeMenu(list, menu);
        }

        private void testoutputUI_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            changeMenu(list, menu);
        }

        /// <summary>
        /// Attached only while a contents control is hosted.
        /// </summary>
        private void programEditor_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            changeMenu(list, menu);
        }
        #endregion

        #region Save and Validation

        /// <summary>
        /// DefinitionSave is raised only when ValidateTestContents returns true. An exception from
        /// validation or from a DefinitionSave handler ends here and is shown to the user.
        /// </summary>
        public void parentForm_SaveInvoked(object sender, EventArgs e)
        {
            // Exceptions from validation and from DefinitionSave handlers are caught here and
            // shown in a message box, so none reaches the caller.
            try
            {
                // When validation fails, nothing is saved and no message is shown by this method.
                if (ValidateTestContents())
                {
                    OnDefinitionSave(e);
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is shown, captioned "Save test definition".
                MessageBox.Show(exception.Message, "Save test definition", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validation runs only while the Contents page is selected; on the other tabs this method
        /// returns true. False means a field of the Contents page refused its value.
        /// </summary>
        public bool ValidateTestContents()
        {
            // Looked up again at save time, so the answer depends on which tab is selected when
            // the save is invoked.
            TabPage focusPage = this.mainTabControl.TabPages[this.mainTabControl.SelectedIndex];
            if (focusPage == TestContentsTabPage)
            {
                // Validate on the containing form validates the focused control, so a Validating
                // handler that sets Cancel makes this return false. If this control is not on a
                // form, FindForm returns null and the call throws; on the save path that ends in
                // the message box.
                return this.FindForm().Validate();
            }
            // The Specification and Output pages are not validated here.
            return true;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Standard designer dispose pattern; disposing is false when called from a finalizer, and
        /// then components is left alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls, including the tab control and any hosted
            // contents control still on its page.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three tab pages; the Contents page starts empty and gets its control through
        /// TestContentsUI. SelectedIndex is set to 0 here, before the constructor attaches
        /// SelectedIndexChanged, so no focus event is raised for the first page. SuspendLayout and
        /// ResumeLayout(false) batch the layout work.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.TestSpecTabPage = new System.Windows.Forms.TabPage();
            this.testspecUI = new TestSpecificationPageUI();
            this.TestContentsTabPage = new System.Windows.Forms.TabPage();
            this.TestOutputTabPage = new System.Windows.Forms.TabPage();
            this.testoutputUI = new TestOutputPageUI();
            this.mainTabControl.SuspendLayout();
            this.TestSpecTabPage.SuspendLayout();
            this.TestOutputTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.TestSpecTabPage);
            this.mainTabControl.Controls.Add(this.TestContentsTabPage);
            this.mainTabControl.Controls.Add(this.TestOutputTabPage);
            this.mainTabControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.mainTabControl.ItemSize = new System.Drawing.Size(108, 25);
            this.mainTabControl.Location = new System.Drawing.Point(0, 0);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(951, 656);
            this.mainTabControl.TabIndex = 1;
            // 
            // TestSpecTabPage
            // 
            this.TestSpecTabPage.Controls.Add(this.testspecUI);
            this.TestSpecTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.TestSpecTabPage.Location = new System.Drawing.Point(4, 29);
            this.TestSpecTabPage.Name = "TestSpecTabPage";
            this.TestSpecTabPage.Size = new System.Drawing.Size(943, 623);
            this.TestSpecTabPage.TabIndex = 1;
            this.TestSpecTabPage.Text = "Specification";
            // 
            // testspecUI
            // 
            this.testspecUI.AutoScroll = true;
            this.testspecUI.AutoScrollMinSize = new System.Drawing.Size(943, 588);
            this.testspecUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testspecUI.Location = new System.Drawing.Point(0, 0);
            this.testspecUI.Name = "testspecUI";
            this.testspecUI.Size = new System.Drawing.Size(943, 623);
            this.testspecUI.TabIndex = 0;
            // 
            // TestContentsTabPage
            // 
            this.TestContentsTabPage.AutoScroll = true;
            this.TestContentsTabPage.Location = new System.Drawing.Point(4, 29);
            this.TestContentsTabPage.Name = "TestContentsTabPage";
            this.TestContentsTabPage.Size = new System.Drawing.Size(943, 623);
            this.TestContentsTabPage.TabIndex = 3;
            this.TestContentsTabPage.Text = "Contents";
            this.TestContentsTabPage.Visible = false;
            // 
            // TestOutputTabPage
            // 
            this.TestOutputTabPage.Controls.Add(this.testoutputUI);
            this.TestOutputTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.TestOutputTabPage.Location = new System.Drawing.Point(4, 29);
            this.TestOutputTabPage.Name = "TestOutputTabPage";
            this.TestOutputTabPage.Size = new System.Drawing.Size(943, 623);
            this.TestOutputTabPage.TabIndex = 2;
            this.TestOutputTabPage.Text = "Output";
            this.TestOutputTabPage.Visible = false;
            // 
            // testoutputUI
            // 
            this.testoutputUI.AutoScroll = true;
            this.testoutputUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testoutputUI.Location = new System.Drawing.Point(0, 0);
            this.testoutputUI.Name = "testoutputUI";
            this.testoutputUI.PageEnabled = false;
            this.testoutputUI.Size = new System.Drawing.Size(943, 623);
            this.testoutputUI.TabIndex = 0;
            // 
            // ApplicationTestDefinitionEditorUI
            // 
            this.Controls.Add(this.mainTabControl);
            this.Name = "ApplicationTestDefinitionEditorUI";
            this.Size = new System.Drawing.Size(952, 656);
            this.mainTabControl.ResumeLayout(false);
            this.TestSpecTabPage.ResumeLayout(false);
            this.TestOutputTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
