// Stand-in for the host's GuiModels assembly: itemizer, messenger, base form, plug-in field providers and field traits.
using System;
using System.Collections;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;

namespace Agilent.B1500.GuiModels
{
	/// <summary>Turns values into the text a field shows.</summary>
	public interface IItemizer
	{
		string ToText(object value);
	}

	/// <summary>Default itemizer: descriptors by name, sets as a comma list, numbers and tables by their own text.</summary>
	public class ItemizerBase : IItemizer
	{
		public ItemizerBase()
		{
		}

		public virtual string ToText(object value)
		{
			if (value == null) return string.Empty;
			IDescriptor descriptor = value as IDescriptor;
			if (descriptor != null) return descriptor.Name ?? string.Empty;
			IDescriptorSet set = value as IDescriptorSet;
			if (set != null)
			{
				ArrayList names = new ArrayList();
				foreach (object item in set) names.Add(ToText(item));
				return string.Join(", ", (string[])names.ToArray(typeof(string)));
			}
			return value.ToString() ?? string.Empty;
		}
	}

	/// <summary>Shows errors and notes to the user.</summary>
	public interface IMessenger
	{
		void Notify(Exception e);
		void Notify(string message);
	}

	/// <summary>Messenger that shows each message in a message box over the active window.</summary>
	public class MessageDialog : IMessenger
	{
		public MessageDialog()
		{
		}

		public virtual void Notify(Exception e)
		{
			if (e == null) return;
			Show(e.Message, e is NlsException ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
		}

		public virtual void Notify(string message)
		{
			if (message == null) return;
			Show(message.Trim(), MessageBoxIcon.Information);
		}

		private static void Show(string text, MessageBoxIcon icon)
		{
			Form owner = Form.ActiveForm;
			if (owner != null && !owner.InvokeRequired)
				MessageBox.Show(owner, text, owner.Text, MessageBoxButtons.OK, icon);
			else
				MessageBox.Show(text, string.Empty, MessageBoxButtons.OK, icon);
		}
	}

	public interface IItemizing
	{
		void SetItemizer(IItemizer itemizer);
	}

	public interface IMessaging
	{
		void SetMessenger(IMessenger messenger);
	}

	/// <summary>A field that holds typed text until it is committed to its proxy.</summary>
	internal interface ICommittingField
	{
		/// <summary>Writes pending text to the proxy; false when it was refused.</summary>
		bool Commit();
	}

	/// <summary>
	/// Form whose field edits are not lost: the focused field is committed before the form closes and before a
	/// menu of the form is opened or one of its shortcut keys (other than the text editing ones) runs.
	/// </summary>
	public class AutoForm : Form
	{
		public AutoForm()
		{
		}

		/// <summary>Commits the text of the focused field, if the focus is in one; false when the field refused it.</summary>
		protected bool CommitActiveField()
		{
			Control control = this;
			while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
				control = ((ContainerControl)control).ActiveControl;
			for (; control != null && control != this; control = control.Parent)
			{
				ICommittingField field = control as ICommittingField;
				if (field != null) return field.Commit();
			}
			return true;
		}

		protected override void OnLoad(EventArgs e)
		{
			foreach (Control control in Controls)
			{
				MenuStrip menu = control as MenuStrip;
				if (menu != null) menu.MenuActivate += new EventHandler(menu_MenuActivate);
			}
			base.OnLoad(e);
		}

		private void menu_MenuActivate(object sender, EventArgs e)
		{
			CommitActiveField();
		}

		/// <summary>Shortcuts of the text editing commands, which act on the field itself.</summary>
		private static readonly Keys[] editingKeys = { Keys.Control | Keys.X, Keys.Control | Keys.C, Keys.Control | Keys.V, Keys.Control | Keys.A, Keys.Control | Keys.Z };

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if ((keyData & (Keys.Control | Keys.Alt)) != 0 && Array.IndexOf(editingKeys, keyData) < 0 && IsMenuShortcut(Controls, keyData))
				CommitActiveField();
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private static bool IsMenuShortcut(Control.ControlCollection controls, Keys keys)
		{
			foreach (Control control in controls)
			{
				MenuStrip menu = control as MenuStrip;
				if (menu != null && HasShortcut(menu.Items, keys)) return true;
			}
			return false;
		}

		private static bool HasShortcut(ToolStripItemCollection items, Keys keys)
		{
			foreach (ToolStripItem item in items)
			{
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem == null) continue;
				if (menuItem.ShortcutKeys == keys && menuItem.Enabled) return true;
				if (HasShortcut(menuItem.DropDownItems, keys)) return true;
			}
			return false;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			CommitActiveField();
			base.OnFormClosing(e);
		}
	}

	/// <summary>What a plug-in provider creates: a mediator whose Gui is the control to show.</summary>
	public interface IObjectGuiMediator
	{
		object Gui { get; }
	}

	/// <summary>Plug-in provider of a GUI for the objects it accepts.</summary>
	public interface IObjectGuiMediatorProvider
	{
		bool Test(object target);
		IObjectGuiMediator Create(object target);
	}

	/// <summary>Gives every text field in a panel the standard look (sunken border).</summary>
	public class FieldSetTraits
	{
		public FieldSetTraits()
		{
		}

		public void ApplyTo(Control panel)
		{
			if (panel == null) return;
			foreach (Control control in panel.Controls)
			{
				TextBoxBase text = control as TextBoxBase;
				if (text != null && control is ITextFieldControl) text.BorderStyle = BorderStyle.Fixed3D;
				ApplyTo(control);
			}
		}
	}
}
