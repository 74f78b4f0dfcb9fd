using System;
using System.Drawing;

using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Creation.ApplicationTest.Design;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region ApplicationTestDefinitionEditor *******************************************
	/// <summary>
	/// A facility for editing settable data of test definitions.
	/// <para>This facility provides a ColorDialog-like non-modal dialog window which allows 
	/// editing multiple definitions at once. Individual definitions are opened and can be 
	/// displayed in own TabPages.</para>
	/// </summary>
	public class ApplicationTestDefinitionEditor : MultiAutoRefHolder, IItemizing, IMessaging
	{
		#region Fields
		// The definition to be displayed/edited with this editor
		/// <see cref="Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestDefinitionEditor.Definition"/>.
		private IApplicationTestDefinition		definition;
		
		/// <see cref="Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestDefinitionEditor.EditorUI"/>.
		private ApplicationTestDefinitionEditorUI	editorUI;

		/// <see cref="Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestDefinitionEditor.ApplicationTestDefinitionEditor"/>.
		private ApplicationTestDefinitionEditorPageset pageset;

		private IMessenger messenger;
		#endregion Fields

		#region constructor and accessors
		/// <summary>
		/// Constructor for construction with properties.
		/// </summary>
		public ApplicationTestDefinitionEditor(IApplicationTestDefinition		argDefinition, 
			IApplicationTestCatalog				argCatalog,
			ApplicationTestDefinitionEditorUI	argEditorUI,
			IObjectGuiMediatorProvider[] 		argPluginEditorProviders,
			IObjectGuiMediatorProvider[] 		argPluginGroupCoordinatorProviders,
			IObjectGuiMediatorProvider[] 		argPluginValueFieldProviders,
			IParameterUIProvider				argParameterUIProvider,
			Size								argParamPaneSize,
            bool fixedLayout) : base(new Object[]{argDefinition, argCatalog})
		{
			// The plugin providers and the parameter UI provider may be null; the definition,
			// catalog and UI may not.
			if( argDefinition == null || argCatalog == null || argEditorUI == null) 
			{
				throw new ArgumentNullException();
            }	

            editorUI = argEditorUI;

			definition = argDefinition;

			//global settings
			editorUI.CheckReadOnly = new ApplicationTestDefinitionEditorUI.checkReadOnly(editorUI_CheckReadOnly);

			// The pageset is built before the validation handler is attached, because Verify is
			// reached through tab validation and the pageset owns the pages.
			pageset = new ApplicationTestDefinitionEditorPageset(argDefinition, 
				argCatalog, 
				editorUI,
				argPluginEditorProviders,
				argPluginGroupCoordinatorProviders,
				argPluginValueFieldProviders,
				argParameterUIProvider,
				argParamPaneSize,
                fixedLayout);


			editorUI.TabPageValidating += new System.ComponentModel.CancelEventHandler(editorUI_TabPageValidating);
		}

		/// <summary>
		/// Property accessor for <see cref="Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestDefinitionEditor.editorUI"/>.
		/// </summary>
		public ApplicationTestDefinitionEditorUI EditorUI
		{
			get {return editorUI;}
		}

		/// <summary>
		/// Property accessor for <see cref="Agilent.B1500.Test.Creation.ApplicationTest.ApplicationTestDefinitionEditor.definition"/>.
		/// </summary>
		public IApplicationTestDefinition Definition
		{
			get {return definition;}
		}
		#endregion constructor

		#region IItemizing
		/// <see cref="Agilent.B1500.GuiModels.IItemizing">IItemizing</see>			
		public void SetItemizer(IItemizer argItemizer)
		{
			pageset.SetItemizer(argItemizer);
		}

		#endregion  IItemizing

		#region IMessaging
		/// <see cref="Agilent.B1500.GuiModels.IMessaging">IMessaging</see>			
		public void SetMessenger(IMessenger argMessenger)
		{
			messenger = argMessenger;
			pageset.SetMessenger(argMessenger);
		}
		#endregion  IMessaging
		/// <summary>
		/// Underlying EditorPageSet's ExecutionStarting event
		/// </summary>
		public event ExecutionEventHandler	ExecutionStarting
		{
			// Subscriptions go straight to the pageset; this class keeps no handler list of its
			// own.
			add 
			{
				pageset.ExecutionStarting += value;
			}
			remove 
			{
				pageset.ExecutionStarting -= value;
			}
		}

		/// <summary>
		/// Underlying EditorPageSet's ExecutionFinished event
		/// </summary>
		public event ExecutionEventHandler	ExecutionFinished
		{
			add 
			{
				pageset.ExecutionFinished += value;
			}
			remove 
			{
				pageset.ExecutionFinished -= value;
			}
		}

		/// <summary>
		/// Lock definition tab pages so that the definition can not be detached or attached.
		/// <para>This is needed to cope with the problem that changes are needed to be applied to
		/// definitions when debug of a edited definition is started.</para>
		/// <para>LockDebugging() <em>MUST BE</em> called before the Definition is going to be debugged.</para> 
		/// </summary>
		public void LockDebugging()
		{
            pageset.LockDebugging();
            
		}

        public void UnlockDebugging()
        {
            pageset.UnlockDebugging();
        }

		public void AbortExecution()
		{
			pageset.AbortExecution();
		}

		public bool CanClose()
		{
			return pageset.CanClose();
		}
        #region scripting Commands

        /// <summary>
        /// Verify the description about test Definition once the test definition is changed or the 
        /// text definition file(*.pte) is open.
        /// <para>This facility is for the restriction for command sets and descriptions.</para>
        /// <para>If Verify() is executed, some commands which can not connect another command are guarded
        /// and the command can be changed automatically. And will be shown error dialog for you.</para>
        /// <para>if you didn't use this method, you need check by yourself to decide whether command sets
        /// are suitable.</para>
        /// </summary>
        public void Verify()
        {
            // Errors are shown through the messenger when one is set and then rethrown, so the
            // caller can still cancel the action. The rethrow resets the stack trace.
            try
            {
                definition.Verify();
            }
            catch (NlsException nls)
            {
                if (messenger != null)
                {
                    messenger.Notify(nls);
                }
                throw nls;
            }
            catch (Exception e)
            {
                if (messenger != null)
                {
                    messenger.Notify(e);
                }
                throw e;
            }
        }
        #endregion scripting Commands
        #region implementation

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				pageset.Dispose();
				// The editor UI's parent form is disposed with the editor; the coordinator also
				// disposes that form on close, so it is disposed twice.
				if(editorUI.ParentForm != null)
				{
					editorUI.ParentForm.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public void ResetWindowLayout(object sender, EventArgs args)
        {
            if (pageset != null)
            {
                pageset.ResetWindowLayout();
            }
        }

		#region private
		/// <summary>
		/// Callback method to check if editing the user definition is permitted.
		/// </summary>
		/// <returns>true: permitted false: not permitted</returns>
		private bool editorUI_CheckReadOnly()
		{
			// Returns true when the definition is read-only, so here true means editing is
			// refused.
			if(definition.Profile.ReadOnly) {return true;}
			return false;
		}
		
		/// <summary>
		/// Handle the end of definition validation and switching to other tab pages.
		/// <para>The validator controls the validation for the currently active editor page.</para>
		/// </summary>
		private void editorUI_TabPageValidating(Object sender, System.ComponentModel.CancelEventArgs args)
		{
			// Any exception from Verify cancels the tab switch. The error has already been shown
			// by Verify when a messenger is set.
			try
			{ 
				// perform the verification
				Verify(); 
				// tell the TabControl, that the insertion of a new tab page is allowed
				args.Cancel = false;
			}
			catch
			{
				args.Cancel = true;
			}
		}
		#endregion
		#endregion implementation
	}
	#endregion ApplicationTestDefinitionEditor
	#region ExecutionEventArgs ********************************************
	/// <summary>
	/// Event arguments for debug execution related events.
	/// </summary>
	public class ExecutionEventArgs : EventArgs
	{
		private	IApplicationTestDefinition definition;

		public ExecutionEventArgs(IApplicationTestDefinition definition)
		{
			this.definition = definition;
		}

		public IApplicationTestDefinition Definition
		{
			get {return definition;}
		}
	}
	#endregion ExecutionEventArgs
}
