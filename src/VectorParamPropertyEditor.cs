/*
 * A Windows Forms user control that edits the min, max, digits, resolution and unit of a vector
 * parameter through five coordinated fields, plus two buttons that open separate dimension and
 * symbol editors. The caller hands in a proxy, an itemizer and a messenger, and each is passed on
 * to the coordinators of the five fields. When a field's value changes, the other numeric proxies
 * that depend on it are re-asserted, and then the matching public event is raised. When focus
 * enters or leaves any child control, an edit menu change request is raised with a select state
 * list or an init state list. Every private notification event starts with a no-op handler
 * attached, so invoking it never finds a null delegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// Description of VectorParamPropertyEditor.
    /// </summary>
    public class VectorParamPropertyEditor : ParamPropertyEditor , IVectorParamPropertyEditorUI , IVectorParamPropertyEditorUIManipulator , IParamPropertyEditorUIManipulator , IVectorParamPropertyEditorUIEvent , IParamPropertyEditorUIEvent , IItemizing , IMessaging , IEditMenu
    {
        /// <summary>
        /// Events.
        /// </summary>
        private event System.EventHandler onDigitsChanged;
        /// <summary>
        /// The public event accessors below add to and remove from these backing delegates, so
        /// clients never see them directly.
        /// </summary>
        private event System.EventHandler onResolutionChanged;
        private event System.EventHandler onUnitChanged;
		private event System.EventHandler onDimensionValueEditorInvoked;
		private event System.EventHandler onSymbolsEditorInvoked;
		/// <summary>
		/// No fallback handler is attached to this event, unlike the five above, so changeMenu must
		/// check it for null before raising it.
		/// </summary>
		private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
        
        /// <summary>
        /// Holds the integer menu state lists that gotFocus and lostFocus pass to changeMenu, such
        /// as the select state for a field and the init state when focus leaves.
        /// </summary>
        private Agilent.B1500.GuiModels.MenuStateList stateList = new Agilent.B1500.GuiModels.MenuStateList();
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public VectorParamPropertyEditor() : base()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
			
			//
			// Add event handlers to text box text value changed (for validation).
			//
			textBox_Min.Coordinator.ValueChanged += new System.EventHandler(this.textBoxMin_ValueChanged);
			// Min and max are wired to different handlers, and each handler re-asserts the
			// opposite bound's proxy, so editing either bound rechecks the pair.
			textBox_Max.Coordinator.ValueChanged += new System.EventHandler(this.textBoxMax_ValueChanged);
			textBox_Digits.Coordinator.ValueChanged += new System.EventHandler(this.textBoxDigits_ValueChanged);
			textBox_Resolution.Coordinator.ValueChanged += new System.EventHandler(this.textBoxResolution_ValueChanged);
			// Digits, resolution and unit changes re-assert the numeric proxies that depend on
			// them and then raise their own public events.
			comboBox_Unit.Coordinator.ValueChanged += new System.EventHandler(this.comboBoxUnit_ValueChanged);
			
			// Button clicks are only forwarded as events, and clients decide what editor to open.
			buttonDimensionEdit.Click += new System.EventHandler(this.buttonDimensionEdit_Click);
			buttonSymbolEdit.Click += new System.EventHandler(this.buttonSymbolEdit_Click);

			//
			// Add fall back delegates to events.
			//
			onDigitsChanged += new System.EventHandler(Fallback);
			// The static no-op Fallback keeps every delegate non-null, so the handlers can call
			// Invoke without a null check even when no client has subscribed.
			onResolutionChanged += new System.EventHandler(Fallback);
            onUnitChanged += new System.EventHandler(Fallback);
			onDimensionValueEditorInvoked += new System.EventHandler(Fallback);
			onSymbolsEditorInvoked += new System.EventHandler(Fallback);
			
            // Runs after InitializeComponent, because it walks the child controls that
            // InitializeComponent creates, including those nested inside the base panel.
            setFocusCallbacks(this);
        }
        #region IVectorParamPropertyEditorUIEvent members
        
        /// <summary>
        /// DigitsChanged event.
        /// </summary>
        public event System.EventHandler DigitsChanged
        {
            add
            {
                // Subscribing adds to the delegate that already holds Fallback, so removing every
                // client handler still leaves the no-op in place.
                onDigitsChanged += value;
            }
            remove
            {
                onDigitsChanged -= value;
            }
        }
        
        /// <summary>
        /// ResolutionChanged event.
        /// </summary>
        public event System.EventHandler ResolutionChanged
        {
            add
            {
                onResolutionChanged += value;
            }
            remove
            {
                onResolutionChanged -= value;
            }
        }
        
        /// <summary>
        /// UnitChanged event.
        /// </summary>
        public event System.EventHandler UnitChanged
        {
            add
            {
                onUnitChanged += value;
            }
            remove
            {
                onUnitChanged -= value;
            }
        }
        
		/// <summary>
		/// DimensionValueEditorInvoked event.
		/// </summary>
		public event EventHandler DimensionValueEditorInvoked
		{
			add
			{
				onDimensionValueEditorInvoked += value;
			}
			remove
			{
				onDimensionValueEditorInvoked -= value;
			}
		}
		
		/// <summary>
		/// SymbolEditorInvoked event.
		/// </summary>
		public event EventHandler SymbolsEditorInvoked
		{
			add
			{
				onSymbolsEditorInvoked += value;
			}
			remove
			{
				onSymbolsEditorInvoked -= value;
			}
		}
        #endregion
        
        #region IVectorParamPropertyEditorUI members
        
        /// <summary>
        /// Low-level numeric minimum value of vector type sweep parameter.
        /// </summary>
        public string Min
        {
            get
            {
                return textBox_Min.Text;
            }
            set
            {
				// A null value is written as an empty string, so the text box is never given null.
				textBox_Min.Text = (value == null) ? string.Empty : value;
            }
        }
        
        /// <summary>
        /// Low-level numeric maximum value of vector type sweep parameter.
        /// </summary>
        public string Max
        {
            get
            {
                return textBox_Max.Text;
            }
            set
            {
				// Same null-to-empty rule as Min.
				textBox_Max.Text = (value == null) ? string.Empty : value;
            }
        }
        
        /// <summary>
        /// Low-level number of digits.
        /// </summary>
        public string Digits
        {
            get
            {
                return textBox_Digits.Text;
            }
            set
            {
				// Same null-to-empty rule as Min.
				textBox_Digits.Text = (value == null) ? string.Empty : value;
            }
        }
        
        /// <summary>
        /// Low-level resolution of value.
        /// </summary>
        public string Resolution
        {
            get
            {
                return textBox_Resolution.Text;
            }
            set
            {
				// Same null-to-empty rule as Min.
				textBox_Resolution.Text = (value == null) ? string.Empty : value;
            }
        }
        
        /// <summary>
        /// Low-level string value of dimension selector list.
        /// </summary>
        public string Unit
        {
            get
            {
                return comboBox_Unit.Text;
            }
            set
            {
				// Sets the combo box text directly, so the text does not have to match an entry in
				// Items.
				comboBox_Unit.Text = (value == null) ? string.Empty : value;
            }
        }
        
        /// <summary>
        /// Enables clients to retrieve a reference to the user interface.
        /// </summary>
        public UserControl Control
        {
            get
            {
                // Returns this control itself, so a host can place the editor in its own layout.
                return this;
            }
        }
        #endregion
        
        #region IVectorParamPropertyEditorUIManipulator members
        
        /// <summary>
        /// Sets UI to vector parameter proxy. When the UI is minulated proxy's
        /// members are called.
        /// </summary>
        /// <param name="proxy">Reference to proxy.</param>
        public void SetProxy(VectorParamPropertyProxy proxy)
        {
            // Each field's coordinator gets its own sub-proxy. A null proxy throws a
            // NullReferenceException on the first line, before any coordinator is changed.
            textBox_Min.Coordinator.Proxy = proxy.MinProxy;
            textBox_Max.Coordinator.Proxy = proxy.MaxProxy;
            textBox_Digits.Coordinator.Proxy = proxy.DigitsProxy;
            textBox_Resolution.Coordinator.Proxy = proxy.ResolutionProxy;
            comboBox_Unit.Coordinator.Proxy = proxy.UnitProxy;
        }
        #endregion
        #region Itemizing

        /// <summary>
        /// Sets itemizer client.
        /// </summary>
        /// <param name="itemizer">Itemizer reference.</param>
        public void SetItemizer(IItemizer itemizer)
        {
			// One itemizer is shared by all five value fields. The two buttons do not take part.
			textBox_Min.Coordinator.Itemizer = itemizer;
			textBox_Max.Coordinator.Itemizer = itemizer;
			textBox_Digits.Coordinator.Itemizer = itemizer;
			textBox_Resolution.Coordinator.Itemizer = itemizer;
			comboBox_Unit.Coordinator.Itemizer = itemizer;
        }

        #endregion
        #region Messaging

        /// <summary>
        /// Sets messenger client.
        /// </summary>
        /// <param name="messenger">Messenger reference.</param>
        public void SetMessenger(IMessenger messenger)
        {
			// One messenger is shared by the same five fields, matching SetItemizer.
			textBox_Min.Coordinator.Messenger = messenger;
			textBox_Max.Coordinator.Messenger = messenger;
			textBox_Digits.Coordinator.Messenger = messenger;
			textBox_Resolution.Coordinator.Messenger = messenger;
			comboBox_Unit.Coordinator.Messenger = messenger;
        }

        #endregion
		#region Menu and menu event handler methods
		
        /// <summary>
        /// Dimension value edit button event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="args">Event arguments.</param>
        private void buttonDimensionEdit_Click(object sender, System.EventArgs args)
        {
        	// Safe to Invoke without a null test because Fallback is attached in the constructor.
        	// IEditMenu.Select also calls this method.
        	onDimensionValueEditorInvoked.Invoke(this, System.EventArgs.Empty);
        }
        
        /// <summary>
        /// Symbol edit button event handler. Forwards event to client.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="args">Event arguments.</param>
        private void buttonSymbolEdit_Click(object sender, System.EventArgs args)
        {
            // Forwards to SymbolsEditorInvoked subscribers. It is also reached through
            // IEditMenu.Select when this button has focus.
            onSymbolsEditorInvoked.Invoke(this, System.EventArgs.Empty);
        }
		
		/// <summary>
		/// Editing min re-asserts the max proxy, not its own, so the max field rechecks itself
		/// against the new lower bound.
		/// </summary>
		private void textBoxMin_ValueChanged(object sender, System.EventArgs args)
		{
			// Assert the low-level value change of the min text box.
			(textBox_Max.Coordinator.Proxy as INumericProxyManip).AssertValueChange();
		}
		
		/// <summary>
		/// The mirror of the min handler: a new max makes the min proxy recheck.
		/// </summary>
		private void textBoxMax_ValueChanged(object sender, System.EventArgs args)
		{
			// Assert the low-level value change of the max text box.
			(textBox_Min.Coordinator.Proxy as INumericProxyManip).AssertValueChange();
		}
		
		/// <summary>
		/// Digits affects both bounds, so both are re-asserted before clients hear of the change.
		/// The null-conditional calls skip a bound that has no numeric proxy.
		/// </summary>
		private void textBoxDigits_ValueChanged(object sender, System.EventArgs args)
		{
			(textBox_Min.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			(textBox_Max.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();

			// Invoke the DigitsChanged event.
			onDigitsChanged.Invoke(this, System.EventArgs.Empty);
		}
		
		/// <summary>
		/// Resolution changes re-assert both bounds first, in the same way as digits, and then
		/// raise ResolutionChanged.
		/// </summary>
		private void textBoxResolution_ValueChanged(object sender, System.EventArgs args)
		{
			(textBox_Min.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			(textBox_Max.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			
			onResolutionChanged.Invoke(this, System.EventArgs.Empty);
		}
        
        /// <summary>
        /// Unit editor event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="args">Event arguments.</param>
        private void comboBoxUnit_ValueChanged(object sender, System.EventArgs args)
        {
			(textBox_Min.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			(textBox_Max.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			(textBox_Resolution.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();

            // Unit changes also re-assert the resolution proxy, because resolution is expressed in
            // the unit as well as min and max. Clients are notified only after all three are
            // rechecked.
            onUnitChanged.Invoke(this, System.EventArgs.Empty);
        }
		
        /// <summary>
        /// Installs callback on has entered method.
        /// </summary>
        /// <param name="parent"> </param>
        private void setFocusCallbacks(System.Windows.Forms.Control parent)
        {
            // Walks the control tree depth first and attaches handlers to every control at every
            // level, containers as well as leaves.
            foreach (System.Windows.Forms.Control control in parent.Controls)
            {
                // Containers are recursed into and still get their own Enter and Leave handlers. A
                // container such as the base panel matches none of the names in gotFocus and
                // lostFocus, so its events raise nothing.
                if (!(control.Controls == null) && control.Controls.Count > 0)
                {
					setFocusCallbacks(control);
                }
                control.Enter += new System.EventHandler(gotFocus);
                control.Leave += new System.EventHandler(lostFocus);
            }
        }
		/// <summary>
		/// General focus has entered event handler.
		/// </summary>
		/// <param name="sender">Object sending the event.</param>
		/// <param name="e">Event parameters.</param>
		private void gotFocus(object sender, System.EventArgs e)
		{
			// Controls are matched by Name rather than by reference, so a control from another
			// container that has the same name and type would also trigger the menu change.
			if (sender is TextBoxNumericField)
			{
				TextBoxNumericField box = (TextBoxNumericField)sender;
				if (this.textBox_Min.Name.Equals(box.Name))
				{
					// All four numeric boxes use the various-box select state. Only the target
					// passed as the menu object differs.
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, this.textBox_Min);
				}
				if (this.textBox_Max.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, this.textBox_Max);
				}
				if (this.textBox_Digits.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, this.textBox_Digits);
				}
				if (this.textBox_Resolution.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, this.textBox_Resolution);
				}
			}
			// The unit combo box gets the same select state as the numeric boxes.
			if (sender is Agilent.B1500.GuiModels.ComboBoxDescriptorField)
			{
				Agilent.B1500.GuiModels.ComboBoxDescriptorField box = (Agilent.B1500.GuiModels.ComboBoxDescriptorField)sender;
				if (this.comboBox_Unit.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, this.comboBox_Unit);
				}
			}
			// Both buttons pass this control as the menu target with the plain select state. As a
			// result, the IEditMenu.Select implementation below is what runs for them.
			if (sender is System.Windows.Forms.Button)
			{
				System.Windows.Forms.Button box = (System.Windows.Forms.Button)sender;
				if (this.buttonDimensionEdit.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionSelectState, this);
				}
				if (this.buttonSymbolEdit.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionSelectState, this);
				}
			}
		}
		/// <summary>
		/// General  focus has left event handler.
		/// </summary>
		/// <param name="sender">Object sending the event.</param>
		/// <param name="e">Event parameters.</param>
		private void lostFocus(object sender, System.EventArgs e)
		{
			// Mirrors gotFocus: each control that raised a select state on Enter raises the init
			// state on Leave, with the same menu target.
			if (sender is TextBoxNumericField)
			{
				TextBoxNumericField box = (TextBoxNumericField)sender;
				if (this.textBox_Min.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionInitState, this.textBox_Min);
				}
				if (this.textBox_Max.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionInitState, this.textBox_Max);
				}
				if (this.textBox_Digits.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionInitState, this.textBox_Digits);
				}
				if (this.textBox_Resolution.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionInitState, this.textBox_Resolution);
				}
			}
			if (sender is Agilent.B1500.GuiModels.ComboBoxDescriptorField)
			{
				Agilent.B1500.GuiModels.ComboBoxDescriptorField box = (Agilent.B1500.GuiModels.ComboBoxDescriptorField)sender;
				if (this.comboBox_Unit.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionInitState, this.comboBox_Unit);
				}
			}
			if (sender is System.Windows.Forms.Button)
			{
				System.Windows.Forms.Button box = (System.Windows.Forms.Button)sender;
				if (this.buttonDimensionEdit.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionInitState, this);
				}
				if (this.buttonSymbolEdit.Name.Equals(box.Name))
				{
					changeMenu(stateList.EditMenuDefinitionInitState, this);
				}
			}
		}
		/// <summary>
		/// Calls the registered edit menu change request event handler.
		/// </summary>
		/// <param name="list">List of new menu states.</param>
		/// <param name="menu">Menu object this event is on behalf on.</param>		
		private void changeMenu(int[] list, IEditMenu menu)
		{
			// Raises the request only when a client has subscribed, because this event has no
			// fallback handler.
			if (editMenuChangeRequest != null)
			{
				editMenuChangeRequest(list, menu);
			}
		}
		#endregion
		/// <summary>
		/// Fallback event route.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Event arguments.</param>
		private static void Fallback(object sender, System.EventArgs args)
		{
		}
		#region IEditMenu implementation.

		/// <summary>
		/// EditMenuChangeRequest event.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add
			{
				editMenuChangeRequest += value;
			}
			remove
			{
				editMenuChangeRequest -= value;
			}
		}

		/// <summary>
		/// The edit commands from here to DeleteAll are empty, so these menu actions do nothing on
		/// this editor.
		/// </summary>
		public void Cut()
		{
		}

		public void Copy()
		{
		}

		public void Paste()
		{
		}

		public void Rename()
		{
		}

		public void Delete()
		{
		}

		public void DeleteAll()
		{
		}
		
		/// <summary>
		/// Selects the current element if its type is selectable.
		/// </summary>
		void IEditMenu.Select()
		{
			// A Select command from the edit menu acts like a click on whichever editor button
			// holds focus. When neither has focus, nothing happens.
			EventArgs e = new EventArgs();
			if (this.buttonDimensionEdit.Focused)
			{
				this.buttonDimensionEdit_Click(this, e);
			}
			if (this.buttonSymbolEdit.Focused)
			{
				this.buttonSymbolEdit_Click(this, e);
			}
		}

		/// <summary>
		/// The selection and display commands below are also empty.
		/// </summary>
		public void SelectAll()
		{
		}

		public void UnSelectAll()
		{
		}
		
		/// <summary>
		/// Sets the focus to the detail setup view.
		/// </summary>
		public void Extended()
		{
		}
		
		/// <summary>
		/// Toggles the instrument state bold face display state of the current element if applicable.
		/// </summary>
		public void RemarkFlag()
		{
		}
		#endregion
		#region Component Designer generated code
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Designer-created controls. The five value fields and two buttons are referenced by the
		/// handlers above, while the labels only show captions.
		/// </summary>
		private System.Windows.Forms.Label label_Min;
		private System.Windows.Forms.Label label_Max;
		private System.Windows.Forms.Label label_Digits;
		private System.Windows.Forms.Label label_Resolution;
		private System.Windows.Forms.Label label_Unit;
		/// <summary>
		/// These four fields get Coordinator proxies, itemizers and messengers from the public
		/// setters.
		/// </summary>
		private Agilent.B1500.GuiModels.TextBoxNumericField textBox_Min;
		private Agilent.B1500.GuiModels.TextBoxNumericField textBox_Max;
		private Agilent.B1500.GuiModels.TextBoxNumericField textBox_Digits;
		private Agilent.B1500.GuiModels.TextBoxNumericField textBox_Resolution;
		/// <summary>
		/// The unit combo box is created with an empty item list and no selection. Its value is set
		/// through the Unit property or its coordinator.
		/// </summary>
		private Agilent.B1500.GuiModels.ComboBoxDescriptorField comboBox_Unit;
		/// <summary>
		/// The button is named in the designer, and gotFocus and lostFocus compare against that
		/// Name.
		/// </summary>
		private System.Windows.Forms.Button buttonDimensionEdit;
		private System.Windows.Forms.Button buttonSymbolEdit;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose call, not when the
			// finalizer runs.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base class is always called so the inherited panel and controls are released
			// too.
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			buttonSymbolEdit = new System.Windows.Forms.Button();
			buttonDimensionEdit = new System.Windows.Forms.Button();
			textBox_Resolution = new Agilent.B1500.GuiModels.TextBoxNumericField();
			comboBox_Unit = new Agilent.B1500.GuiModels.ComboBoxDescriptorField();
			textBox_Digits = new Agilent.B1500.GuiModels.TextBoxNumericField();
			textBox_Max = new Agilent.B1500.GuiModels.TextBoxNumericField();
			textBox_Min = new Agilent.B1500.GuiModels.TextBoxNumericField();
			label_Unit = new System.Windows.Forms.Label();
			label_Resolution = new System.Windows.Forms.Label();
			label_Digits = new System.Windows.Forms.Label();
			label_Max = new System.Windows.Forms.Label();
			label_Min = new System.Windows.Forms.Label();
			basepanel.SuspendLayout();
			SuspendLayout();
			// 
			// basepanel
			// 
			basepanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(247)), ((System.Byte)(242)));
			basepanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			basepanel.Controls.Add(buttonSymbolEdit);
			basepanel.Controls.Add(buttonDimensionEdit);
			basepanel.Controls.Add(textBox_Resolution);
			basepanel.Controls.Add(comboBox_Unit);
			basepanel.Controls.Add(textBox_Digits);
			basepanel.Controls.Add(textBox_Max);
			basepanel.Controls.Add(textBox_Min);
			basepanel.Controls.Add(label_Unit);
			basepanel.Controls.Add(label_Resolution);
			basepanel.Controls.Add(label_Digits);
			basepanel.Controls.Add(label_Max);
			basepanel.Controls.Add(label_Min);
			basepanel.Size = new System.Drawing.Size(253, 192);
			basepanel.Controls.SetChildIndex(label_Min, 0);
			basepanel.Controls.SetChildIndex(label_Max, 0);
			basepanel.Controls.SetChildIndex(label_Digits, 0);
			basepanel.Controls.SetChildIndex(label_Resolution, 0);
			basepanel.Controls.SetChildIndex(label_Unit, 0);
			basepanel.Controls.SetChildIndex(textBox_Min, 0);
			basepanel.Controls.SetChildIndex(textBox_Max, 0);
			basepanel.Controls.SetChildIndex(textBox_Digits, 0);
			basepanel.Controls.SetChildIndex(comboBox_Unit, 0);
			basepanel.Controls.SetChildIndex(textBox_Resolution, 0);
			basepanel.Controls.SetChildIndex(buttonDimensionEdit, 0);
			basepanel.Controls.SetChildIndex(buttonSymbolEdit, 0);
			// 
			// buttonSymbolEdit
			// 
			buttonSymbolEdit.BackColor = System.Drawing.SystemColors.Control;
			buttonSymbolEdit.Font = new System.Drawing.Font("Tahoma", 9.75F);
			buttonSymbolEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			buttonSymbolEdit.Location = new System.Drawing.Point(156, 160);
			buttonSymbolEdit.Name = "buttonSymbolEdit";
			buttonSymbolEdit.Size = new System.Drawing.Size(86, 24);
			buttonSymbolEdit.TabIndex = 102;
			buttonSymbolEdit.Text = "Symbols...";
			buttonSymbolEdit.UseVisualStyleBackColor = false;
			// 
			// buttonDimensionEdit
			// 
			buttonDimensionEdit.BackColor = System.Drawing.SystemColors.Control;
			buttonDimensionEdit.Font = new System.Drawing.Font("Tahoma", 9.75F);
			buttonDimensionEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			buttonDimensionEdit.Location = new System.Drawing.Point(16, 160);
			buttonDimensionEdit.Name = "buttonDimensionEdit";
			buttonDimensionEdit.Size = new System.Drawing.Size(129, 24);
			buttonDimensionEdit.TabIndex = 101;
			buttonDimensionEdit.Text = "Dimension...";
			buttonDimensionEdit.UseVisualStyleBackColor = false;
			// 
			// textBox_Resolution
			// 
			textBox_Resolution.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			textBox_Resolution.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			textBox_Resolution.Location = new System.Drawing.Point(112, 102);
			textBox_Resolution.Name = "textBox_Resolution";
			textBox_Resolution.ReadOnly = false;
			textBox_Resolution.Size = new System.Drawing.Size(130, 24);
			textBox_Resolution.TabIndex = 4;
			textBox_Resolution.ToggledNumericKeyPadButton = false;
			// 
			// comboBox_Unit
			// 
			comboBox_Unit.DrawMode = System.Windows.Forms.DrawMode.Normal;
			comboBox_Unit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			comboBox_Unit.Items = new object[0];
			comboBox_Unit.Location = new System.Drawing.Point(112, 130);
			comboBox_Unit.Name = "comboBox_Unit";
			comboBox_Unit.SelectedIndex = -1;
			comboBox_Unit.SelectionLength = 0;
			comboBox_Unit.SelectionOnly = false;
			comboBox_Unit.SelectionStart = 0;
			comboBox_Unit.Size = new System.Drawing.Size(130, 24);
			comboBox_Unit.TabIndex = 5;
			// 
			// textBox_Digits
			// 
			textBox_Digits.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			textBox_Digits.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			textBox_Digits.Location = new System.Drawing.Point(112, 75);
			textBox_Digits.Name = "textBox_Digits";
			textBox_Digits.ReadOnly = false;
			textBox_Digits.Size = new System.Drawing.Size(130, 24);
			textBox_Digits.TabIndex = 3;
			textBox_Digits.ToggledNumericKeyPadButton = false;
			// 
			// textBox_Max
			// 
			textBox_Max.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			textBox_Max.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			textBox_Max.Location = new System.Drawing.Point(112, 48);
			textBox_Max.Name = "textBox_Max";
			textBox_Max.ReadOnly = false;
			textBox_Max.Size = new System.Drawing.Size(130, 24);
			textBox_Max.TabIndex = 2;
			textBox_Max.ToggledNumericKeyPadButton = false;
			// 
			// textBox_Min
			// 
			textBox_Min.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			textBox_Min.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			textBox_Min.Location = new System.Drawing.Point(112, 21);
			textBox_Min.Name = "textBox_Min";
			textBox_Min.ReadOnly = false;
			textBox_Min.Size = new System.Drawing.Size(130, 24);
			textBox_Min.TabIndex = 1;
			textBox_Min.ToggledNumericKeyPadButton = false;
			// 
			// label_Unit
			// 
			label_Unit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			label_Unit.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			label_Unit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label_Unit.Location = new System.Drawing.Point(18, 130);
			label_Unit.Name = "label_Unit";
			label_Unit.Size = new System.Drawing.Size(88, 24);
			label_Unit.TabIndex = 26;
			label_Unit.Text = "Unit :";
			label_Unit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_Resolution
			// 
			label_Resolution.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			label_Resolution.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			label_Resolution.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label_Resolution.Location = new System.Drawing.Point(8, 102);
			label_Resolution.Name = "label_Resolution";
			label_Resolution.Size = new System.Drawing.Size(98, 24);
			label_Resolution.TabIndex = 25;
			label_Resolution.Text = "Resolution :";
			label_Resolution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_Digits
			// 
			label_Digits.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			label_Digits.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			label_Digits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label_Digits.Location = new System.Drawing.Point(18, 75);
			label_Digits.Name = "label_Digits";
			label_Digits.Size = new System.Drawing.Size(88, 24);
			label_Digits.TabIndex = 24;
			label_Digits.Text = "Digits :";
			label_Digits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_Max
			// 
			label_Max.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			label_Max.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			label_Max.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label_Max.Location = new System.Drawing.Point(18, 48);
			label_Max.Name = "label_Max";
			label_Max.Size = new System.Drawing.Size(88, 24);
			label_Max.TabIndex = 23;
			label_Max.Text = "Max :";
			label_Max.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_Min
			// 
			label_Min.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			label_Min.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			label_Min.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label_Min.Location = new System.Drawing.Point(18, 21);
			label_Min.Name = "label_Min";
			label_Min.Size = new System.Drawing.Size(88, 24);
			label_Min.TabIndex = 22;
			label_Min.Text = "Min :";
			label_Min.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// VectorParamPropertyEditor
			// 
			Name = "VectorParamPropertyEditor";
			Size = new System.Drawing.Size(253, 192);
			basepanel.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
