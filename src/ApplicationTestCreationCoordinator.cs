/*
 * Opens test definition editor windows and keeps track of them while they are open. Each
 * OpenDefinition overload gets a definition from the fixture (new, setup or recalled) and passes
 * it to the Form-returning overload, which limits how many editors are open, sizes a
 * TestCreationForm from the stored user preference, wraps the form's EditorUI in an
 * ApplicationTestDefinitionEditor and wires the save, close, layout-reset and debug handlers. The
 * editors list is the shared state: the setters, lock calls and event handlers find an editor by
 * comparing its EditorUI with the sender's. Saving checks read-only status, obtains an unlock,
 * confirms any overwrite, stores the definition through the fixture and raises DefinitionSaved.
 * Closing asks whether to save and records the window size, then FormClosed removes and disposes
 * the editor and its form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Agilent.B1500.InterOpModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Creation.ApplicationTest.Design;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Profile;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region ApplicationTestCreationCoordinator ***************************************
	/// <summary>
	/// A facility for triggering test definition creation and accessing recently created 
	/// definitions.
	/// </summary>
	public class ApplicationTestCreationCoordinator : SingleAutoRefHolder, IItemizing, IMessaging
	{
		#region fields
		/// <summary>
		/// Limit on editors open at once: with two windows open, editors.Count is 2 and 2 &gt;= 2,
		/// so OpenDefinition notifies the messenger and returns null without creating a form.
		/// </summary>
		private const int definitionMaxCount = 2;
        /// <summary>
        /// Window size used when no positive size is stored, whenever the fixed-layout preference
        /// is set, and by ResetWindowLayout.
        /// </summary>
        const int DEFAULT_WIDTH = 964;
        const int DEFAULT_HEIGHT = 749;

        /// <summary>
        /// Set through FixedLayout. Each editor gets the value it had at construction, while
        /// EditorFormClosing reads the current value to decide whether to validate contents before
        /// closing.
        /// </summary>
        private bool fixedLayoutFlag = false;

		/// <see cref="Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestCreationCoordinator.DefinitionSaved"/>.
		private ApplicationTestOperationEventHandler				definitionSavedEvent;
		/// <see cref="Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestCreationCoordinator.DebugExecutionStarting"/>.
		private EventHandler										debugExecutionStartingEvent;
		/// <see cref="Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestCreationCoordinator.DebugExecutionFinished"/>.
		private EventHandler										debugExecutionFinishedEvent;

		/// <summary>
		/// Used to create, load, recall, store and check uniqueness of definitions, to supply the
		/// catalog and to prepare debugging; the constructor rejects null.
		/// </summary>
		private IApplicationTestSetupFixture						fixture;
		/// <summary>
		/// These provider arrays are passed unchanged to every editor this coordinator builds.
		/// </summary>
		private IObjectGuiMediatorProvider[]						pluginEditorProviders;
		private IObjectGuiMediatorProvider[]						pluginGroupCoordinatorProviders;
		private IObjectGuiMediatorProvider[]						pluginValueFieldProviders;
		private IParameterUIProvider								parameterUIProvider;
		private Size												parameterPaneSize;
		/// <summary>
		/// One entry per open TestCreationForm. Entries are added in OpenDefinition and removed in
		/// EditorFormClosed or by the Dispose overloads; handlers match entries to windows by
		/// EditorUI.
		/// </summary>
		private ArrayList											editors;
		private ResourceManager										resources;
		/// <summary>
		/// Replaced by a fresh EditorPreference at every open and every accepted close, so a value
		/// assigned through UserPreference is overwritten at the next of those.
		/// </summary>
		private EditorPreference									userPreference;
        /// <summary>
        /// The most recently opened editor.
        /// </summary>
        private ApplicationTestDefinitionEditor newEditor;
        /// <summary>
        /// Static: once a Windows shutdown close is seen, every later closing handler in this
        /// process skips the save prompt, until a user's close shows the shutdown was cancelled.
        /// </summary>
        private static bool isSystemShutdown = false;
		#endregion Implementation Fields
		#region public Events 
		/// <summary>
		/// Triggered when an application test definition has been saved after creation/change.
		/// </summary>
		public event ApplicationTestOperationEventHandler DefinitionSaved
		{
			// Delegate.Combine returns value when the current delegate is null, so the first
			// subscriber needs no initialisation.
			add	{ definitionSavedEvent = (ApplicationTestOperationEventHandler)Delegate.Combine(definitionSavedEvent, value); }
			remove { definitionSavedEvent =	(ApplicationTestOperationEventHandler)Delegate.Remove(definitionSavedEvent, value); }
		}

		/// <summary>
		/// Triggered when debug execution of one of the recently created definition constructed
		/// from the definition starts.
		/// </summary>
		public event EventHandler DebugExecutionStarting
		{
			add	{ debugExecutionStartingEvent = (EventHandler)Delegate.Combine(debugExecutionStartingEvent, value); }
			remove { debugExecutionStartingEvent = (EventHandler)Delegate.Remove(debugExecutionStartingEvent, value); }
		}

		/// <summary>
		/// Triggered when debug execution of one of the recently created definition constructed
		/// from the definition finishes.
		/// </summary>
		public event EventHandler DebugExecutionFinished
		{
			add	{ debugExecutionFinishedEvent = (EventHandler)Delegate.Combine(debugExecutionFinishedEvent, value); }
			remove { debugExecutionFinishedEvent = (EventHandler)Delegate.Remove(debugExecutionFinishedEvent, value); }
		}

		/// <summary>
		/// Never invoked directly; SaveTestDefinition passes it with lockAgain to
		/// AutoUnlockerHandler around the store.
		/// </summary>
		private event EventHandler temporaryUnlock;

		private event EventHandler lockAgain;

		/// <summary>
		/// Triggered when a temporary unlock is requested while a definition is saved.
		/// </summary>
		public event EventHandler TemporaryUnlockRequest
		{
			add { temporaryUnlock += value; }
			remove { temporaryUnlock -= value; }
		}

		/// <summary>
		/// Triggered when locking again is requested after a definition has been saved.
		/// </summary>
		public event EventHandler LockAgainRequest
		{
			add { lockAgain += value; }
			remove { lockAgain -= value; }
		}

		#endregion Public Events

		/// <summary>
		/// The editor preference of the user.
		/// </summary>
		public EditorPreference UserPreference
		{
			get { return userPreference; }
			set { userPreference = value; }
		}

		#region IItemizing

		/// <summary>
		/// Starts as an ItemizerBase from the constructor; OpenDefinition gives the current value
		/// to each new editor.
		/// </summary>
		private IItemizer        itemizer;
		/// <see cref="Agilent.B1500.GuiModels.IItemizing">IItemizing</see>			

		public void SetItemizer(IItemizer argItemizer)
		{
			itemizer = argItemizer;
			// Already-open editors get the new itemizer too, so every editor shares the same one.
			foreach (ApplicationTestDefinitionEditor editor in editors) 
			{
				editor.SetItemizer(itemizer);
			}
		}

		#endregion  IItemizing

		#region IMessaging

		private IMessenger       messenger;
		/// <see cref="Agilent.B1500.GuiModels.IMessaging">IMessaging</see>			

		public void SetMessenger(IMessenger argMessenger)
		{
			messenger = argMessenger;
			foreach (ApplicationTestDefinitionEditor editor in editors) 
			{
				editor.SetMessenger(messenger);
			}
		}

		#endregion  IMessaging
		#region constructor and instance factory

		/// <summary>
		/// Only the fixture is checked for null; the provider arrays and UI provider are stored as
		/// given, nulls included.
		/// </summary>
		public ApplicationTestCreationCoordinator(IApplicationTestSetupFixture argFixture,
			IObjectGuiMediatorProvider[]		argPluginEditorProviders,
			IObjectGuiMediatorProvider[]		argPluginGroupCoordinatorProviders,
			IObjectGuiMediatorProvider[]		argPluginValueFieldProviders,
			IParameterUIProvider				argParameterUIProvider,
			System.Drawing.Size					argParameterPaneSize) : base(argFixture)
		{
			if(	argFixture  == null		) 
			{
				throw new ArgumentNullException();
			}
			
			fixture						= argFixture;
			pluginEditorProviders		= argPluginEditorProviders;
			pluginGroupCoordinatorProviders = argPluginGroupCoordinatorProviders;
			pluginValueFieldProviders   = argPluginValueFieldProviders;
			parameterUIProvider			= argParameterUIProvider;
			parameterPaneSize			= argParameterPaneSize;
			editors						= new ArrayList();
			resources					= new ResourceManager(typeof(ApplicationTestCreationCoordinator));

			// Starting both debug events with a no-op handler lets EnterDebugMode and
			// ExitDebugMode invoke them without a null check, even with no outside subscriber.
			debugExecutionStartingEvent = new EventHandler(Fallback);
			debugExecutionFinishedEvent = new EventHandler(Fallback);

			// Defaults used until SetItemizer or SetMessenger is called; OpenDefinition, saving
			// and closing all report through the messenger.
			itemizer = new ItemizerBase();
			messenger = new MessageDialog();
		}
        #endregion constructor
        #region scripting Commands

        /// <summary>
        /// Create a new test definition.
        /// </summary>
        public void CreateDefinition(Form argParentForm)
        {
            // If the fixture returns null, the Form overload returns null and no window appears.
            OpenDefinition(fixture.CreateDefinition(), argParentForm);
        }

        /// <summary>
        /// Open definition in editor.
        /// </summary>
        /// <param name="argParentForm">The parent form to lock.</param>
        public void OpenDefinition(Form argParentForm)
        {
            OpenDefinition(fixture.GetSetupDefinition(), argParentForm);
        }

        /// <summary>
        /// Open definition in editor.
        /// </summary>
        /// <param name="argDescriptor">The descriptor to edit.</param>
        /// <param name="argParentForm">The parent form to lock.</param>
        public void OpenDefinition(IApplicationTestDescriptor argDescriptor, Form argParentForm)
        {
            // A descriptor that recalls to null opens nothing, because of the null check in the
            // Form overload.
            OpenDefinition(fixture.RecallDefinition(argDescriptor), argParentForm);
        }

        /// <summary>
        /// Open definition in editor.
        /// </summary>
        /// <param name="argDefinition">The definition to edit.</param>
        /// <param name="argParentForm">The parent form to lock.</param>
        public Form OpenDefinition(IApplicationTestDefinition argDefinition, Form argParentForm)
        {
            // A null definition gives no window and a null return; the void overloads discard
            // this, so their callers get no feedback.
            if (argDefinition == null)
            {
                return null;
            }

            // The limit is checked before any form is created, so a refused open leaves no stray
            // window.
            if (editors.Count >= definitionMaxCount)
            {
                messenger.Notify(new TooManyTestDefinitionWindowException(definitionMaxCount));
                return null;
            }
            TestCreationForm tWindow = new TestCreationForm();
            tWindow.Owner = argParentForm;
                // Preferences are reloaded here so the size recorded by the last accepted close is
                // used. For example, a stored 1200x800 without fixed layout gives a 1200x800
                // window.
                UserPreference = new EditorPreference();
                if (!UserPreference.PreferenceData.General.EditorMainWindow.EditorMainWindowFixedLayout)
                {
                    // Both stored dimensions must be positive. A zero width or height, as when
                    // nothing has been stored, falls back to 964x749.
                    if (UserPreference.PreferenceData.General.EditorMainWindow.Size.Width > 0 && UserPreference.PreferenceData.General.EditorMainWindow.Size.Height > 0)
                    {
                        tWindow.Size = new Size(UserPreference.PreferenceData.General.EditorMainWindow.Size.Width, UserPreference.PreferenceData.General.EditorMainWindow.Size.Height);
                    }
                    else
                    {
                        tWindow.Size = new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT);
                    }
                    tWindow.FixedLayout = false;
                }
                else
                {
                    // With the fixed-layout preference, any stored size is ignored and the default
                    // size is used.
                    tWindow.Size = new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT);
                    tWindow.FixedLayout = true;
                }

            // newEditor is overwritten at each open, so it holds only the latest editor. The
            // editor gets fixedLayoutFlag, not the preference read above.
            newEditor = new ApplicationTestDefinitionEditor(argDefinition,
                fixture.Catalog, tWindow.EditorUI, pluginEditorProviders,
                pluginGroupCoordinatorProviders, pluginValueFieldProviders,
                parameterUIProvider, parameterPaneSize, fixedLayoutFlag);


            // AddDebugSupportHandlers returns its argument, so hooking debug events and
            // registering the editor happen in one step, before the form can raise close events.
            editors.Add(AddDebugSupportHandlers(newEditor));
            newEditor.SetItemizer(itemizer);
            newEditor.SetMessenger(messenger);
            // The editor UI raises DefinitionSave with itself as sender; editorUI_DefinitionSave
            // uses that to find this editor.
            newEditor.EditorUI.DefinitionSave += new EventHandler(editorUI_DefinitionSave);

            tWindow.Text = argDefinition.Profile.Name;
            tWindow.FormClosing += new FormClosingEventHandler(EditorFormClosing);
            tWindow.FormClosed += new FormClosedEventHandler(EditorFormClosed);
            // argParentForm is dereferenced here, so it must not be null; it is also the owner
            // assigned above.
            tWindow.Location = argParentForm.Location;
            tWindow.ResetWindowLayoutClick += new EventHandler(ResetWindowLayout);
            // Show makes the window non-modal and returns at once; the rest of its lifetime is
            // handled by the closing and closed handlers.
            tWindow.Show();
            return tWindow;
        }

        /// <summary>
        /// Acts on the sender's window and its editor.
        /// </summary>
        private void ResetWindowLayout(object sender, EventArgs e)
        {
            // The sender must be a TestCreationForm or the cast throws. Only the editor whose
            // EditorUI matches this window resets its layout.
            TestCreationForm window = (TestCreationForm)sender;
            window.Size = new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT);
            foreach (ApplicationTestDefinitionEditor editor in editors)
                if (editor.EditorUI.Equals(window.EditorUI)) editor.ResetWindowLayout(sender, e);
        }

        public void FixedLayout(bool modeFlag)
        {
            // Affects editors opened afterwards and the close-time validation of every window,
            // including ones already open.
            fixedLayoutFlag = modeFlag;
        }
        #endregion scripting Commands
        #region implementation
        #region disposal

        protected override void Dispose(bool disposing)
		{
			// Each editor's Dispose also disposes its UI's parent form when there is one, so this
			// closes all editor windows.
			if(disposing)
			{
				foreach(ApplicationTestDefinitionEditor editor in editors)
				{
					editor.Dispose();
				}
				editors.Clear();
			}
			base.Dispose(disposing);
		}

		public void Dispose(IApplicationTestDescriptor argDescriptor)
		{
			ArrayList toRemove = new ArrayList();
			// Matches by profile name, so every open editor with the same name as the recalled
			// definition is disposed. The definition is recalled again for each editor.
			for(int i=0; i<editors.Count; i++)
			{
				if(fixture.RecallDefinition(argDescriptor).Profile.Name == ((ApplicationTestDefinitionEditor)editors[i]).Definition.Profile.Name)
				{
					((ApplicationTestDefinitionEditor)editors[i]).Dispose();
					toRemove.Add(editors[i]);
				}
			}
			// Removal waits until after the index loop so that removing entries does not shift
			// indices and skip editors.
			foreach(object obj in toRemove)
			{
				editors.Remove(obj);
			}
		}


		#endregion disposal

		#region private definition editor management
		/// <summary>
		/// Passes the call to every open editor; the editor requires this before its definition is
		/// debugged.
		/// </summary>
		public void LockDebugging()
		{
            foreach (ApplicationTestDefinitionEditor editor in editors)
            {
                editor.LockDebugging();
            }
		}

        public void UnlockDebugging()
		{
            foreach (ApplicationTestDefinitionEditor editor in editors)
            {
                editor.UnlockDebugging();
            }
		}
		#endregion private definition editor management
        #region private events

        /// <summary>
        /// A null check is needed here because, unlike the debug events, this event has no default
        /// handler.
        /// </summary>
        protected void OnDefinitionSaved(ApplicationTestOperationEventArgs e)
        {
            // Raise the event by invoking the delegate.
            if (definitionSavedEvent != null)
            {
                definitionSavedEvent(this, e);
            }
        }

        /// <summary>
        /// Save the edited definition  
        /// </summary>
        /// <param name="definition">The edited definition</param>
        /// <returns>true: succeeded in save  false: faild</returns>
        private bool SaveTestDefinition(IApplicationTestDefinition definition)
        {
            // A read-only definition gets a warning and false; no unlock is requested and
            // DefinitionSaved is not raised.
            if (definition.Profile.ReadOnly)
            {
                MessageBox.Show(resources.GetString("ApplicationTestReadOnlyDefinition.NlsMessage"), "Save test definition",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            bool result = false;
            // The handler receives the unlock and lock-again delegates. The store runs only if
            // Unlocked is true, otherwise result stays false; the handler is disposed when the
            // using block ends.
            using (AutoUnlockerHandler handler =
                new AutoUnlockerHandler(temporaryUnlock, lockAgain, this, EventArgs.Empty, false))
            {
                if (handler.Unlocked)
                {
                    if (IsUniqueDefinition(definition))
                    {
                        try
                        {
                            // The descriptor returned by the store goes to DefinitionSaved
                            // subscribers. An NlsException from the store is shown through the
                            // messenger and the save counts as failed.
                            IApplicationTestDescriptor newDescriptor = fixture.StoreDefinition(definition);
                            OnDefinitionSaved(new ApplicationTestOperationEventArgs(newDescriptor));
                            result = true;
                        }
                        catch (NlsException nlsException)
                        {
                            messenger.Notify(nlsException);
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// AssertUniqueness signals a clash by throwing NlsException. Its message is shown with an
        /// overwrite confirmation: OK allows the save, Cancel blocks it. Any NlsException from that
        /// call is handled this way.
        /// </summary>
        private bool IsUniqueDefinition(IApplicationTestDefinition definition)
        {
            try
            {
                fixture.AssertUniqueness(definition);
                return true;
            }
            catch (NlsException e)
            {
                DialogResult overwriteAnswer = 
                    MessageBox.Show(e.Message + "\n\n" + resources.GetString("ApplicationTestDefinitionUpdateConfirmation.NlsMessage"),
                    resources.GetString("ApplicationTestDefinitionUpdateInstruction.NlsMessage"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (overwriteAnswer == System.Windows.Forms.DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

		private void editorUI_DefinitionSave(object sender, EventArgs e)
		{
			// The return value of SaveTestDefinition is ignored here; the user sees the outcome
			// only through its dialogs and messenger notices.
			foreach (ApplicationTestDefinitionEditor editor in editors) 
			{
				if (editor.EditorUI.Equals(sender))
				{
					SaveTestDefinition(editor.Definition);
				}
			}
        }

        private void EditorFormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is static, so one shutdown close suppresses prompts for every coordinator's
            // windows until a user close resets it.
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                isSystemShutdown = true;
            }
            else if (e.CloseReason == CloseReason.UserClosing)
            {
                // A user's close after a cancelled shutdown asks again.
                isSystemShutdown = false;
            }

            // If another handler has already cancelled, or Windows is shutting down, nothing is
            // prompted, saved or recorded.
            if (e.Cancel == true || isSystemShutdown==true)
            {
                return;
            }

            if (sender is TestCreationForm)
            {
                TestCreationForm tcf = sender as TestCreationForm;
                for (int i = 0; i < editors.Count; i++)	//Find the editor that use for designate editor closed
                {
                    ApplicationTestDefinitionEditor ed = (ApplicationTestDefinitionEditor)editors[i];
                    if (tcf.EditorUI.Equals(ed.EditorUI))
                    {
                        // Contents are validated before closing only when fixed layout is off.
                        if (!fixedLayoutFlag)
                        {
                            tcf.EditorUI.ValidateTestContents();
                        }
                        // An editor that cannot close while debugging keeps its window open and
                        // skips the save prompt.
                        if (!ed.CanClose())
                        {
                            messenger.Notify(" You can not close this test definition form when debug is running. ");
                            e.Cancel = true;
                            break;
                        }
                        else if (ed.Definition.Profile.ReadOnly)
                        {
                            // A read-only definition is only warned about: the close goes ahead
                            // unsaved, and the return skips recording the window size.
                            MessageBox.Show(resources.GetString("ApplicationTestReadOnlyDefinition.NlsMessage"), "Save test definition",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        
                        // The format receives the profile name and the category text followed by a
                        // newline.
                        DialogResult dlgResult = MessageBox.Show(
                        String.Format(resources.GetString("ApplicationTestDefinitionSaveConfirmation.NlsMessage"),
                        ed.Definition.Profile.Name, ed.Definition.Profile.Categories.ToString() + "\n"),
                        resources.GetString("ApplicationTestDefinitionSaveInstruction.NlsMessage"),
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                        // Yes saves, and any failed save (read-only, unlock refused, overwrite
                        // declined, store error) cancels the close. No closes without saving;
                        // Cancel keeps the window open.
                        if (dlgResult == DialogResult.Yes)
                        {
                            if (!SaveTestDefinition(ed.Definition))
                            {
                                e.Cancel = true;
                            }
                        }
                        else if (dlgResult == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                        }
                        break;
                    }
                }
            }
            // For example, resize to 1100x700 and answer No: the close goes ahead, 1100x700 is
            // recorded, and the next OpenDefinition without fixed layout opens at that size.
            if (e.Cancel == false)
            {
                UserPreference = new EditorPreference();
                if (!UserPreference.PreferenceData.General.EditorMainWindow.EditorMainWindowFixedLayout)
                {
                    UserPreference.PreferenceData.General.EditorMainWindow.Size.Width = ((Form)sender).Size.Width;
                    UserPreference.PreferenceData.General.EditorMainWindow.Size.Height = ((Form)sender).Size.Height;
                    UserPreference.Record();
                }
            }
        }

        /// <summary>
        /// Runs only for closes that were not cancelled. The matching editor's execution is
        /// aborted, its debug handlers are detached, and it is removed and disposed along with the
        /// form.
        /// </summary>
        private void EditorFormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is TestCreationForm)
            {
                TestCreationForm tcf = sender as TestCreationForm;
                for (int i = 0; i < editors.Count; i++)	//Find the editor that use for designate editor closed
                {
                    ApplicationTestDefinitionEditor ed = editors[i] as ApplicationTestDefinitionEditor;
                    if (tcf.EditorUI.Equals(ed.EditorUI))
                    {
                        // The editor is removed from the list before disposal, so later lookups,
                        // including the limit check, no longer count it.
                        ed.AbortExecution();
                        RemoveDebugSupportHandlers(ed);
                        editors.RemoveAt(i);	//Remove resouce
                        ed.Dispose();
                        tcf.Dispose();
                        // Stop after the match, since RemoveAt has shifted the remaining entries.
                        break;
                    }
                }
            }
        }
        #endregion private events
        #region private debugging support

        private ApplicationTestDefinitionEditor AddDebugSupportHandlers(ApplicationTestDefinitionEditor editor)
		{
			editor.ExecutionStarting	+= new ExecutionEventHandler(EnterDebugMode);
			editor.ExecutionFinished	+= new ExecutionEventHandler(ExitDebugMode);
			
			return editor;
		}

		private void RemoveDebugSupportHandlers(ApplicationTestDefinitionEditor editor)
		{
			// A new delegate for the same method and target is equal to the one added, so this
			// removes the earlier subscriptions.
			editor.ExecutionStarting	-= new ExecutionEventHandler(EnterDebugMode);
			editor.ExecutionFinished	-= new ExecutionEventHandler(ExitDebugMode);
		}

		private void EnterDebugMode(object sender, ExecutionEventArgs args)
		{
			// The fixture is prepared with the definition being executed before subscribers are
			// told that debugging is starting.
			fixture.SetUpForDebugging(args.Definition);
			debugExecutionStartingEvent(this, EventArgs.Empty);
		}

		private void ExitDebugMode(object sender, ExecutionEventArgs args)
		{
			// On finish only subscribers are told; the fixture is not called.
			debugExecutionFinishedEvent(this, EventArgs.Empty);
		}

		private static void Fallback(object sender, EventArgs e)
		{
		}
		#endregion private debugging support
        #endregion implementation 
    }
	#endregion ApplicationTestCreationCoordinator
}
