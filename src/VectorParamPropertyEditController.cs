/*
 * Binds a VectorParamPropertyProxy to a vector property editor UI, a dimension dialog and a symbol
 * (alias) editor. Assigning Proxy updates both the UI and the dialog, and a null proxy hides the
 * UI. The alias editor is created on first use and refreshed with the current proxy after that.
 * When its Completing event fires, this controller raises SymbolsEditorClosed.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class VectorParamPropertyEditController : IParamPropertyEditController, IItemizing, IMessaging {

    private VectorParamPropertyProxy proxy;
    private IVectorParamPropertyEditorUI gui;
    private VectorDimensionEditDialog dimensionEdit;
    private VectorAliasEditController aliasEdit;
    private IItemizer itemizer;
    private IMessenger messenger;
    /// <summary>
    /// Starts as an empty delegate, so raising it needs no null check.
    /// </summary>
    private event System.EventHandler onSymbolsEditorClosed = delegate {};

    public VectorParamPropertyEditController(VectorParamPropertyProxy proxy, IVectorParamPropertyEditorUI gui) {
      if(proxy == null || gui == null) throw new ArgumentNullException();
      this.proxy = proxy;
      this.gui = gui;
      this.gui.SetProxy(this.proxy);
      // Only the concrete editor exposes these two events; other UI types never open the dialog or
      // the alias editor.
      if(gui is VectorParamPropertyEditor) {
        ((VectorParamPropertyEditor)this.gui).DimensionValueEditorInvoked += new System.EventHandler(this.editor_DimensionValueEditorInvoked);
        ((VectorParamPropertyEditor)this.gui).SymbolsEditorInvoked += new System.EventHandler(this.editor_SymbolsEditorInvoked);
      }
      this.dimensionEdit = new VectorDimensionEditDialog();
      this.dimensionEdit.SetProxy(this.proxy);
      this.aliasEdit = null;
      // These defaults stay on this controller; the UI and the dialog receive an itemizer or
      // messenger only through the setters below.
      this.itemizer = new ItemizerBase();
      this.messenger = new MessageDialog();
    }

    public event EventHandler SymbolsEditorClosed {
      add {
        this.onSymbolsEditorClosed += value;
      }
      remove {
        this.onSymbolsEditorClosed -= value;
      }
    }

    public VectorParamPropertyProxy Proxy {
      get {
        return this.proxy;
      }
      set {
        // Keeps the UI and the dialog bound to the same proxy.
        if(value != null) {
          this.proxy = value;
          this.gui.Visible = true;
          this.gui.SetProxy(value);
          this.dimensionEdit.SetProxy(value);
        } else {
          this.proxy = null;
          this.gui.Visible = false;
          this.gui.SetProxy(null);
          this.dimensionEdit.SetProxy(null);
        }
      }
    }

    public IVectorParamPropertyEditorUI UI {
      get {
        return this.gui;
      }
    }

    public void SetItemizer(IItemizer itemizer) {
      this.itemizer = itemizer;
      this.gui.SetItemizer(this.itemizer);
      this.dimensionEdit.SetItemizer(this.itemizer);
    }

    public void SetMessenger(IMessenger messenger) {
      this.messenger = messenger;
      this.gui.SetMessenger(this.messenger);
      this.dimensionEdit.SetMessenger(this.messenger);
    }

    private void editor_DimensionValueEditorInvoked(object sender, EventArgs args) {
      // Modal: blocks until the Close button shuts the dialog.
      this.dimensionEdit.ShowDialog();
    }

    private void editor_SymbolsEditorInvoked(object sender, EventArgs args) {
      // Created once and owned by the UI's parent form; it takes the itemizer and messenger that
      // are current at that moment.
      if(this.aliasEdit == null) {
        this.aliasEdit = new VectorAliasEditController(this.proxy, this.gui.Control.ParentForm);
        this.aliasEdit.SetItemizer(this.itemizer);
        this.aliasEdit.SetMessenger(this.messenger);
        this.aliasEdit.Completing += new System.ComponentModel.CancelEventHandler(this.aliasEdit_Completing);
      } else {
        // The proxy may have been replaced since creation, so it is passed again here.
        this.aliasEdit.Refresh(this.proxy);
      }
      this.aliasEdit.Invoke();
    }

    private void aliasEdit_Completing(object sender, System.ComponentModel.CancelEventArgs args) {
      // Raised on every Completing event; this handler does not read or set args.Cancel.
      this.onSymbolsEditorClosed(this, EventArgs.Empty);
    }

  }

}
