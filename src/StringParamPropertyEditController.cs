/*
 * Connects a StringParamPropertyProxy to a string property editor UI, and enables or disables the
 * UI depending on whether a proxy is set. When the UI is a StringParamPropertyEditor, its
 * typical-value request opens a TypicalStringValueEditController. That controller is created on
 * first use and refreshed with the proxy's current typical values before each showing. On
 * completion, the edited values are written back to the proxy, and a rejected value is reported
 * and the completion cancelled.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{

	/// <summary>
	/// IStringParamPropertyEditorUIのコントローラです。
	/// </summary>
	public class StringParamPropertyEditController : IParamPropertyEditController, IItemizing, IMessaging
	{
		/// <summary>
		/// プロキシを取得、設定します。
		/// </summary>
		public StringParamPropertyProxy Proxy
		{
			get
			{
				return this.proxy;
			}
			set
			{
				// A null proxy disables the UI and unbinds it instead of leaving it on the old
				// proxy.
				if (value != null)
				{
					this.proxy = value;
					this.ui.Enabled = true;
					this.ui.Proxy = value;
				}
				else
				{
					this.proxy = null;
					this.ui.Enabled = false;
					this.ui.Proxy = null;
				}
			}
		}

		/// <summary>
		/// UIを取得します。
		/// </summary>
		public IStringParamPropertyEditorUI UI
		{
			get
			{
				return this.ui;
			}
		}

		/// <summary>
		/// Itemizerを設定します。
		/// </summary>
		public void SetItemizer(IItemizer argItemizer)
		{
			// Forwarded to the UI and kept for the typical-values editor, which is created later.
			this.ui.SetItemizer(argItemizer);
			this.itemizer = argItemizer;
		}

		/// <summary>
		/// Messengeを設定します。
		/// </summary>
		public void SetMessenger(IMessenger argMessenger)
		{
			this.ui.SetMessenger(argMessenger);
			this.messenger = argMessenger;
		}

		/// <summary>
		/// 指定されたプロキシを対象とするコントローラを生成します。
		/// </summary>
		public StringParamPropertyEditController(StringParamPropertyProxy argProxy, IStringParamPropertyEditorUI argUI)
		{
			if (argProxy == null || argUI == null)
			{
				throw new ArgumentNullException();
			}

			this.proxy = argProxy;

			this.ui = argUI;

			// Only this concrete editor raises the typical-value request; any other UI gets no
			// typical-values editor.
			if (argUI is StringParamPropertyEditor)
			{
				(argUI as StringParamPropertyEditor).TypicalValueEditorInvoked += new EventHandler(editorUI_TypicalValueEditorInvoked);
			}
		}

		/// <summary>
		/// エディタを起動します。
		/// </summary>
		private void editorUI_TypicalValueEditorInvoked(object sender, EventArgs e)
		{
			// The itemizer and messenger are captured when the editor is first created; later
			// SetItemizer or SetMessenger calls do not reach it.
			if (typicalEdit == null)
			{
				typicalEdit = new TypicalStringValueEditController(this.proxy.Typicals, this.ui.Control.ParentForm);
				typicalEdit.SetItemizer(itemizer);
				typicalEdit.SetMessenger(messenger);
				typicalEdit.Completing += new CancelEventHandler(HandleTypicalsCompletion);
			}

			// Refresh runs before every Invoke, so the editor always starts from the proxy's
			// current typical values.
			typicalEdit.Refresh(this.proxy.Typicals);
			typicalEdit.Invoke();
		}

		/// <summary>
		/// エディタの完了時の対応動作のためのハンドラです。
		/// </summary>
		private void HandleTypicalsCompletion(object sender, CancelEventArgs args)
		{
			// If the proxy rejects the values with an NlsException, the error goes to the
			// messenger and Cancel is set on the completing event.
			try
			{
				this.proxy.Typicals = this.typicalEdit.TypicalValues;
			}
			catch (NlsException e)
			{
				messenger.Notify(e);
				args.Cancel = true;
			}
		}

		//------------------------------------------------------------------------
		private IStringParamPropertyEditorUI ui;
		private StringParamPropertyProxy proxy;

		private TypicalStringValueEditController typicalEdit;

		private IItemizer itemizer;
		private IMessenger messenger;
	}

}
