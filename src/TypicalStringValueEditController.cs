/*
 * Runs a modal editor for an ordered list of strings: Refresh builds a fresh dialog with one proxy
 * per input string, Invoke shows it, and closing copies the proxies' values into TypicalValues
 * before raising Completing. The proxies collection and the dialog's rows are kept parallel by
 * index, and every add, delete and move is applied to both. The dialog only reports clicks and
 * button presses as events. The handlers here do the list work and recompute which of Delete, Up
 * and Down are enabled. Refresh must run before Invoke, since editorDialog is null until then.
 */
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class TypicalStringValueEditController : IItemizing, IMessaging {
    /// <summary>
    /// Raised from the dialog's Closing with the same CancelEventArgs after TypicalValues has been
    /// filled, so a handler can read the result and set Cancel to keep the dialog open.
    /// </summary>
    public event CancelEventHandler Completing { add { completing += value; } remove { completing -= value; } }
    private TypicalStringValueEditDialog editorDialog = null;
    private ParamProxyCollection proxies = null;
    private Form parentForm = null;
    /// <summary>
    /// Null until the dialog has closed once; each close replaces it with a new array.
    /// </summary>
    private string[] typicalValues = null;
    private IItemizer itemizer;
    private IMessenger messenger;
    /// <summary>
    /// Starts as a no-op handler so HandleCompletion can raise the event without a null check.
    /// </summary>
    private CancelEventHandler completing = Fallback;
    public TypicalStringValueEditController(string[] argParam, Form argParentForm) {
      if(argParam == null || argParentForm == null) throw new ArgumentNullException();
      parentForm = argParentForm;
      // These are the defaults that Refresh hands to each new dialog; SetItemizer and SetMessenger
      // replace them for dialogs built afterwards.
      itemizer = new ItemizerBase();
      messenger = new MessageDialog();
    }
    #region Get values
    public string[] TypicalValues {
      get { return typicalValues; }
    }
    #endregion
    #region Add / Remove item
    private int AddItem() {
      return AddItem(new TypicalStringValueProxy());
    }
    /// <summary>
    /// The proxy goes into proxies first and the dialog's Add returns the row index, so both
    /// collections grow at the same position as long as they start the same length.
    /// </summary>
    private int AddItem(TypicalStringValueProxy argProxy) {
      if(argProxy == null) throw new ArgumentNullException();
      proxies.Add(argProxy);
      return editorDialog.Add(argProxy);
    }
    /// <summary>
    /// A negative index throws before either collection is touched.
    /// </summary>
    private void RemoveItem(int argIndex) {
      if(argIndex < 0) throw new ArgumentOutOfRangeException();
      proxies.RemoveAt(argIndex);
      editorDialog.RemoveAt(argIndex);
      return ;
    }
    #endregion
    #region Update button state
    /// <summary>
    /// target is the selected row, or -1 for none. Example with 3 rows: target 0 enables Delete and
    /// Down, target 2 enables Delete and Up, and -1 disables all three. With one row, Up and Down
    /// stay off.
    /// </summary>
    private void UpdateButtonEnabled(int target) {
      int count = editorDialog.Values.Count;
      editorDialog.Delete_Enabled = target >= 0;
      editorDialog.Up_Enabled = ((target >= 1) && (! (count < 2)));
      editorDialog.Down_Enabled = ((target >= 0) && (target < (count - 1)) && (! (count < 2)));
      return ;
    }
    #endregion
    #region Handling events
    // Refresh
    public void Refresh(string[] argParam) {
      // The collection object is reused but emptied, while the dialog is replaced outright, so
      // nothing from an earlier list survives.
      if(proxies == null) {
        proxies = new ParamProxyCollection();
      } else {
        proxies.Clear();
      }
      if(editorDialog != null) editorDialog.Dispose();
      editorDialog = new TypicalStringValueEditDialog();
      editorDialog.Owner = parentForm;
      editorDialog.SetItemizer(itemizer);
      editorDialog.SetMessenger(messenger);
      // Add data
      for(int i = 0, count = argParam.Length; i < count; i++) {
        AddItem(new TypicalStringValueProxy(argParam[i]));
      }
      // No row is selected yet, so all three buttons start disabled.
      UpdateButtonEnabled(-1);
      // Add event handlers
      editorDialog.Item_Clicked += new ParamEditEventHandler(editorDialog_Item_Clicked);
      editorDialog.AddItem += new ParamEditEventHandler(editorDialog_AddItem);
      editorDialog.DeleteItem += new ParamEditEventHandler(editorDialog_DeleteItem);
      editorDialog.SortItem += new ParamEditSortEventHandler(editorDialog_SortItem);
      editorDialog.Closing += new CancelEventHandler(HandleCompletion);
    }
    public void Invoke() {
      editorDialog.ShowDialog();
    }
    /// <summary>
    /// Takes effect at the next Refresh, which passes it into the new dialog; a dialog already
    /// built keeps the one it was given.
    /// </summary>
    public void SetItemizer(IItemizer argItemizer) {
      itemizer = argItemizer;
    }
    public void SetMessenger(IMessenger argMessenger) {
      messenger = argMessenger;
    }
    // Item
    private void editorDialog_Item_Clicked(object sender, ParamEditEventArgs target) {
      // Only the first selected index counts; with none selected, the buttons keep their state.
      int[] selected = editorDialog.SelectedIndices;
      if(selected.Length == 0) return;
      UpdateButtonEnabled(selected[0]);
    }
    private void editorDialog_AddItem(object sender, ParamEditEventArgs e) {
      // Appends an empty string, focuses the new last row and sets the buttons as if that row were
      // selected.
      int index = AddItem();
      editorDialog.Values[index].Focus();
      UpdateButtonEnabled(index);
    }
    private void editorDialog_DeleteItem(object sender, ParamEditEventArgs e) {
      int[] selected = editorDialog.SelectedIndices;
      if(selected.Length == 0) return ;
      int target = selected[0];
      // Before removal, focus moves to the row above, or for the first row to the one below, which
      // becomes row 0 once the removal is done.
      if(target > 0) {
        editorDialog[target - 1].Focus();
      } else if(target == 0 && (editorDialog.Count > 1)) {
        editorDialog[target + 1].Focus();
      }
      // Only the first selected index is used for focus and buttons; the indices are removed
      // from the last one down, so that no removal shifts one still to come.
      for(int i = selected.Length - 1; i >= 0; i--) RemoveItem(selected[i]);
      if(target == 0 && (editorDialog.Count > 0)) {
        editorDialog[0].Focus();
      }
      // Example: with 4 rows and row 2 deleted, buttons are set for row 1 of the remaining 3
      // (Delete, Up and Down on); deleting the only row passes -1 and disables all.
      UpdateButtonEnabled(((target == 0) && (editorDialog.Values.Count > 0)) ? target : (target - 1));
    }
    /// <summary>
    /// Up is enabled only from row 1 and Down only before the last row, so target-1 and target+1
    /// stay in range. The same move is applied to proxies to keep it parallel to the rows.
    /// </summary>
    private void editorDialog_SortItem(object sender, ParamEditSortEventArgs e) {
      int[] selected = editorDialog.Values.SelectedIndices;
      if (selected.Length < 1) return;
      int target = selected[0];
      if(e.Direction == ParamEditSortEventArgs.DIRECTION.UP) {
        editorDialog.Values.MoveTo(target, target - 1);
        proxies.MoveTo(target, target - 1);
        UpdateButtonEnabled(target - 1);
      }
      if(e.Direction == ParamEditSortEventArgs.DIRECTION.DOWN) {
        editorDialog.Values.MoveTo(target, target + 1);
        proxies.MoveTo(target, target + 1);
        UpdateButtonEnabled(target + 1);
      }
    }
    /// <summary>
    /// Every proxy came from AddItem as a TypicalStringValueProxy, so the cast holds. The array
    /// keeps the rows' current order.
    /// </summary>
    private void HandleCompletion(object sender, CancelEventArgs args) {
      typicalValues = new string[proxies.Count];
      for(int i = 0; i < typicalValues.Length; i++) {
        typicalValues[i] = ((proxies[i]) as TypicalStringValueProxy).Value;
      }
      completing(this, args);
    }
    private static void Fallback(object sender, CancelEventArgs args) {
    }
    #endregion
  }
}
