/*
 * Keeps three ordered lists in step: the parameter definitions, their proxies and the editor
 * controls, so that index i in each refers to the same parameter. The constructor wires the pane
 * and editor events and builds a proxy and an editor for each existing definition. The add,
 * delete, sort, paste and design handlers change all three lists at matching indices and then
 * refresh the pane's button states through UpdateButtonEnabled. Edits made in an editor are copied
 * into the proxy at the same index. The itemizer, messenger and keypad setters push their value to
 * every current editor, and AddItem applies the stored values to each editor added later.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using Agilent.B1500.InterOpModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Creation.ApplicationTest.Design;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public class TestParamCollectionEditController : ParamCollectionEditController, IItemizing, IMessaging
	{
		private IParameterDefinitionSet serviceParams;
		private ParamProxyCollection proxies;
		private ITestParamCollectionEditPane uiPane;
		private IApplicationTestParamEditorCollectionUI uiEditors;
		private IParameterUIProvider parameterUIProvider;
		private Size parameterPaneSize;

		public TestParamCollectionEditController(
			IParameterDefinitionSet argParams,
			ITestParamCollectionEditPane argUIPane,
			IParameterUIProvider argProvider,
			Size argParamPaneSize)
			: base(argParams)
		{
			// Only the parameter set and the pane are checked here; the editor collection is then
			// read from the pane.
			if (argParams == null || argUIPane == null) {
				throw new ArgumentNullException();
			}
			this.serviceParams = argParams;
			this.uiPane = argUIPane;
			this.uiEditors = argUIPane.Editors;
			this.parameterUIProvider = argProvider;
			this.parameterPaneSize = argParamPaneSize;

			this.proxies = new ParamProxyCollection();

			this.uiPane.AddItem += new ParamEditEventHandler(uiPane_AddItem);
			this.uiPane.DeleteItem += new ParamEditEventHandler(uiPane_DeleteItem);
			this.uiPane.SortItem += new ParamEditSortEventHandler(uiPane_SortItem);
			this.uiPane.CopyItem += new EventHandler(uiPane_CopyItem);
			this.uiPane.PasteItem += new EventHandler(uiPane_PasteItem);
			this.uiEditors.Item_Clicked += new ParamEditEventHandler(uiEditors_Item_Clicked);
			this.uiEditors.Type_Changed += new ParamEditEventHandler(uiEditors_Type_Changed);
			this.uiEditors.Ext_Entered += new ParamEditEventHandler(uiEditors_Ext_Entered);
			this.uiEditors.Align_Entered += new ParamEditEventHandler(uiEditors_Align_Entered);
			this.uiPane.Background = argParams.DiagramLoader.Path;
			this.uiPane.BitmapLoadRequested += new GuiModels.Applications.FileOp.EventHandler(uiPane_BitmapLoadRequested);
			this.uiPane.DesignStartRequested += new EventHandler(uiPane_DesignStartRequested);
			// With -1 (nothing selected) only Add is enabled; Delete, Up, Down, Copy and Paste all
			// test target >= 0.
			this.UpdateButtonEnabled(-1);
			// Existing definitions keep their stored positions, because this loop calls only the
			// proxy overload of AddItem, not the one that recalculates Left and Top.
			for (int i = 0, cnt = this.serviceParams.Count; i < cnt; i++) {
				this.AddItem(new ApplicationTestParamProxy(this.serviceParams[i]));
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Proxies are disposed only on an explicit dispose, then cleared so none is disposed
			// twice.
			if (disposing) {
				for (int i = 0; i < this.proxies.Count; i++) {
					this.proxies[i].Dispose();
				}
				this.proxies.Clear();
			}
			base.Dispose(disposing);
		}

		private IItemizer itemizer;

		/// <summary>
		/// The itemizer is stored so that AddItem(ApplicationTestParamProxy) can hand it to editors
		/// created after this call.
		/// </summary>
		public void SetItemizer(IItemizer argItemizer)
		{
			this.itemizer = argItemizer;
			foreach (IApplicationTestParamEditorUI editor in this.uiEditors) {
				editor.SetItemizer(this.itemizer);
			}
		}

		private IMessenger messenger;

		public void SetMessenger(IMessenger argMessenger)
		{
			this.messenger = argMessenger;
			foreach (IApplicationTestParamEditorUI editor in this.uiEditors) {
				editor.SetMessenger(this.messenger);
			}
		}

		private NumericKeyPad keypad;

		public void SetKeypad(NumericKeyPad argKeypad)
		{
			this.keypad = argKeypad;
			foreach (IApplicationTestParamEditorUI editor in this.uiEditors) {
				editor.SetKeypad(this.keypad);
			}
		}

		public IApplicationTestParamEditorUI CurrentEditor
		{
			get { return uiEditors.CurrentEditor; }
		}

		public ParamPropertyProxy CurrentParamProxy {
			get {
				// Returns null when the editor collection reports no current editor.
				if (this.CurrentEditor == null) {
					return null;
				}
				return this.CurrentEditor.Proxy.Property;
			}
		}

		/// <summary>
		/// Appends a new definition, places it in the grid and then creates its proxy and editor;
		/// the returned value is the editor index.
		/// </summary>
		private int AddItem()
		{
			IParameterDefinition newParam = this.serviceParams.Add();
			this.AddItem(newParam);
			return this.AddItem(new ApplicationTestParamProxy(newParam));
		}

		/// <summary>
		/// Lays items out in three columns by position. Example: width 100 and index 4 give Left =
		/// 100 * 2.1 * (4 % 3) = 210 and Top = 32 * (4 / 3) = 32.
		/// </summary>
		private int AddItem(IParameterDefinition newParam)
		{
			int index = this.serviceParams.IndexOf(newParam);
			int width = (int)newParam.Model.Alignment.Width.Value;

			newParam.Model.Alignment.Left = this.CalculateLeft(width, index);
			newParam.Model.Alignment.Top = this.CalculateTop(index);
			return index;
		}

		/// <summary>
		/// Adding the proxy and the editor one after the other keeps both lists the same length;
		/// the editor index is then used to copy the stored itemizer, messenger and keypad into the
		/// new editor.
		/// </summary>
		private int AddItem(ApplicationTestParamProxy argProxy)
		{
			if (argProxy == null) {
				throw new ArgumentNullException();
			}

			this.proxies.Add(argProxy);
			int index = this.uiEditors.Add(argProxy);
			this.uiEditors[index].SetItemizer(this.itemizer);
			this.uiEditors[index].SetMessenger(this.messenger);
			this.uiEditors[index].SetKeypad(this.keypad);
			return index;
		}

		/// <summary>
		/// Inserts the pasted definition just after the selected one. The editor is first appended
		/// at the end and then moved into place. Example: with 5 items and selection 1, the
		/// definition is inserted at 2, the editor is added at 5 and moved to 2.
		/// </summary>
		private int PasteItem(int index)
		{
			IParameterDefinition newParam = this.serviceParams.Insert(index + 1);
			int newIndex = this.PasteItem(newParam);
			int addedIndex = this.AddItem(new ApplicationTestParamProxy(newParam));
			if (newIndex != addedIndex) {
				this.proxies.MoveTo(addedIndex, newIndex);
				this.uiEditors.MoveTo(addedIndex, newIndex);
			}
			return newIndex;
		}

		private int PasteItem(IParameterDefinition param)
		{
			// The position comes from the last index, not from the insert index, so a pasted item
			// takes the next free grid slot. Example: after the insertion gives 6 items, lastIndex
			// 5 gives column 2 and Top 32.
			int lastIndex = this.serviceParams.Count - 1;
			int index = this.serviceParams.IndexOf(param);
			IParameterAlignment alignment = this.serviceParams[index].Model.Alignment;
			alignment.Left = this.CalculateLeft((int)alignment.Width.Value, lastIndex);
			alignment.Top = this.CalculateTop(lastIndex);
			return index;
		}

		private IntegralQualifiedDouble CalculateLeft(int width, int index)
		{
			return new IntegralQualifiedDouble(width * 2.1 * (index % 3));
		}

		private IntegralQualifiedDouble CalculateTop(int index)
		{
			// Integer division makes every three consecutive indices share one row.
			return new IntegralQualifiedDouble(32 * (index / 3));
		}


		private void RemoveItem(int argIndex)
		{
			// The index must be valid for both the proxies and the editors.
			if (argIndex < 0 || argIndex >= this.proxies.Count || argIndex >= this.uiEditors.Count) {
				throw new ArgumentOutOfRangeException();
			}

			ParamProxy removed = this.proxies[argIndex];
			this.proxies.RemoveAt(argIndex);
			this.uiEditors.RemoveAt(argIndex);
			// The definition is read by index before removal, while serviceParams still has the
			// same order as the other two lists.
			this.serviceParams.Remove(this.serviceParams[argIndex]);
			// The proxy is disposed only after it has left every list.
			removed.Dispose();
		}

		public void SelectSingleItem(int index)
		{
			this.uiEditors.SelectSingleEditor(index);
			this.UpdateButtonEnabled(index);
		}

		private EventHandler itemClicked;

		public event EventHandler Item_Clicked
		{
			add { this.itemClicked += value; }
			remove { this.itemClicked -= value; }
		}

		private void OnItemClicked()
		{
			if (this.itemClicked != null) {
				this.itemClicked(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// The button states follow the editor that raised the event, looked up by its position.
		/// </summary>
		void uiEditors_Item_Clicked(object sender, ParamEditEventArgs e)
		{
			int index = this.uiEditors.IndexOf(e.Target);
			this.UpdateButtonEnabled(index);
			this.OnItemClicked();
		}

		EventHandler typeChanged;

		public event EventHandler Type_Changed
		{
			add { this.typeChanged += value; }
			remove { this.typeChanged -= value; }
		}

		private void OnTypeChanged()
		{
			if (this.typeChanged != null) {
				this.typeChanged(this, System.EventArgs.Empty);
			}
		}

		void uiPane_AddItem(object sender, ParamEditEventArgs e)
		{
			// A new item is appended, so the returned index is the last editor, which is then
			// focused and selected.
			int index = this.AddItem();
			this.uiEditors[index].Focus();
			this.uiEditors.SelectSingleEditor(index);
			this.UpdateButtonEnabled(index);
			this.OnItemClicked();
		}

		void uiPane_DeleteItem(object sender, ParamEditEventArgs e)
		{
			int[] indices = this.uiEditors.SelectedIndices;
			if (indices.Length == 0) {
				return;
			}

			int index = indices[0];
			// Focus moves to a neighbour before removal. After deleting item 0 the old item 1
			// becomes item 0 and is selected. Otherwise the previous item is selected. Deleting
			// the only item selects -1, which leaves only Add enabled.
			if (index > 0) {
				this.uiEditors[index - 1].Focus();
			}
			if (index == 0 && this.uiEditors.Count > 1) {
				this.uiEditors[index + 1].Focus();
			}
			this.RemoveItem(index);

			if (index == 0 && this.uiEditors.Count > 0) {
				this.uiEditors[index].Focus();
				this.uiEditors.SelectSingleEditor(index);
				this.UpdateButtonEnabled(index);
			}
			else {
				this.uiEditors.SelectSingleEditor(index - 1);
				this.UpdateButtonEnabled(index - 1);
			}
			this.OnItemClicked();
		}

		void uiPane_SortItem(object sender, ParamEditSortEventArgs e)
		{
			int[] indices = this.uiEditors.SelectedIndices;
			if (indices.Length < 1) {
				return;
			}

			int index = indices[0];
			// Only the first selected item moves, one step at a time. The bound checks stop Up at
			// index 0 and Down at the last index.
			if (e.Direction == ParamEditorDirection.Up && index > 0) {
				this.serviceParams.Move(this.serviceParams[index], -1);
				this.uiEditors.MoveTo(index, index - 1);
				this.proxies.MoveTo(index, index - 1);
				this.UpdateButtonEnabled(index - 1);
			}
			if (e.Direction == ParamEditorDirection.Down && index < this.uiEditors.Count - 1) {
				this.serviceParams.Move(this.serviceParams[index], 1);
				this.uiEditors.MoveTo(index, index + 1);
				this.proxies.MoveTo(index, index + 1);
				this.UpdateButtonEnabled(index + 1);
			}
		}

		void uiPane_CopyItem(object sender, System.EventArgs e)
		{
			int[] indices = this.uiEditors.SelectedIndices;
			if (indices.Length < 1) {
				return;
			}

			int index = indices[0];
			// The previous cursor is restored in finally, even if Copy throws.
			System.Windows.Forms.Cursor previousCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try {
				this.serviceParams.Copy(index);
			}
			finally {
				System.Windows.Forms.Cursor.Current = previousCursor;
			}
			// Refreshing after the copy lets Paste become enabled once serviceParams.ItemClipped
			// is set.
			this.UpdateButtonEnabled(index);
		}

		void uiPane_PasteItem(object sender, System.EventArgs e)
		{
			int[] indices = this.uiEditors.SelectedIndices;
			if (indices.Length < 1) {
				return;
			}

			int index = indices[0];
			System.Windows.Forms.Cursor previousCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try {
				// The index is replaced by the position of the pasted item, which is then focused
				// and selected.
				index = this.PasteItem(indices[0]);
			}
			finally {
				System.Windows.Forms.Cursor.Current = previousCursor;
			}
			this.uiEditors[index].Focus();
			this.uiEditors.SelectSingleEditor(index);
			this.UpdateButtonEnabled(index);
			this.OnItemClicked();
		}

		private void UpdateButtonEnabled(int target)
		{
			this.uiPane.Add_Enabled = true;
			this.uiPane.Delete_Enabled = (target >= 0);
			// Example with 3 editors: target 2 enables Up but not Down (2 < 2 fails), and target 0
			// enables Down but not Up.
			this.uiPane.Up_Enabled = ((target >= 1) && (this.uiEditors.Count >= 2));
			this.uiPane.Down_Enabled = ((target >= 0)
				&& (target < this.uiEditors.Count - 1) && (this.uiEditors.Count >= 2));
			this.uiPane.Copy_Enabled = (target >= 0);
			this.uiPane.Paste_Enabled = (target >= 0) && this.serviceParams.ItemClipped;
		}

		void uiPane_BitmapLoadRequested(object sender, GuiModels.Applications.FileOp.EventArgs args)
		{
			// A null or empty path resets the diagram to a new loader. Otherwise the existing
			// loader loads the file. On failure the error goes to the messenger set by
			// SetMessenger, and the background is left unchanged.
			if (args.Path != null && args.Path != string.Empty) {
				try {
					RasterImageLoader background = this.serviceParams.DiagramLoader;
					background.Load(args.Path);
					this.serviceParams.DiagramLoader = background;
					this.uiPane.Background = args.Path;
				}
				catch (NlsException nle) {
					this.messenger.Notify(nle);
				}
				catch (Exception e) {
					this.messenger.Notify(e);
				}
			}
			else {
				this.serviceParams.DiagramLoader = new RasterImageLoader();
				this.uiPane.Background = args.Path;
			}
		}

		/// <summary>
		/// A type change copies every editor field into the proxy. The location and width texts are
		/// parsed as integers before the listeners are notified.
		/// </summary>
		void uiEditors_Type_Changed(object sender, ParamEditEventArgs e)
		{
			int index = this.uiEditors.IndexOf(e.Target);
			if (index >= 0) {
				var proxy = this.proxies[index] as ApplicationTestParamProxy;
				proxy.Type = new Descriptor(this.uiEditors[index].ParamType);
				proxy.Left = int.Parse(this.uiEditors[index].LocationX);
				proxy.Top = int.Parse(this.uiEditors[index].LocationY);
				proxy.Width = int.Parse(this.uiEditors[index].FieldWidth);
				proxy.Optional = this.uiEditors[index].Ext;
				proxy.Align = this.uiEditors[index].Align;
				this.OnTypeChanged();
			}
		}

		void uiEditors_Ext_Entered(object sender, ParamEditEventArgs e)
		{
			int index = this.uiEditors.IndexOf(e.Target);
			// Only the optional flag is copied, and only when the editor is found and its proxy
			// slot is not null.
			if (index >= 0 && this.proxies[index] != null) {
				var proxy = this.proxies[index] as ApplicationTestParamProxy;
				proxy.Optional = this.uiEditors[index].Ext;
			}
		}

		void uiEditors_Align_Entered(object sender, ParamEditEventArgs e)
		{
			int index = this.uiEditors.IndexOf(e.Target);
			// Only the alignment is copied from the editor to its proxy.
			if (index >= 0 && this.proxies[index] != null) {
				var proxy = this.proxies[index] as ApplicationTestParamProxy;
				proxy.Align = this.uiEditors[index].Align;
			}
		}

		void uiPane_DesignStartRequested(object sender, EventArgs e)
		{
			// The coordinator is disposed by the using block. A true result from Run makes each
			// editor reassert its alignment. A changed order is applied to all three lists.
			using (var coordinator = new DesignCoordinator(this.serviceParams, this.parameterUIProvider, this.parameterPaneSize)) {
				if (coordinator.Run()) {
					foreach (IApplicationTestParamEditorUIManipulator editor in this.uiEditors) {
						editor.AssertAlignmentChange();
					}
					if (coordinator.TestParameterOrderChanged) {
						IParameterDefinition[] target = coordinator.TestParameters;
						// Each pass moves target[i] to position i by the offset i - sourceIndex,
						// so earlier positions stay settled. Example: [A,B,C] with target [C,A,B]:
						// C moves from 2 by -2, giving [C,A,B]; A and B then move by 0.
						for (int i = 0; i < target.Length; i++) {
							int sourceIndex = this.serviceParams.IndexOf(target[i]);
							int moveIndex = i - sourceIndex;
							this.serviceParams.Move(this.serviceParams[sourceIndex], moveIndex);
							this.uiEditors.MoveTo(sourceIndex, sourceIndex + moveIndex);
							this.proxies.MoveTo(sourceIndex, sourceIndex + moveIndex);
						}
						int[] selected = this.uiEditors.SelectedIndices;
						// The button states are refreshed for the first selected editor, or -1
						// when nothing is selected.
						this.UpdateButtonEnabled(selected.Length > 0 ? selected[0] : -1);
					}
				}
			}
		}
	}
}
