using System;
using System.Windows.Forms;
using System.ComponentModel;

using Agilent.B1500.Nls;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Controller class for the dialog in which to edit typical values
	/// </summary>
	public class TypicalValueEditController : IItemizing, IMessaging
	{
		private const int SortDirectionUp = 1;
		private const int SortDirectionDown = 2;

				#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="argParam">QualifiedDoubles of the param to be edited</param>
		/// <param name="argDigits">The number of significant digits for numeric strings</param>
		/// <param name="argResolution">The resolution</param>
		/// <param name="argUnit">The unit of the param</param>
		/// <param name="argParentForm">The parent form of the modal dialog box</param>
		public TypicalValueEditController(
			IQualifiedDouble[] argParam, 
			int argDigits, 
			double argResolution, 
			PhysicalUnit argUnit, 
			Form argParentForm)
		{
			// Stored before Refresh so the dialog built there gets this form as owner; the
			// itemizer and messenger set next are likewise the ones Refresh passes to the dialog.
			parentForm = argParentForm;
			itemizer = new ItemizerBase();		// tentative
			messenger = new MessageDialog();	// tentative

			// Refresh() call comes after all the other settings.
			this.Refresh(argParam, argDigits, argResolution, argUnit);
		}
				#endregion

				#region Completing Event
		/// <summary>
		/// Event handler of Completing event.
		/// The interface user needs to bind event to the delegate in order to get noticed
		/// when editing is completed.
		/// </summary>
		/// <seealso cref="EventHandler"/>
		public event CancelEventHandler Completing
		{
			// Handlers are combined as given, so removing an equal delegate detaches one added
			// earlier.
			add    { completing += value; }
			remove { completing -= value; }
		}

		/// <summary>
		/// Starts with an empty handler so HandleCompletion can invoke completing without a null check
		/// when nobody has subscribed.
		/// </summary>
		private CancelEventHandler completing = new CancelEventHandler(Fallback);
				#endregion

				#region Attribute
		private TypicalValueEditDialog editorDialog;

		private ParamProxyCollection proxies;
		private double resolution;
		private int digits;
		private PhysicalUnit unit;
		private Form parentForm;
		private IQualifiedDouble[] typicalValues;

		private IItemizer itemizer;
		private IMessenger messenger;
		#endregion

				#region Properties
		/// <summary>
		/// Null until the dialog has closed once; each close then replaces it with a new array in
		/// the current row order.
		/// </summary>
		public IQualifiedDouble[] TypicalValues
		{
			get { return this.typicalValues; }
		}
				#endregion

		#region Method
		/// <summary>
		/// Refresh the controller.
		/// The interface user may call this method when it wants to re-use this instance
		/// with different conditions.
		/// </summary>
		/// <param name="argParam">QualifiedDoubles of the param to be edited</param>
		/// <param name="argDigits">The number of significant digits for numeric strings</param>
		/// <param name="argResolution">The resolution</param>
		/// <param name="argUnit">The unit of the param</param>
		public void Refresh(
			IQualifiedDouble[] argParam, 
			int argDigits, 
			double argResolution, 
			PhysicalUnit argUnit)
		{
			if (argParam == null)
			{
				throw new ArgumentNullException();
			}
			// Digits must be positive and a unit is required; resolution is not checked.
			if (argDigits <= 0 || argUnit == null)
			{
				throw new ArgumentException();
			}

			resolution = argResolution;
			digits = argDigits;
			unit = argUnit;

			// instantiate proxies, if not.
			if (proxies == null)
			{
				proxies = new ParamProxyCollection();
			} else {
				proxies.Clear();
			}

			// A new dialog is built on every Refresh, so handlers are registered only on this
			// fresh instance and never twice on the same one; the previous one is released.
			if (editorDialog != null)
			{
				editorDialog.Dispose();
			}
			editorDialog = new TypicalValueEditDialog();
			editorDialog.Owner = parentForm;
			// SetItemizer or SetMessenger called after Refresh reach only dialogs built by later
			// refreshes.
			editorDialog.SetItemizer(this.itemizer);
			editorDialog.SetMessenger(this.messenger);

			for (int i = 0, n = argParam.Length; i < n; i++)
			{
				AddItem(new TypicalValueProxy(argParam[i], "" + this.unit));
			}

			// Called after the rows are loaded so the count is right; -1 means nothing selected,
			// which disables Delete, Up and Down.
			this.UpdateButtonEnabled(-1);

			// register the event delegates
			editorDialog.Item_Clicked += new ParamEditEventHandler(this.editorDialog_Item_Clicked);
			editorDialog.AddItem      += new ParamEditEventHandler(this.editorDialog_AddItem);
			editorDialog.DeleteItem   += new ParamEditEventHandler(this.editorDialog_DeleteItem);
			editorDialog.SortItem     += new ParamEditSortEventHandler(this.editorDialog_SortItem);
			editorDialog.Closing      += new CancelEventHandler(this.HandleCompletion);
		}

		/// <summary>
		/// Invoke the editor dialog.
		/// </summary>
		public void Invoke()
		{
			editorDialog.ShowDialog();
		}

		/// <summary>
		/// Set the specified IItemizer to this instance.
		/// </summary>
		/// <param name="argItemizer">the itemizer</param>
		public void SetItemizer(IItemizer argItemizer)
		{
			this.itemizer = argItemizer;
		}

		/// <summary>
		/// Set the specified IMessenger to this instance.
		/// </summary>
		/// <param name="argMessenger">the messenger</param>
		public void SetMessenger(IMessenger argMessenger)
		{
			this.messenger = argMessenger;
		}
		#endregion

		#region Private Method
		#region AddItem
		/// <summary>
		/// Add the item.
		/// </summary>
		/// <returns>the index</returns>
		private int AddItem()
		{
			// A new row starts at zero, using the editor's digits and resolution.
			QualifiedDouble param = new QualifiedDouble(0, digits, resolution, new ValidValidityQualifier());

			return AddItem(new TypicalValueProxy(param, "" + unit));
		}

		/// <summary>
		/// Add the specified param to the collection
		/// </summary>
		/// <param name="argProxy">param</param>
		/// <returns>the index of the added item</returns>
		private int AddItem(TypicalValueProxy argProxy)
		{
			if (argProxy == null)
			{
				throw new ArgumentNullException();
			}
			// Proxies and dialog rows are kept at the same indices; every add, remove and move
			// updates both.
			proxies.Add(argProxy);
			return editorDialog.Add(argProxy);
		}
		#endregion

		#region RemoveItem
		/// <summary>
		/// Remove the item.
		/// </summary>
		/// <param name="argIndex">the index to remove</param>
		private void RemoveItem(int argIndex)
		{
			// Only negative indices are rejected here; an index past the end is left to the
			// collections.
			if (argIndex < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			proxies.RemoveAt(argIndex);
			editorDialog.RemoveAt(argIndex);
		}
		#endregion

		#region editorDialog UP/DOWN button
		/// <summary>
		/// Update the enableness of Delete/Up/Down button
		/// in terms of the specified selected index.
		/// If it is negative, no item is regared to be selected.
		/// </summary>
		/// <param name="target">the index of selected item. negative if none is selected.</param>
		private void UpdateButtonEnabled(int target)
		{
			// With 3 rows: index 0 enables Delete and Down only, index 2 enables Delete and Up
			// only.
			int count = editorDialog.Values.Count;
			// button Delete
			editorDialog.Delete_Enabled = (target >= 0);

			// button Up
			editorDialog.Up_Enabled = ((target >= 1) && (count >= 2));

			// button Down
			editorDialog.Down_Enabled = ((target >= 0) && (target < count - 1) && (count >= 2));
		}

		#endregion
		#endregion

		#region Delegate
		private void editorDialog_Item_Clicked(object sender,ParamEditEventArgs e)
		{
			// Clicking a row deselects the others in the dialog, so the first selected index is
			// the clicked row.
			int[] selectedIndices = editorDialog.SelectedIndices;
			if (selectedIndices.Length == 0)
			{
				return;
			}
			UpdateButtonEnabled(selectedIndices[0]);
		}

		private void editorDialog_AddItem(object sender, ParamEditEventArgs e)
		{
			int index = AddItem();
			// The dialog returns the new row's index, which is used to focus and select it.
			editorDialog.Values[index].Focus();
			UpdateButtonEnabled(index);
		}

		private void editorDialog_DeleteItem(object sender, ParamEditEventArgs e)
		{
			int[] selectedIndices = editorDialog.SelectedIndices;
			
			if(selectedIndices.Length == 0)
			{
				return;
			}
			// Focus moves before removal so it never stays on a row being deleted.
			int firstSelectedIndex = selectedIndices[0];
			
			// set focus on the previous one if exist
			if (firstSelectedIndex > 0)
			{
				editorDialog[firstSelectedIndex - 1].Focus();
			}
			// set focus on the following one if the zeroth will be deleted
			if(firstSelectedIndex == 0 && editorDialog.Count > 1)
			{
				editorDialog[firstSelectedIndex + 1].Focus();
			}

			// Indices come in ascending order and are removed from the last one down, so that no
			// removal shifts one still to come.
			for (int i = selectedIndices.Length - 1; i >= 0; i--)
			{
				RemoveItem(selectedIndices[i]);
			}
			// set focus on the first one if the zeroth was deleted and items remain
			if (firstSelectedIndex == 0 && editorDialog.Count > 0)
			{
				editorDialog[0].Focus();
			}
			// update the enableness of buttons
			UpdateButtonEnabled(((firstSelectedIndex == 0) && (editorDialog.Values.Count > 0)) ? firstSelectedIndex : firstSelectedIndex - 1);
		}

		private void editorDialog_SortItem(object sender, ParamEditSortEventArgs e)
		{
			int[] selectedIndices = editorDialog.Values.SelectedIndices;
			
			if(selectedIndices.Length < 1)
			{
				return;
			}
			int firstSelectedIndex = selectedIndices[0];
			// Up and Down buttons are only enabled when the move stays in range.
			if(e.Direction == SortDirectionUp)
			{
				// The dialog and the proxy collection must move identically so the values returned
				// on close keep the shown order.
				editorDialog.Values.MoveTo(firstSelectedIndex, firstSelectedIndex - 1);
				proxies.MoveTo(firstSelectedIndex, firstSelectedIndex - 1);
				UpdateButtonEnabled(firstSelectedIndex - 1);
			}

			if(e.Direction == SortDirectionDown)
			{
				editorDialog.Values.MoveTo(firstSelectedIndex, firstSelectedIndex + 1);
				proxies.MoveTo(firstSelectedIndex, firstSelectedIndex + 1);
				UpdateButtonEnabled(firstSelectedIndex + 1);
			}
		}

		private void HandleCompletion(object sender, CancelEventArgs args)
		{
			// Values are collected before subscribers run so handlers of Completing can read
			// TypicalValues.
			typicalValues = new IQualifiedDouble[proxies.Count];
			for (int i = 0; i < typicalValues.Length; i++)
			{
				typicalValues[i] = (proxies[i] as TypicalValueProxy).Value;
			}

			// The same CancelEventArgs is passed on, so a subscriber setting Cancel keeps the
			// dialog open.
			completing(this, args);
		}

		private static void Fallback(object sender, CancelEventArgs args) {}
		#endregion
	}
}
