// Stand-in for the host's GuiModels assembly: combo box fields bound to descriptor and string proxies.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Combo box that lists its proxy's choices and shows the proxy's value. A pick from the list is committed at
	/// once; typed text on Enter or when the field is left; Esc puts the shown value back. With SelectionOnly
	/// only the listed choices can be taken.
	/// </summary>
	public abstract class ComboBoxFieldBase : ComboBox, IEditMenu, ITextFieldControl, ICommittingField
	{
		protected ComboBoxFieldBase()
		{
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

		/// <summary>Replaces the list (the proxy's choices replace it again once a proxy is set).</summary>
		public new object[] Items
		{
			get
			{
				object[] items = new object[base.Items.Count];
				base.Items.CopyTo(items, 0);
				return items;
			}
			set
			{
				base.Items.Clear();
				if (value != null) base.Items.AddRange(value);
			}
		}

		/// <summary>Whether only the listed choices can be taken (no free text).</summary>
		public bool SelectionOnly
		{
			get { return DropDownStyle == ComboBoxStyle.DropDownList; }
			set { DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		private bool Editable
		{
			get { return DropDownStyle != ComboBoxStyle.DropDownList && Enabled; }
		}

		/// <summary>Fills the list and shows text, selecting the item with that text.</summary>
		internal void ShowChoices(object[] choices, string text)
		{
			BeginUpdate();
			try
			{
				base.Items.Clear();
				int index = -1;
				foreach (object choice in choices)
				{
					int i = base.Items.Add(choice);
					if (index < 0 && GetItemText(choice) == text) index = i;
				}
				if (index < 0 && text.Length > 0 && DropDownStyle == ComboBoxStyle.DropDownList) index = base.Items.Add(text);
				SelectedIndex = index;
				if (DropDownStyle != ComboBoxStyle.DropDownList) Text = text;
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>Refills the list from the proxy, keeping the text.</summary>
		internal abstract void RefillChoices();

		/// <summary>A list item the user picked.</summary>
		internal abstract void Pick(object item);

		protected override void OnDropDown(EventArgs e)
		{
			RefillChoices();
			base.OnDropDown(e);
		}

		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			base.OnSelectionChangeCommitted(e);
			object item = SelectedItem;
			if (item == null) return;
			// The pick is committed after the combo box has finished its own selection handling,
			// because committing refills the list.
			if (IsHandleCreated) BeginInvoke(new MethodInvoker(delegate { if (!IsDisposed) Pick(item); }));
			else Pick(item);
		}

		protected override void OnLeave(EventArgs e)
		{
			FieldCoordinator.Commit();
			base.OnLeave(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (!DroppedDown)
			{
				if (keyData == Keys.Enter)
				{
					if (!FieldCoordinator.Commit()) return true;
				}
				else if (keyData == Keys.Escape && Text != FieldCoordinator.ShownText)
				{
					FieldCoordinator.Refresh();
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region IEditMenu
		public void Cut()
		{
			if (!Editable || SelectionLength == 0) return;
			Clipboard.SetText(SelectedText);
			SelectedText = string.Empty;
		}

		public void Copy()
		{
			string text = SelectionLength > 0 ? SelectedText : (DropDownStyle == ComboBoxStyle.DropDownList ? Text : string.Empty);
			if (text.Length > 0) Clipboard.SetText(text);
		}

		public void Paste()
		{
			if (Editable && Clipboard.ContainsText()) SelectedText = Clipboard.GetText();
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
			if (!Editable) return;
			if (SelectionLength == 0 && SelectionStart < Text.Length) Select(SelectionStart, 1);
			SelectedText = string.Empty;
		}

		public void DeleteAll()
		{
			if (Editable) Text = string.Empty;
		}

		/// <summary>Opens the list.</summary>
		void IEditMenu.Select()
		{
			Focus();
			DroppedDown = true;
		}

		public void UnSelectAll()
		{
			if (Editable) SelectionLength = 0;
		}

		/// <summary>A combo field has no extended view.</summary>
		public void Extended()
		{
		}

		/// <summary>A combo field has no remark flag.</summary>
		public void RemarkFlag()
		{
		}
		#endregion
	}

	/// <summary>
	/// Combo box of a descriptor proxy: lists the enumerated descriptors, a pick calls SetValue, typed text that
	/// names no choice goes to the proxy's SetScript (not with SelectionOnly).
	/// </summary>
	public class ComboBoxDescriptorField : ComboBoxFieldBase
	{
		private readonly DescriptorFieldCoordinator coordinator;

		public ComboBoxDescriptorField()
		{
			coordinator = new DescriptorFieldCoordinator(this);
		}

		public DescriptorFieldCoordinator Coordinator
		{
			get { return coordinator; }
		}

		internal override TextFieldCoordinator FieldCoordinator
		{
			get { return coordinator; }
		}

		internal override void RefillChoices()
		{
			if (coordinator.Proxy != null) ShowChoices(coordinator.Choices(), Text);
		}

		internal override void Pick(object item)
		{
			if (item is string) coordinator.Commit();
			else coordinator.Pick(item);
		}
	}

	/// <summary>Combo box of a string proxy: the candidates come from its EnumeratingMethod, a pick or typed text calls SetValue.</summary>
	public class ComboBoxStringField : ComboBoxFieldBase
	{
		private readonly StringFieldCoordinator coordinator;

		public ComboBoxStringField()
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

		internal override void RefillChoices()
		{
			if (coordinator.Proxy != null) ShowChoices(coordinator.Candidates(), Text);
		}

		internal override void Pick(object item)
		{
			string text = item as string;
			if (text == null || text == coordinator.ShownText) return;
			coordinator.Apply(delegate { coordinator.StringProxy.SetValue(text); });
		}
	}
}
