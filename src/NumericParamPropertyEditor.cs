/*
 * Shows and edits the limits, digit count, resolution and unit of a numeric parameter, and turns
 * field edits and button clicks into events for a controller. InitializeComponent builds the
 * controls. The constructor wires each field coordinator's ValueChanged and each button's Click to
 * private handlers, and the Proxy setter later binds the fields to the field proxies of a
 * NumericParamPropertyProxy. When a field changes, its handler first asks the proxies of the
 * fields that depend on it to reassert their value, then raises the matching public event. Focus
 * moves between fields and buttons are passed on as EditMenuChangeRequest, naming which IEditMenu
 * the edit menu should act on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Property panel of a numeric parameter: Min, Max, Digits, Resolution and Unit fields bound to
	/// the proxy, and the "Typical Values..." and "Symbols..." buttons.
	/// </summary>
	public class NumericParamPropertyEditor : ParamPropertyEditor, INumericParamPropertyEditorUI, INumericParamPropertyEditorUIManipulator, IParamPropertyEditorUIManipulator, INumericParamPropertyEditorUIEvent, IParamPropertyEditorUIEvent, IItemizing, IMessaging, IEditMenu
	{
		/// <summary>
		/// Every event gets an empty handler in the constructor, so it can be raised without a
		/// null check.
		/// </summary>
		private event EventHandler onMinChanged;
		private event EventHandler onMaxChanged;
		private event EventHandler onDigitsChanged;
		private event EventHandler onResolutionChanged;
		private event EventHandler onUnitChanged;
		private event EventHandler onTypicalValueEditorInvoked;
		private event EventHandler onSymbolsEditorInvoked;
		/// <summary>
		/// This is the only event without a Fallback handler, so it stays null until someone
		/// subscribes; changeMenu checks for that.
		/// </summary>
		private event EditMenuChangeRequestEventHandler editMenuChangeRequest;

		/// <summary>
		/// Holds the int[] state sets passed with EditMenuChangeRequest.
		/// </summary>
		private MenuStateList stateList = new MenuStateList();

		public NumericParamPropertyEditor() : base()
		{
			// This must come first: the fields and buttons wired below are created here, and
			// touching them earlier would dereference null.
			InitializeComponent();

			((ITextFieldCoordinator)textBox_Min.Coordinator).ValueChanged += new EventHandler(this.textBoxMin_ValueChanged);
			((ITextFieldCoordinator)textBox_Max.Coordinator).ValueChanged += new EventHandler(this.textBoxMax_ValueChanged);
			((ITextFieldCoordinator)textBox_Digits.Coordinator).ValueChanged += new EventHandler(this.textBoxDigits_ValueChanged);
			((ITextFieldCoordinator)textBox_Resolution.Coordinator).ValueChanged += new EventHandler(this.textBoxResolution_ValueChanged);
			((ITextFieldCoordinator)comboBox_Unit.Coordinator).ValueChanged += new EventHandler(this.comboBoxUnit_ValueChanged);

			// The buttons make no model change of their own; their clicks are forwarded as
			// TypicalValueEditorInvoked and SymbolsEditorInvoked.
			buttonTypicalEdit.Click += new EventHandler(this.buttonTypicalEdit_Click);
			buttonSymbolEdit.Click += new EventHandler(this.buttonSymbolEdit_Click);

			// Fallback is private and static, so no outside subscriber can remove it, and each of
			// these seven events keeps at least one handler for the life of the panel.
			onMinChanged += new EventHandler(Fallback);
			onMaxChanged += new EventHandler(Fallback);
			onDigitsChanged += new EventHandler(Fallback);
			onResolutionChanged += new EventHandler(Fallback);
			onUnitChanged += new EventHandler(Fallback);
			onTypicalValueEditorInvoked += new EventHandler(Fallback);
			onSymbolsEditorInvoked += new EventHandler(Fallback);

			// Each field is the edit menu target while it has focus; the buttons make the panel
			// the target, so IEditMenu.Select clicks the focused button.
			setFocusCallbacks(textBox_Min, stateList.EditMenuDefinitionVariousBoxSelectState, textBox_Min);
			setFocusCallbacks(textBox_Max, stateList.EditMenuDefinitionVariousBoxSelectState, textBox_Max);
			setFocusCallbacks(textBox_Digits, stateList.EditMenuDefinitionVariousBoxSelectState, textBox_Digits);
			setFocusCallbacks(textBox_Resolution, stateList.EditMenuDefinitionVariousBoxSelectState, textBox_Resolution);
			setFocusCallbacks(comboBox_Unit, stateList.EditMenuDefinitionVariousBoxSelectState, comboBox_Unit);
			setFocusCallbacks(buttonTypicalEdit, stateList.EditMenuDefinitionSelectState, this);
			setFocusCallbacks(buttonSymbolEdit, stateList.EditMenuDefinitionSelectState, this);
		}

		#region INumericParamPropertyEditorUIEvent members
		/// <summary>
		/// The public accessors add to and remove from the private fields that the handlers invoke,
		/// so subscribers run after Fallback in the same invocation list.
		/// </summary>
		public event EventHandler MinChanged
		{
			add { onMinChanged += value; }
			remove { onMinChanged -= value; }
		}

		public event EventHandler MaxChanged
		{
			add { onMaxChanged += value; }
			remove { onMaxChanged -= value; }
		}

		public event EventHandler DigitsChanged
		{
			add { onDigitsChanged += value; }
			remove { onDigitsChanged -= value; }
		}

		public event EventHandler ResolutionChanged
		{
			add { onResolutionChanged += value; }
			remove { onResolutionChanged -= value; }
		}

		public event EventHandler UnitChanged
		{
			add { onUnitChanged += value; }
			remove { onUnitChanged -= value; }
		}

		/// <summary>
		/// Raised by the "Typical Values..." button; the controller opens the editor.
		/// </summary>
		public event EventHandler TypicalValueEditorInvoked
		{
			add { onTypicalValueEditorInvoked += value; }
			remove { onTypicalValueEditorInvoked -= value; }
		}

		/// <summary>
		/// Raised by the "Symbols..." button; the controller opens the editor.
		/// </summary>
		public event EventHandler SymbolsEditorInvoked
		{
			add { onSymbolsEditorInvoked += value; }
			remove { onSymbolsEditorInvoked -= value; }
		}
		#endregion

		#region INumericParamPropertyEditorUI members
		/// <summary>
		/// A null value is stored as an empty string, as in the other property panels.
		/// </summary>
		public string Min
		{
			// Returns the box's text as it stands; no number conversion happens here.
			get { return textBox_Min.Text; }
			set { textBox_Min.Text = (value == null) ? string.Empty : value; }
		}

		public string Max
		{
			get { return textBox_Max.Text; }
			set { textBox_Max.Text = (value == null) ? string.Empty : value; }
		}

		public string Digits
		{
			get { return textBox_Digits.Text; }
			set { textBox_Digits.Text = (value == null) ? string.Empty : value; }
		}

		public string Resolution
		{
			get { return textBox_Resolution.Text; }
			set { textBox_Resolution.Text = (value == null) ? string.Empty : value; }
		}

		public string Unit
		{
			get { return comboBox_Unit.Text; }
			set { comboBox_Unit.Text = (value == null) ? string.Empty : value; }
		}

		/// <summary>
		/// Binds the five fields to the proxy; null detaches them.
		/// </summary>
		public NumericParamPropertyProxy Proxy
		{
			// This property is write-only. Each field proxy getter of RangedParamPropertyProxy
			// builds its proxy once and caches it, so binding the same proxy again hands each
			// field the same field proxy object. After a null, the handlers below find no
			// INumericProxyManip and only raise their events.
			set
			{
				textBox_Min.Coordinator.Proxy = (value != null) ? value.MinProxy : null;
				textBox_Max.Coordinator.Proxy = (value != null) ? value.MaxProxy : null;
				textBox_Digits.Coordinator.Proxy = (value != null) ? value.DigitsProxy : null;
				textBox_Resolution.Coordinator.Proxy = (value != null) ? value.ResolutionProxy : null;
				comboBox_Unit.Coordinator.Proxy = (value != null) ? value.UnitProxy : null;
			}
		}

		/// <summary>
		/// Hides the base member of the same name; through this class it returns the panel itself.
		/// </summary>
		public new UserControl Control
		{
			get { return this; }
		}
		#endregion

		#region Itemizing and messaging
		/// <summary>
		/// One itemizer is shared by all five fields; the two buttons take none.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			((ITextFieldCoordinator)textBox_Min.Coordinator).Itemizer = itemizer;
			((ITextFieldCoordinator)textBox_Max.Coordinator).Itemizer = itemizer;
			((ITextFieldCoordinator)textBox_Digits.Coordinator).Itemizer = itemizer;
			((ITextFieldCoordinator)textBox_Resolution.Coordinator).Itemizer = itemizer;
			((ITextFieldCoordinator)comboBox_Unit.Coordinator).Itemizer = itemizer;
		}

		/// <summary>
		/// Same spread as SetItemizer: one messenger for the five fields.
		/// </summary>
		public void SetMessenger(IMessenger messenger)
		{
			((ITextFieldCoordinator)textBox_Min.Coordinator).Messenger = messenger;
			((ITextFieldCoordinator)textBox_Max.Coordinator).Messenger = messenger;
			((ITextFieldCoordinator)textBox_Digits.Coordinator).Messenger = messenger;
			((ITextFieldCoordinator)textBox_Resolution.Coordinator).Messenger = messenger;
			((ITextFieldCoordinator)comboBox_Unit.Coordinator).Messenger = messenger;
		}
		#endregion

		#region Field and button handlers
		/// <summary>
		/// The sender of the raised event is the panel, not the button, and the same method serves
		/// IEditMenu.Select.
		/// </summary>
		private void buttonTypicalEdit_Click(object sender, EventArgs args)
		{
			onTypicalValueEditorInvoked.Invoke(this, EventArgs.Empty);
		}

		private void buttonSymbolEdit_Click(object sender, EventArgs args)
		{
			onSymbolsEditorInvoked.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Min and Max limit each other, so a change to one revalidates the other.
		/// </summary>
		private void textBoxMin_ValueChanged(object sender, EventArgs args)
		{
			(textBox_Max.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			// Raised only after the Max proxy has been asked to reassert its value, so subscribers
			// run after that step.
			onMinChanged.Invoke(this, EventArgs.Empty);
		}

		private void textBoxMax_ValueChanged(object sender, EventArgs args)
		{
			(textBox_Min.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			onMaxChanged.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Digits and resolution change how Min and Max are shown and checked.
		/// </summary>
		private void textBoxDigits_ValueChanged(object sender, EventArgs args)
		{
			(textBox_Min.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			(textBox_Max.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			// Only Min and Max are reasserted here: the Digits proxy was the one just written, and
			// Resolution is read from the parameter without digits.
			onDigitsChanged.Invoke(this, EventArgs.Empty);
		}

		private void textBoxResolution_ValueChanged(object sender, EventArgs args)
		{
			(textBox_Min.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			(textBox_Max.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			onResolutionChanged.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Resolution is reasserted for a unit change but not for a digits change: its field proxy,
		/// like those of Min and Max, carries the unit text through GetUnitText, while the Digits
		/// proxy has none.
		/// </summary>
		private void comboBoxUnit_ValueChanged(object sender, EventArgs args)
		{
			(textBox_Min.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			(textBox_Max.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			(textBox_Resolution.Coordinator.Proxy as INumericProxyManip)?.AssertValueChange();
			onUnitChanged.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// On Enter the edit menu gets the select state for the target; on Leave it goes back to
		/// the init state.
		/// </summary>
		private void setFocusCallbacks(Control control, int[] selectState, IEditMenu target)
		{
			// The anonymous methods capture selectState and target, so every control keeps its own
			// pair; a button passes the panel as target.
			control.Enter += delegate { changeMenu(selectState, target); };
			// The init state is read from stateList when focus leaves, and the request names the
			// same target the Enter request did.
			control.Leave += delegate { changeMenu(stateList.EditMenuDefinitionInitState, target); };
		}

		private void changeMenu(int[] list, IEditMenu menu)
		{
			if (editMenuChangeRequest != null)
			{
				editMenuChangeRequest(list, menu);
			}
		}

		private static void Fallback(object sender, EventArgs args)
		{
		}
		#endregion

		#region IEditMenu implementation
		/// <summary>
		/// Focus changes are reported only through this event; with no subscriber, entering or
		/// leaving a field has no effect on the menu.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add { editMenuChangeRequest += value; }
			remove { editMenuChangeRequest -= value; }
		}

		/// <summary>
		/// The panel itself has nothing to cut, copy or paste; a focused field is its own target.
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
		/// Clicks the focused button.
		/// </summary>
		void IEditMenu.Select()
		{
			// The two checks are independent, but at most one button can hold focus, so at most
			// one editor event is raised; with a field focused, nothing happens.
			if (this.buttonTypicalEdit.Focused)
			{
				this.buttonTypicalEdit_Click(this, EventArgs.Empty);
			}
			if (this.buttonSymbolEdit.Focused)
			{
				this.buttonSymbolEdit_Click(this, EventArgs.Empty);
			}
		}

		public void SelectAll()
		{
		}

		public void UnSelectAll()
		{
		}

		public void Extended()
		{
		}

		public void RemarkFlag()
		{
		}
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.Container components = null;
		private Label label_Min;
		private Label label_Max;
		private Label label_Digits;
		private Label label_Resolution;
		private Label label_Unit;
		/// <summary>
		/// Each of these five fields exposes a Coordinator whose Proxy, Itemizer and Messenger this
		/// class sets; the two buttons are plain WinForms buttons.
		/// </summary>
		private TextBoxNumericField textBox_Min;
		private TextBoxNumericField textBox_Max;
		private TextBoxNumericField textBox_Digits;
		private TextBoxNumericField textBox_Resolution;
		private ComboBoxDescriptorField comboBox_Unit;
		private Button buttonTypicalEdit;
		private Button buttonSymbolEdit;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each SetChildIndex call moves its control to the front, so the last one named,
		/// buttonSymbolEdit, ends up frontmost. Tab order runs Min, Max, Digits, Resolution, Unit
		/// (TabIndex 1 to 5), then Typical Values (101) and Symbols (102).
		/// </summary>
		private void InitializeComponent()
		{
			buttonSymbolEdit = new Button();
			buttonTypicalEdit = new Button();
			textBox_Resolution = new TextBoxNumericField();
			comboBox_Unit = new ComboBoxDescriptorField();
			textBox_Digits = new TextBoxNumericField();
			textBox_Max = new TextBoxNumericField();
			textBox_Min = new TextBoxNumericField();
			label_Unit = new Label();
			label_Resolution = new Label();
			label_Digits = new Label();
			label_Max = new Label();
			label_Min = new Label();
			basepanel.SuspendLayout();
			SuspendLayout();
			//
			// basepanel
			//
			basepanel.BackColor = Color.FromArgb(248, 247, 242);
			basepanel.BorderStyle = BorderStyle.None;
			basepanel.Controls.Add(buttonSymbolEdit);
			basepanel.Controls.Add(buttonTypicalEdit);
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
			basepanel.Size = new Size(253, 192);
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
			basepanel.Controls.SetChildIndex(buttonTypicalEdit, 0);
			basepanel.Controls.SetChildIndex(buttonSymbolEdit, 0);
			//
			// buttonSymbolEdit
			//
			buttonSymbolEdit.BackColor = SystemColors.Control;
			buttonSymbolEdit.Font = new Font("Tahoma", 9.75F);
			buttonSymbolEdit.Location = new Point(156, 160);
			buttonSymbolEdit.Name = "buttonSymbolEdit";
			buttonSymbolEdit.Size = new Size(86, 24);
			buttonSymbolEdit.TabIndex = 102;
			buttonSymbolEdit.Text = "Symbols...";
			buttonSymbolEdit.UseVisualStyleBackColor = false;
			//
			// buttonTypicalEdit
			//
			buttonTypicalEdit.BackColor = SystemColors.Control;
			buttonTypicalEdit.Font = new Font("Tahoma", 9.75F);
			buttonTypicalEdit.Location = new Point(16, 160);
			buttonTypicalEdit.Name = "buttonTypicalEdit";
			buttonTypicalEdit.Size = new Size(129, 24);
			buttonTypicalEdit.TabIndex = 101;
			buttonTypicalEdit.Text = "Typical Values...";
			buttonTypicalEdit.UseVisualStyleBackColor = false;
			//
			// textBox_Resolution
			//
			textBox_Resolution.BorderStyle = BorderStyle.Fixed3D;
			textBox_Resolution.Font = new Font("Tahoma", 9F);
			textBox_Resolution.Location = new Point(112, 102);
			textBox_Resolution.Name = "textBox_Resolution";
			textBox_Resolution.ReadOnly = false;
			textBox_Resolution.Size = new Size(130, 24);
			textBox_Resolution.TabIndex = 4;
			textBox_Resolution.ToggledNumericKeyPadButton = false;
			//
			// comboBox_Unit
			//
			comboBox_Unit.DrawMode = DrawMode.Normal;
			comboBox_Unit.Font = new Font("Tahoma", 9F);
			comboBox_Unit.Items = new object[0];
			comboBox_Unit.Location = new Point(112, 130);
			comboBox_Unit.Name = "comboBox_Unit";
			comboBox_Unit.SelectedIndex = -1;
			comboBox_Unit.SelectionLength = 0;
			comboBox_Unit.SelectionOnly = false;
			comboBox_Unit.SelectionStart = 0;
			comboBox_Unit.Size = new Size(130, 24);
			comboBox_Unit.TabIndex = 5;
			//
			// textBox_Digits
			//
			textBox_Digits.BorderStyle = BorderStyle.Fixed3D;
			textBox_Digits.Font = new Font("Tahoma", 9F);
			textBox_Digits.Location = new Point(112, 75);
			textBox_Digits.Name = "textBox_Digits";
			textBox_Digits.ReadOnly = false;
			textBox_Digits.Size = new Size(130, 24);
			textBox_Digits.TabIndex = 3;
			textBox_Digits.ToggledNumericKeyPadButton = false;
			//
			// textBox_Max
			//
			textBox_Max.BorderStyle = BorderStyle.Fixed3D;
			textBox_Max.Font = new Font("Tahoma", 9F);
			textBox_Max.Location = new Point(112, 48);
			textBox_Max.Name = "textBox_Max";
			textBox_Max.ReadOnly = false;
			textBox_Max.Size = new Size(130, 24);
			textBox_Max.TabIndex = 2;
			textBox_Max.ToggledNumericKeyPadButton = false;
			//
			// textBox_Min
			//
			textBox_Min.BorderStyle = BorderStyle.Fixed3D;
			textBox_Min.Font = new Font("Tahoma", 9F);
			textBox_Min.Location = new Point(112, 21);
			textBox_Min.Name = "textBox_Min";
			textBox_Min.ReadOnly = false;
			textBox_Min.Size = new Size(130, 24);
			textBox_Min.TabIndex = 1;
			textBox_Min.ToggledNumericKeyPadButton = false;
			//
			// label_Unit
			//
			label_Unit.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			label_Unit.Location = new Point(18, 130);
			label_Unit.Name = "label_Unit";
			label_Unit.Size = new Size(88, 24);
			label_Unit.TabIndex = 26;
			label_Unit.Text = "Unit :";
			label_Unit.TextAlign = ContentAlignment.MiddleRight;
			//
			// label_Resolution
			//
			label_Resolution.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			label_Resolution.Location = new Point(8, 102);
			label_Resolution.Name = "label_Resolution";
			label_Resolution.Size = new Size(98, 24);
			label_Resolution.TabIndex = 25;
			label_Resolution.Text = "Resolution :";
			label_Resolution.TextAlign = ContentAlignment.MiddleRight;
			//
			// label_Digits
			//
			label_Digits.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			label_Digits.Location = new Point(18, 75);
			label_Digits.Name = "label_Digits";
			label_Digits.Size = new Size(88, 24);
			label_Digits.TabIndex = 24;
			label_Digits.Text = "Digits :";
			label_Digits.TextAlign = ContentAlignment.MiddleRight;
			//
			// label_Max
			//
			label_Max.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			label_Max.Location = new Point(18, 48);
			label_Max.Name = "label_Max";
			label_Max.Size = new Size(88, 24);
			label_Max.TabIndex = 23;
			label_Max.Text = "Max :";
			label_Max.TextAlign = ContentAlignment.MiddleRight;
			//
			// label_Min
			//
			label_Min.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			label_Min.Location = new Point(18, 21);
			label_Min.Name = "label_Min";
			label_Min.Size = new Size(88, 24);
			label_Min.TabIndex = 22;
			label_Min.Text = "Min :";
			label_Min.TextAlign = ContentAlignment.MiddleRight;
			//
			// NumericParamPropertyEditor
			//
			Name = "NumericParamPropertyEditor";
			Size = new Size(253, 192);
			basepanel.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
	}
}
