using System;
using System.Collections;				// ArrayList
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;				// Control
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;	// IParameter

using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;


namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Controller for a Parameter UI.
	/// </summary>
	public class ResourceParamPropertyEditController : IParamPropertyEditController, IItemizing, IMessaging
	{
		#region Ctors
		IItemizer				itemizer;
		IMessenger				messenger;

		ResourceParamPropertyProxy			proxy;
		IResourceParamPropertyEditorUI		ui;

		public ResourceParamPropertyProxy Proxy
		{
			get
			{
				return( this.proxy );
			}
			set
			{
				// A null proxy is allowed and disables the panel instead of throwing.
				if( value != null )
				{
					this.proxy				= value;
					this.ui.Enabled		= true;
				}
				else
				{
					this.proxy				= null;
					this.ui.Enabled		= false;
				}
			}
		}

		public IResourceParamPropertyEditorUI UI
		{
			get
			{
				return ( this.ui );
			}
		}

		public void SetItemizer( IItemizer argItemizer )
		{
			this.ui.SetItemizer( argItemizer );
			this.itemizer = argItemizer;
		}

		public void SetMessenger( IMessenger argMessenger )
		{
			this.ui.SetMessenger( argMessenger );
			this.messenger = argMessenger;
		}


		/// <summary>
		/// Both arguments are required; the exception names no parameter.
		/// </summary>
		public ResourceParamPropertyEditController( ResourceParamPropertyProxy argProxy,
													IResourceParamPropertyEditorUI argUI )
		{
			if( (argProxy == null) || (argUI == null) )
			{
				throw(new ArgumentNullException());
			}

			this.ui					= argUI;
			// The UI is assigned first because the Proxy setter writes ui.Enabled.
			this.Proxy				= argProxy;
			// Default itemizer and messenger until SetItemizer or SetMessenger replaces them.
			this.itemizer			= new ItemizerBase();
			this.messenger			= new MessageDialog();

			// The edit event is wired only when the UI is the concrete
			// ResourceParamPropertyEditor; other implementations never open the dialog.
			ResourceParamPropertyEditor editUI = ui as ResourceParamPropertyEditor;	
			if( editUI != null )
			{
				editUI.EditorInvoked	+= new EventHandler( editorUI_EditorInvoked );
			}
		}
		#endregion

		#region Edit UI Event Handlers
		private void editorUI_EditorInvoked( object sender, EventArgs e )
		{
			// The dialog is owned by the form that hosts the panel, so the panel must be on a form
			// when the button is used.
			ResourceTypesEditController resourceTypeEditController = 
				new ResourceTypesEditController( this.proxy, this.ui.Control.ParentForm );

			resourceTypeEditController.SetMessenger( messenger );
			resourceTypeEditController.SetItemizer( itemizer );
			// Change is raised after Invoke returns, whether or not the user changed any resource
			// type.
			resourceTypeEditController.Invoke();

			(ui as ResourceParamPropertyEditor).NotifyResourceTypeChanged();
		}
		#endregion
	}

	/// <summary>
	/// UI for editing Parameter Properties.
	/// </summary>
	public class ResourceParamPropertyEditor : ParamPropertyEditor, IResourceParamPropertyEditorUI,
		IResourceParamPropertyEditorUIManipulator, IParamPropertyEditorUIManipulator,
		IResourceParamPropertyEditorUIEvent, IParamPropertyEditorUIEvent,
		IItemizing, IMessaging, IEditMenu
	{
		#region Ctors
		public ResourceParamPropertyEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Public Methods
		public void NotifyResourceTypeChanged()
		{
			this.OnResourceTypeChanged( new EventArgs() );
		}
		#endregion

		#region Proxy Properties
		/// <summary>
		///  Gets the control.
		/// </summary>
		public System.Windows.Forms.UserControl Control
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region Event Handling Control Methods
		private void comboBox_ResourceType_ValueChanged(object sender, EventArgs e)
		{
			this.OnResourceTypeChanged( e );
		}
		#endregion
		#region Public Events for IEditorUIEvent Interface
		/// <summary>
		/// Starting with a no-op handler lets OnEditorInvoked call the delegate without a null
		/// check, even after every subscriber is removed.
		/// </summary>
		private EventHandler editorInvoked = new EventHandler( Fallback );

		/// <summary>
		/// Occurs when a editor is invoked.
		/// </summary>
		public event EventHandler EditorInvoked
		{
			add { this.editorInvoked += value; }
			remove { this.editorInvoked -= value; }
		}

		
		protected void OnEditorInvoked( EventArgs e )
		{
			this.editorInvoked( this, e );
		}
		#endregion
		#region Control Event Handling

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			this.OnEditorInvoked( e );
		}

		private static void Fallback( object sender, EventArgs args ) {}
		#endregion
		#region Event & Event Handling methods for IResourceParamPropertyEditorUIEvent interface
		/// <summary>
		/// Same no-op start as editorInvoked, so OnResourceTypeChanged needs no null check.
		/// </summary>
		private EventHandler resourceType_Changed = new EventHandler( Fallback );

		public event EventHandler ResourceType_Changed
		{
			add
			{
				this.resourceType_Changed += value;
			}
			remove
			{
				this.resourceType_Changed -= value;
			}
		}

		protected void OnResourceTypeChanged( EventArgs e )
		{
			this.resourceType_Changed( this, e );
		}

		#endregion
		#region Event Controls.
		private void buttonEdit_Enter(object sender, System.EventArgs e)
		{
			// Focus on the button switches the shared edit menu to the select state; Leave
			// switches it back.
			this.changeMenu(stateList.EditMenuDefinitionSelectState, this);
		}

		private void buttonEdit_Leave(object sender, System.EventArgs e)
		{
			this.changeMenu(stateList.EditMenuDefinitionInitState, this);
		}

		private event EditMenuChangeRequestEventHandler editMenuChangeRequest;

		/// <summary>
		/// event to notify editmenu change to listener.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add		{ this.editMenuChangeRequest += value; }
			remove	{ this.editMenuChangeRequest -= value; }
		}

		/// <summary>
		/// Private method to call delegate of EditMenuChangeRequest event
		/// to notify EditMenu change to listener.
		/// </summary>
		/// <param name="list">menu state list</param>
		/// <param name="menu">menu owner</param>
		private void changeMenu(int[] list, IEditMenu menu)
		{
			if(this.editMenuChangeRequest != null)
				this.editMenuChangeRequest(list, menu);
		}

		/// <summary>
		/// Dummy implementation of IEditMenu.Cut method.
		/// </summary>
		public void Cut()
		{
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu.Copy method.
		/// </summary>
		public void Copy()
		{
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu.Paste method.
		/// </summary>
		public void Paste()
		{
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu.Rename method.
		/// </summary>
		public void Rename()
		{
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu.Delete method.
		/// </summary>
		public void Delete()
		{
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu.DeleteAll method.
		/// </summary>
		public void DeleteAll()
		{
			return;
		}

		/// <summary>
		/// Implements IEditMenu Select.
		/// </summary>
		void IEditMenu.Select()
		{
			EventArgs e = new EventArgs();

			// The menu's Select opens the dialog only while the Edit button has focus, matching
			// the menu state set on Enter.
			if( this.buttonEdit.Focused )
			{
				OnEditorInvoked( e );
			}
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu SelectAll.
		/// </summary>
		public void SelectAll()
		{
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu UnSelectAll.
		/// </summary>
		public void UnSelectAll()
		{
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu Extended.
		/// </summary>
		public void Extended()
		{
			return;
		}

		/// <summary>
		/// Dummy implementation of IEditMenu RemarkFlag.
		/// </summary>
		public void RemarkFlag()
		{
			return;
		}

		/// <summary>
		/// Menu state list
		/// </summary>
		MenuStateList stateList = new MenuStateList();
		#endregion
		#region Item click event
		private ParamEditEventHandler itemClicked;

		/// <summary>
		/// Event to notify ItemClicked to listener.
		/// </summary>
		public event ParamEditEventHandler Item_Clicked
		{
			add		{ this.itemClicked += value;	}
			remove	{ this.itemClicked -= value;	}
		}

		protected void OnItemClicked( ParamEditEventArgs e )
		{ 
			if( this.itemClicked != null )
			{
				this.itemClicked( this, e );
			}
		}

		#endregion

		#region Methods for IItemizing interface
		/// <summary>
		/// The panel keeps no itemizer; the controller stores its own copy.
		/// </summary>
		public void SetItemizer(IItemizer argItemizer)
		{
			return;
		}
		#endregion

		#region Methods for IMessaging interface
		/// <summary>
		/// The panel keeps no messenger; the controller stores its own copy.
		/// </summary>
		public void SetMessenger(IMessenger argMessenger)
		{
			return;
		}
		#endregion

		#region Inner Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer Region

		private System.Windows.Forms.Button buttonEdit;
		#	pragma warning disable 169

		private System.ComponentModel.IContainer components;		// Required designer variable.

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonEdit = new System.Windows.Forms.Button();
			this.basepanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// basepanel
			// 
			this.basepanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.basepanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(247)), ((System.Byte)(242)));
			this.basepanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.basepanel.Controls.Add(this.buttonEdit);
			this.basepanel.Size = new System.Drawing.Size(252, 192);
			this.basepanel.Controls.SetChildIndex(this.buttonEdit, 0);
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackColor = System.Drawing.SystemColors.Control;
			this.buttonEdit.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonEdit.Location = new System.Drawing.Point(40, 84);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(172, 24);
			this.buttonEdit.TabIndex = 22;
			this.buttonEdit.TabStop = false;
			this.buttonEdit.Text = "Resource Types...";
			this.buttonEdit.UseVisualStyleBackColor = false;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			this.buttonEdit.Enter += new System.EventHandler(this.buttonEdit_Enter);
			this.buttonEdit.Leave += new System.EventHandler(this.buttonEdit_Leave);
			// 
			// ResourceParamPropertyEditor
			// 
			this.Name = "ResourceParamPropertyEditor";
			this.Size = new System.Drawing.Size(253, 192);
			this.basepanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#	pragma warning restore 169
		#endregion
	}
}
