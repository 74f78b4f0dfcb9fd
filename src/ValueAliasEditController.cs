/*
 * Runs a modal editor for a list of values that each carry an alias. The constructor and Refresh
 * build a new ValueAliasEditDialog with one row per input value, and Invoke shows it. Each add,
 * delete and move is applied to both the dialog and a ParamProxyCollection at the same index, so
 * the two stay in step. When the dialog closes, HandleCompletion copies the proxies, in their
 * current order, into AliasedValues and raises Completing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public class ValueAliasEditController : IItemizing, IMessaging {
		/// <summary>
		/// The itemizer and messenger are set before Refresh because Refresh hands them to the
		/// dialog it creates.
		/// </summary>
		public ValueAliasEditController(QualifiedDoubleWithAlias[] argParam, int argDigits, double argResolution, PhysicalUnit argUnit, Form argParentForm) {
			parentForm = argParentForm;
			itemizer = new ItemizerBase();
			messenger = new MessageDialog();
			Refresh(argParam, argDigits, argResolution, argUnit);
		}

		/// <summary>
		/// Starts with a no-op handler so HandleCompletion can raise it without a null check; a
		/// subscriber can set Cancel on the closing arguments.
		/// </summary>
		public event CancelEventHandler Completing = new CancelEventHandler(Fallback);

		/// <summary>
		/// Null until the dialog has closed once, and rebuilt on every close, including a close
		/// that a subscriber cancels.
		/// </summary>
		public QualifiedDoubleWithAlias[] AliasedValues {
			get { return aliasedValues; }
		}

		/// <summary>
		/// Calling this again disposes the old dialog and builds a new one, so no rows or handlers
		/// carry over. SetItemizer and SetMessenger calls made after this only reach the next
		/// dialog built here.
		/// </summary>
		public void Refresh(QualifiedDoubleWithAlias[] argParam, int argDigits, double argResolution, PhysicalUnit argUnit) {
			if (argParam==null)
				throw new ArgumentNullException();
			if (argDigits<=0 || argUnit==null)
				throw new ArgumentException();
			resolution = argResolution;
			digits = argDigits;
			unit = argUnit;

			if (proxies==null)	proxies = new ParamProxyCollection();
			else				proxies.Clear();
			if (editorDialog!=null)	editorDialog.Dispose();
			editorDialog = new ValueAliasEditDialog();
			editorDialog.Owner = parentForm;
			editorDialog.SetItemizer(itemizer);
			editorDialog.SetMessenger(messenger);
			for(int i=0, count=argParam.Length; i<count; i++) {
				ValueAliasProxy proxy = new ValueAliasProxy(argParam[i], unit.ToString()); proxy.Alias = argParam[i].Alias;
				AddItem(proxy);
			}
			// -1 stands for no selection, which disables Delete, Up and Down.
			UpdateButtonEnabled(-1);

			editorDialog.Item_Clicked	+= new ParamEditEventHandler(editorDialog_Item_Clicked);
			editorDialog.AddItem		+= new ParamEditEventHandler(editorDialog_AddItem);
			editorDialog.DeleteItem		+= new ParamEditEventHandler(editorDialog_DeleteItem);
			editorDialog.SortItem		+= new ParamEditSortEventHandler(editorDialog_SortItem);
			editorDialog.Closing		+= new CancelEventHandler(HandleCompletion);
		}

		public void Invoke() {
			editorDialog.ShowDialog();
		}

		//IItemizing
		public void SetItemizer(IItemizer argItemizer) {
			itemizer = argItemizer;
		}

		//IMessaging
		public void SetMessenger(IMessenger argMessenger) {
			messenger = argMessenger;
		}

		/// <summary>
		/// New rows start at 0.0 with the digits and resolution last passed to Refresh.
		/// </summary>
		private int AddItem() {
			QualifiedDouble value = new QualifiedDouble(0.0, digits, resolution, new ValidValidityQualifier());
			return AddItem(new ValueAliasProxy(value, unit.ToString()));
		}

		private int AddItem(ValueAliasProxy argProxy) {
			if (argProxy==null)	throw new ArgumentNullException();
			proxies.Add(argProxy);
			return editorDialog.Add(argProxy);
		}

		private void RemoveItem(int argIndex) {
			if (argIndex<0)	throw new ArgumentOutOfRangeException();
			proxies.RemoveAt(argIndex);
			editorDialog.RemoveAt(argIndex);
		}

		/// <summary>
		/// Example with three rows: target 0 enables Delete and Down only, target 2 enables Delete
		/// and Up only, and -1 disables all three.
		/// </summary>
		private void UpdateButtonEnabled(int target) {
			int count = editorDialog.Values.Count;
			editorDialog.Delete_Enabled	= target>=0;
			editorDialog.Up_Enabled		= target>=1				&& count>=2;
			editorDialog.Down_Enabled	= target>=0 && target<count-1	&& count>=2;
		}

		private void editorDialog_Item_Clicked(object sender, ParamEditEventArgs e) {
			int[] selIndices = editorDialog.SelectedIndices;
			if (selIndices.Length==0)	return;
			UpdateButtonEnabled(selIndices[0]);
		}

		private void editorDialog_AddItem(object sender, ParamEditEventArgs e) {
			int index = AddItem();
			editorDialog.Values[index].Focus();
			UpdateButtonEnabled(index);
		}

		private void editorDialog_DeleteItem(object sender, ParamEditEventArgs e) {
			int[] selIndices = editorDialog.SelectedIndices;
			if (selIndices.Length==0)	return;
			int index = selIndices[0];
			// Focus moves to a neighbouring row before removal: the previous one, or the next one
			// when the first row goes.
			if (index>0)                                   editorDialog[index-1].Focus();
			if (index==0 && editorDialog.Count>1)          editorDialog[index+1].Focus();
			// Removing one index shifts later rows down, so several selected rows are removed from
			// the last one up.
			for(int i=selIndices.Length-1; i>=0; i--)	RemoveItem(selIndices[i]);
			if (index==0 && editorDialog.Count>0)          editorDialog[0].Focus();
			// Deleting row 2 leaves the buttons set for row 1; deleting row 0 keeps target 0, or
			// -1 when the list is now empty.
			UpdateButtonEnabled(index==0 && editorDialog.Values.Count>0? index : index-1);
		}

		/// <summary>
		/// Only the first selected row moves; the dialog row and its proxy move together so their
		/// indices stay aligned, and the buttons follow the row.
		/// </summary>
		private void editorDialog_SortItem(object sender, ParamEditSortEventArgs e) {
			int[] selIndices = editorDialog.Values.SelectedIndices;
			if (selIndices.Length<1)	return;
			int selindex = selIndices[0];

			if (e.Direction == ParamEditSortEventArgs.DIRECTION.UP) {
				editorDialog.Values.MoveTo(selindex, selindex-1);
				proxies.MoveTo(selindex, selindex-1);
				UpdateButtonEnabled(selindex-1);
			}
			if (e.Direction == ParamEditSortEventArgs.DIRECTION.DOWN) {
				editorDialog.Values.MoveTo(selindex, selindex+1);
				proxies.MoveTo(selindex, selindex+1);
				UpdateButtonEnabled(selindex+1);
			}
		}

		private void HandleCompletion(object sender, CancelEventArgs args) {
			// Each value is rebuilt from its proxy with a new ValidValidityQualifier and the
			// proxy's alias, in the rows' current order.
			aliasedValues = new QualifiedDoubleWithAlias[proxies.Count];
			for (int i=0; i<aliasedValues.Length; i++) {
				ValueAliasProxy proxy = proxies[i] as ValueAliasProxy;
				aliasedValues[i] = new QualifiedDoubleWithAlias(proxy.Value.Value, proxy.Value.SignificantDigits, proxy.Value.Resolution, new ValidValidityQualifier(), proxy.Alias);
			}
			Completing(this, args);
		}
		private static void Fallback(object sender, CancelEventArgs args) {}

		private ValueAliasEditDialog editorDialog;
		/// <summary>
		/// One proxy per dialog row at the same index; HandleCompletion reads results from here
		/// rather than from the dialog.
		/// </summary>
		private	ParamProxyCollection proxies;
		private	double resolution;
		private	int digits;
		private PhysicalUnit unit;
		private Form parentForm;
		private QualifiedDoubleWithAlias[] aliasedValues;
		private IItemizer itemizer;
		private IMessenger messenger;
	}
}
