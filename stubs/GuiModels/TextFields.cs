// Stand-in for the host's GuiModels assembly: text box fields bound to string, descriptor set and numeric proxies.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Text box that shows its proxy's value and commits typed text on Enter or when left; Esc puts the shown
	/// value back. Its context menu has the text commands plus what the field offers.
	/// </summary>
	public abstract class TextBoxFieldBase : TextBox, IEditMenu, ITextFieldControl, ICommittingField
	{
		protected TextBoxFieldBase()
		{
			// Mono gives a text box a built-in menu that would be shown instead of the strip; clearing it is harmless elsewhere.
			ContextMenu = null;
			ContextMenuStrip = new ContextMenuStrip();
			ContextMenuStrip.Opening += new CancelEventHandler(menu_Opening);
		}

		internal abstract TextFieldCoordinator FieldCoordinator { get; }

		ITextFieldCoordinator ITextFieldControl.Coordinator
		{
			get { return FieldCoordinator; }
		}

		bool ICommittingField.Commit()
		{
			return FieldCoordinator.Commit();
		}

		protected override void OnLeave(EventArgs e)
		{
			FieldCoordinator.Commit();
			base.OnLeave(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Enter && !(Multiline && AcceptsReturn))
			{
				if (!FieldCoordinator.Commit()) return true;
				SelectAll();
			}
			else if (keyData == Keys.Escape && Text != FieldCoordinator.ShownText)
			{
				FieldCoordinator.Refresh();
				return true;
			}
			else if (ProcessFieldKey(keyData))
			{
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>Field-specific keys; true when handled.</summary>
		internal virtual bool ProcessFieldKey(Keys keyData)
		{
			return false;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' && !(Multiline && AcceptsReturn)) e.Handled = true;
			base.OnKeyPress(e);
		}

		private void menu_Opening(object sender, CancelEventArgs e)
		{
			ContextMenuStrip menu = (ContextMenuStrip)sender;
			menu.Items.Clear();
			AddMenuItem(menu, "Cut", !ReadOnly && SelectionLength > 0, delegate { Cut(); });
			AddMenuItem(menu, "Copy", SelectionLength > 0, delegate { Copy(); });
			AddMenuItem(menu, "Paste", !ReadOnly && Clipboard.ContainsText(), delegate { Paste(); });
			AddMenuItem(menu, "Delete", !ReadOnly && SelectionLength > 0, delegate { Delete(); });
			AddMenuItem(menu, "Select All", TextLength > 0, delegate { SelectAll(); });
			AddFieldItems(menu);
		}

		/// <summary>Adds the field's own entries (choices, keypad) to its context menu.</summary>
		internal virtual void AddFieldItems(ContextMenuStrip menu)
		{
		}

		internal static ToolStripMenuItem AddMenuItem(ContextMenuStrip menu, string text, bool enabled, MethodInvoker action)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Enabled = enabled;
			item.Click += delegate { action(); };
			menu.Items.Add(item);
			return item;
		}

		/// <summary>Shows the context menu under the field.</summary>
		internal void ShowMenu()
		{
			ContextMenuStrip.Show(this, new Point(0, Height));
		}

		#region IEditMenu
		public new void Cut()
		{
			if (!ReadOnly) base.Cut();
		}

		public new void Paste()
		{
			if (!ReadOnly) base.Paste();
		}

		/// <summary>Starts typing a new text over the whole field.</summary>
		public void Rename()
		{
			Focus();
			SelectAll();
		}

		/// <summary>Deletes the selection, or the character after the caret (the Delete key reaches the field through the menu).</summary>
		public void Delete()
		{
			if (ReadOnly) return;
			if (SelectionLength == 0 && SelectionStart < TextLength) Select(SelectionStart, 1);
			SelectedText = string.Empty;
		}

		public void DeleteAll()
		{
			if (!ReadOnly) Clear();
		}

		void IEditMenu.Select()
		{
			SelectField();
		}

		/// <summary>Edit > Select: focuses the field; fields with choices open them.</summary>
		internal virtual void SelectField()
		{
			Focus();
		}

		public void UnSelectAll()
		{
			DeselectAll();
		}

		/// <summary>A text field has no extended view.</summary>
		public void Extended()
		{
		}

		/// <summary>A text field has no remark flag.</summary>
		public void RemarkFlag()
		{
		}
		#endregion
	}

	/// <summary>Single-line field of a string proxy; its context menu offers the proxy's suggested values.</summary>
	public class TextBoxStringField : TextBoxFieldBase
	{
		private readonly StringFieldCoordinator coordinator;

		public TextBoxStringField()
		{
			coordinator = new StringFieldCoordinator(this);
		}

		public StringFieldCoordinator Coordinator
		{
			get { return coordinator; }
		}

		internal override TextFieldCoordinator FieldCoordinator
		{
			get { return coordinator; }
		}

		internal override void AddFieldItems(ContextMenuStrip menu)
		{
			if (ReadOnly) return;
			string[] candidates = coordinator.Candidates();
			if (candidates.Length > 0) menu.Items.Add(new ToolStripSeparator());
			foreach (string candidate in candidates)
			{
				string text = candidate;
				AddMenuItem(menu, text, true, delegate
				{
					Text = text;
					coordinator.Commit();
				});
			}
		}
	}

	/// <summary>Multi-line string field; Enter starts a new line, the text is committed when the field is left.</summary>
	public class MultiLinedTextBoxStringField : TextBoxStringField
	{
		public MultiLinedTextBoxStringField()
		{
			Multiline = true;
			AcceptsReturn = true;
			ScrollBars = ScrollBars.Vertical;
			WordWrap = true;
		}
	}

	/// <summary>
	/// Field of a descriptor set, shown as a comma list. Its context menu checks and unchecks the proxy's
	/// choices; when not read-only, comma-separated names can also be typed.
	/// </summary>
	public class TextBoxDescriptorSetField : TextBoxFieldBase
	{
		private readonly DescriptorSetFieldCoordinator coordinator;

		public TextBoxDescriptorSetField()
		{
			coordinator = new DescriptorSetFieldCoordinator(this);
		}

		public DescriptorSetFieldCoordinator Coordinator
		{
			get { return coordinator; }
		}

		internal override TextFieldCoordinator FieldCoordinator
		{
			get { return coordinator; }
		}

		internal override void AddFieldItems(ContextMenuStrip menu)
		{
			DescriptorSetProxy proxy = coordinator.SetProxy;
			if (proxy == null || !proxy.CanSet || !Enabled) return;
			IDescriptorSet choices, current;
			try
			{
				choices = proxy.Enumerate();
				current = proxy.GetValue();
			}
			catch (Exception)
			{
				return;
			}
			if (choices.Count > 0) menu.Items.Add(new ToolStripSeparator());
			foreach (IDescriptor choice in choices)
			{
				if (choice == null) continue;
				IDescriptor picked = choice;
				ToolStripMenuItem item = AddMenuItem(menu, coordinator.Itemizer.ToText(choice), true, delegate { coordinator.Toggle(picked); });
				item.Checked = DescriptorFinder.Find(choice.Name, current) != null;
			}
		}

		internal override void SelectField()
		{
			Focus();
			ShowMenu();
		}
	}

	/// <summary>
	/// Numeric field: a number (SI prefixes f..G, a trailing unit is allowed) or a script the proxy accepts.
	/// Up/Down step an extended proxy; the context menu lists typical values; F4 (or the keypad button,
	/// when ToggledNumericKeyPadButton is set) opens the keypad.
	/// </summary>
	public class TextBoxNumericField : TextBoxFieldBase
	{
		private readonly NumericFieldCoordinator coordinator;
		private readonly Label keypadButton;
		private bool toggledKeypadButton;

		public TextBoxNumericField()
		{
			coordinator = new NumericFieldCoordinator(this);
			keypadButton = new Label();
			keypadButton.Text = "#";
			keypadButton.TextAlign = ContentAlignment.MiddleCenter;
			keypadButton.BorderStyle = BorderStyle.FixedSingle;
			keypadButton.BackColor = SystemColors.Control;
			keypadButton.Cursor = Cursors.Hand;
			keypadButton.Visible = false;
			keypadButton.Click += delegate { ShowKeypad(); };
			Controls.Add(keypadButton);
		}

		public NumericFieldCoordinator Coordinator
		{
			get { return coordinator; }
		}

		internal override TextFieldCoordinator FieldCoordinator
		{
			get { return coordinator; }
		}

		/// <summary>Shows a keypad button at the right end of the field (when a keypad is set).</summary>
		public bool ToggledNumericKeyPadButton
		{
			get { return toggledKeypadButton; }
			set
			{
				toggledKeypadButton = value;
				UpdateKeypadButton();
			}
		}

		internal void UpdateKeypadButton()
		{
			keypadButton.Visible = toggledKeypadButton && coordinator.Keypad != null;
			PlaceKeypadButton();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			PlaceKeypadButton();
		}

		private void PlaceKeypadButton()
		{
			Size client = ClientSize;
			keypadButton.Bounds = new Rectangle(Math.Max(0, client.Width - 18), 0, 18, client.Height);
		}

		private bool CanUseKeypad
		{
			get { return coordinator.Keypad != null && coordinator.NumericProxy != null && !ReadOnly && Enabled; }
		}

		private void ShowKeypad()
		{
			if (CanUseKeypad && coordinator.Keypad.Show(this)) coordinator.Commit();
		}

		internal override bool ProcessFieldKey(Keys keyData)
		{
			if ((keyData == Keys.Up || keyData == Keys.Down) && coordinator.CanStep && !ReadOnly)
			{
				if (coordinator.Commit()) coordinator.Step(keyData == Keys.Up ? 1 : -1);
				SelectAll();
				return true;
			}
			if (keyData == Keys.F4 && CanUseKeypad)
			{
				ShowKeypad();
				return true;
			}
			return false;
		}

		internal override void AddFieldItems(ContextMenuStrip menu)
		{
			if (ReadOnly || !Enabled) return;
			if (coordinator.Keypad != null && coordinator.NumericProxy != null)
			{
				menu.Items.Add(new ToolStripSeparator());
				AddMenuItem(menu, "Keypad...", true, delegate { ShowKeypad(); });
			}
			IQualifiedDouble[] typicals = coordinator.Typicals();
			if (typicals.Length == 0) return;
			menu.Items.Add(new ToolStripSeparator());
			string unit = coordinator.Unit();
			foreach (IQualifiedDouble typical in typicals)
			{
				if (typical == null) continue;
				IQualifiedDouble picked = typical;
				string text = coordinator.Itemizer.ToText(typical);
				ToolStripMenuItem item = AddMenuItem(menu, unit.Length > 0 ? text + " " + unit : text, true, delegate { coordinator.PickTypical(picked); });
				item.Checked = text == coordinator.ShownText;
			}
		}

		/// <summary>Opens the keypad when there is one, otherwise the list of typical values.</summary>
		internal override void SelectField()
		{
			Focus();
			if (CanUseKeypad) ShowKeypad();
			else ShowMenu();
		}
	}
}
