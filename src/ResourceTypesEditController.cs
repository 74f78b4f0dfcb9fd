/*
 * Shows a modal dialog with one editor row for each resource qualifier in the proxy's current
 * selection, and lets the user add and delete rows. After the dialog closes, it builds a new
 * qualifier set from the rows in panel order and writes it back to the proxy only if it differs.
 * Button states are recomputed after every click, add and delete from two things: the row count
 * against the number of available resource types, and whether a row is selected. The itemizer and
 * messenger are handed to each new dialog in Invoke, so setting them only affects later Invoke
 * calls.
 */
using System;
using System.Windows.Forms;

using Agilent.B1500.DataModels;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// リソース型パラメタ編集のコントローラです。
	/// </summary>
	public class ResourceTypesEditController : IItemizing, IMessaging
	{
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public ResourceTypesEditController(ResourceParamPropertyProxy proxy, Form parentForm)
		{
			// Both arguments are required; no dialog exists until Invoke creates one.
			if (proxy == null || parentForm == null) throw new ArgumentNullException();

			this.proxy      = proxy;
			this.parentForm = parentForm;
			this.itemizer   = new ItemizerBase();
			this.messenger  = new MessageDialog();
			this.dialog     = null;
		}

		public void Invoke()
		{
			// A fresh dialog is built on each call and disposed at the end, so no row state
			// carries over between invocations.
			this.dialog = new ResourceTypesEditDialog();

			this.dialog.Owner = this.parentForm;
			this.dialog.Item_Clicked    += new ParamEditEventHandler(dialog_Item_Clicked);
			this.dialog.AddItem         += new ParamEditEventHandler(dialog_AddItem);
			this.dialog.DeleteItem      += new ParamEditEventHandler(dialog_DeleteItem);
			// The itemizer and messenger are set before any row is added, so AddImpl passes them
			// to every row as it is created.
			this.dialog.SetItemizer(this.itemizer);
			this.dialog.SetMessenger(this.messenger);

			// Up and Down are never enabled by this controller; Add and Delete are recomputed once
			// the rows are loaded.
			this.dialog.Add_Enabled    = true;
			this.dialog.Delete_Enabled = false;
			this.dialog.Up_Enabled     = false;
			this.dialog.Down_Enabled   = false;

			IResourceQualifierSet qualifierSet = this.proxy.Selection;

			// Each row wraps one existing qualifier together with the full list of resource types,
			// which become its choices.
			for (int i=0; i<((IDescriptorSet)qualifierSet).Count; i++)
			{
				this.dialog.Add(new ResourceTypeValueProxy(qualifierSet[i], this.proxy.ResourceTypes));
			}

			this.UpdateButtonEnabled();

			// Blocks until the dialog closes; edits made in the rows are already held in each
			// row's proxy when this returns.
			this.dialog.ShowDialog();

			ResourceQualifierSet selection = new ResourceQualifierSet();

			// Duplicates are dropped while the set keeps the first occurrence, so rows A, B, A
			// give the set {A, B}.
			for (int i=0; i<this.dialog.Count; i++)
			{
				ResourceQualifier qualifier = this.dialog[i].Proxy.Qualifier as ResourceQualifier;

				if (!selection.Contains(qualifier))
				{
					selection.Add(qualifier);
				}
			}

			// An empty result is replaced by a single void qualifier, so the proxy never receives
			// an empty selection.
			if (selection.Count == 0)
			{
				selection.Add(new VoidResourceQualifier());
			}

			// The comparison is positional, so a reordering alone also counts as a change and is
			// written back.
			if (!this.IsEquals(this.proxy.Selection, selection))
			{
				this.proxy.Selection = selection;
			}

			this.dialog.Dispose();
		}

		/// <summary>
		/// Itemizerを設定します。
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			// Takes effect at the next Invoke, where it is passed to the new dialog.
			this.itemizer = itemizer;
		}

		/// <summary>
		/// Messengeを設定します。
		/// </summary>
		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
		}

		/// <summary>
		/// The method to add a new resource type value.
		/// </summary>
		private int AddItem()
		{
			// A new row starts as a void qualifier; the returned index is used by the caller to
			// focus the row.
			return this.dialog.Add(new ResourceTypeValueProxy(new VoidResourceQualifier(), this.proxy.ResourceTypes));
		}

		/// <summary>
		/// The method to remove the specified resource type value.
		/// </summary>
		/// <param name="index">The index of the resource type value to be removed.</param>
		private void RemoveItem(int index)
		{
			// Only negative indices are rejected here; the dialog's collection enforces the upper
			// bound.
			if (index < 0) throw new ArgumentOutOfRangeException();

			this.dialog.RemoveAt(index);
		}

		//------------------------------------------------------------------------
		#region event handlers for info ui

		/// <summary>
		/// The handler for the ParamCollectionEditDialog.Item_Clicked event.
		/// </summary>
		private void dialog_Item_Clicked(object sender, ParamEditEventArgs args)
		{
			this.UpdateButtonEnabled();
		}

		/// <summary>
		/// The handler for the ParamCollectionEditDialog.AddItem event.
		/// </summary>
		private void dialog_AddItem(object sender, ParamEditEventArgs args)
		{
			int index;

			index = this.AddItem();
			this.dialog[index].Focus();
			this.UpdateButtonEnabled();
		}

		/// <summary>
		/// The handler for the ParamCollectionEditDialog.DeleteItem event.
		/// </summary>
		private void dialog_DeleteItem(object sender, ParamEditEventArgs args)
		{
			// Only the first selected row is deleted.
			int[] selected = this.dialog.SelectedIndices;

			if (selected.Length == 0)
			{
				return;
			}

			int index = selected[0];

			this.RemoveItem(index);
			// Focus stays at the same position, or moves to the new last row when the last row was
			// removed. For example, deleting index 2 of 3 rows leaves Count 2, so index 1 is
			// focused. Delete is enabled only with more than one row, so a row always remains to
			// focus.
			this.dialog[(index < this.dialog.Count) ? index : this.dialog.Count-1].Focus();
			this.UpdateButtonEnabled();
		}

		/// <summary>
		/// 編集ダイアログのエディタ・ボタン群のEnabledを更新します。
		/// </summary>
		private void UpdateButtonEnabled()
		{
			int n = this.dialog.Count;

			// For example, with 3 resource types and 3 rows, Add is disabled.
			this.dialog.Add_Enabled    = (n < this.proxy.ResourceTypes.Count);
			// At least one row must always remain, and a row must also be selected before Delete
			// is enabled.
			this.dialog.Delete_Enabled = (n > 1);

			if (this.dialog.SelectedIndices.Length == 0)
			{
				this.dialog.Delete_Enabled = false;
			}
		}
		#endregion

		/// <summary>
		/// ダイアログの値とプロパティの値が等しいか否かをテストします。
		/// </summary>
		private bool IsEquals(IResourceQualifierSet x, IResourceQualifierSet y)
		{
			// Sets are equal only when they have the same length and equal elements at every
			// index.
			if (x.Count != y.Count)
			{
				return false;
			}

			for (int i=0; i<x.Count; i++)
			{
				if (!x[i].Equals(y[i]))
				{
					return false;
				}
			}

			return true;
		}

		private ResourceParamPropertyProxy proxy;
		private Form parentForm;

		private IItemizer itemizer;
		private IMessenger messenger;
		private ResourceTypesEditDialog dialog;	
	}

}
