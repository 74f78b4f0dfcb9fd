/*
 * Connects a numeric parameter proxy to its editor UI and to two sub-editors, one for typical
 * values and one for symbolic aliases. When the UI raises a request, the controller opens the
 * matching sub-editor seeded from the proxy. When that editor completes, the edited values are
 * written back to the proxy. A write that fails with NlsException is reported through the
 * messenger, and the completion is cancelled.
 */
using System;
using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public class NumericParamPropertyEditController : IParamPropertyEditController, IItemizing, IMessaging {
		private NumericParamPropertyProxy proxy;

		/// <summary>
		/// Starts with a no-op handler so it can be raised without a null check.
		/// </summary>
		public event
			EventHandler SymbolsEditorClosed = new EventHandler(FallbackNoop);

		private IItemizer itemizer;
		private IMessenger messenger;
		private INumericParamPropertyEditorUI ui;
		private TypicalValueEditController typicalEdit;
		private ValueAliasEditController aliasEdit;

    public NumericParamPropertyProxy Proxy {
      get {
				return this.proxy;
      }
      set {
        // A null proxy disables the UI and clears its proxy; any other value enables it. Both
        // branches use ui, so ui must already be set.
        if(value != null) {
					this.proxy = value;
          this.ui.Enabled = true;
          this.ui.Proxy = value;
        }
        else {
					this.proxy = null;
          this.ui.Enabled = false;
          this.ui.Proxy = null;
        }
      }
    }
		public INumericParamPropertyEditorUI UI {
			get {
				return this.ui;
			}
		}

		public void SetItemizer(IItemizer argItemizer) {
			this.ui.SetItemizer(argItemizer);
			this.itemizer = argItemizer;
		}
		public void SetMessenger(IMessenger argMessenger) {
			this.ui.SetMessenger(argMessenger);
			this.messenger = argMessenger;
		}

		public NumericParamPropertyEditController(
			NumericParamPropertyProxy argProxy,
			INumericParamPropertyEditorUI argUI
		) {
			if(argProxy == null || argUI == null) {
				throw new ArgumentNullException();
			}

			// ui is assigned before Proxy because the Proxy setter writes to the UI.
			this.ui = argUI;
			this.Proxy = argProxy;

			// Requests are heard only when the UI is the concrete NumericParamPropertyEditor.
			if(argUI is NumericParamPropertyEditor) {
				((NumericParamPropertyEditor)argUI).TypicalValueEditorInvoked += new EventHandler(this.editorUI_TypicalValueEditorInvoked);
				((NumericParamPropertyEditor)argUI).SymbolsEditorInvoked += new EventHandler(this.editorUI_SymbolsEditorInvoked);
			}
			
			// These defaults apply until SetItemizer or SetMessenger replaces them, and they are
			// not passed to the UI.
			this.itemizer = new ItemizerBase();
			this.messenger = new MessageDialog();
		}

		private void editorUI_TypicalValueEditorInvoked(object sender, EventArgs e) {
			// The sub-editor is built once and later only refreshed, so it keeps the itemizer and
			// messenger it received at creation.
			if (this.typicalEdit == null) {
				this.typicalEdit = new TypicalValueEditController(
					this.proxy.Typicals,
					this.proxy.Digits,
					this.proxy.Resolution,
					this.proxy.Unit,
					this.ui.Control.ParentForm
				);
				this.typicalEdit.SetItemizer(this.itemizer);
				this.typicalEdit.SetMessenger(this.messenger);
				this.typicalEdit.Completing += new System.ComponentModel.CancelEventHandler(this.HandleTypicalsCompletion);
			}
			else {
				this.typicalEdit.Refresh(
					this.proxy.Typicals,
					this.proxy.Digits,
					this.proxy.Resolution,
					this.proxy.Unit
				);
			}
			this.typicalEdit.Invoke();
		}
		private void HandleTypicalsCompletion(object sender, System.ComponentModel.CancelEventArgs args) {
			try {
				this.proxy.Typicals = this.typicalEdit.TypicalValues;
			}
			catch(NlsException e) {
				this.messenger.Notify(e);
				// Setting Cancel tells the editor's Completing caller that the values were not
				// stored.
				args.Cancel = true;
			}
		}

		private void editorUI_SymbolsEditorInvoked(object sender, EventArgs e) {
			if (this.aliasEdit == null) {
				this.aliasEdit = new ValueAliasEditController(
					this.proxy.Symbolics,
					this.proxy.Digits,
					this.proxy.Resolution,
					this.proxy.Unit,
					this.ui.Control.ParentForm
				);
				this.aliasEdit.SetItemizer(this.itemizer);
				this.aliasEdit.SetMessenger(this.messenger);
				this.aliasEdit.Completing += new System.ComponentModel.CancelEventHandler(this.HandleSymbolsCompletion);
			}
			else {
				this.aliasEdit.Refresh(
					this.proxy.Symbolics,
					this.proxy.Digits,
					this.proxy.Resolution,
					this.proxy.Unit
				);
			}
			this.aliasEdit.Invoke();
		}
		private void HandleSymbolsCompletion(object sender, System.ComponentModel.CancelEventArgs args) {
			try {
				this.proxy.Symbolics = this.aliasEdit.AliasedValues;
				// Raised only after the aliases were stored; a failed write skips it.
				this.SymbolsEditorClosed(this, EventArgs.Empty);
			}
			catch(NlsException e) {
				this.messenger.Notify(e);
				args.Cancel = true;
			}
		}

    private static void FallbackNoop(object sender, EventArgs args) {
    }
	}
}
