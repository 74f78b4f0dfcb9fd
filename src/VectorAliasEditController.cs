/*
 * Drives a VectorAliasEditDialog over the named values of a VectorParamPropertyProxy, with one
 * VectorAliasProxy and one editor row per value. The proxies collection and the dialog rows are
 * kept at the same indices through add, delete and move. A row that is not yet defined is added to
 * the model while it is edited and removed again when the edit ends. On close, every undefined row
 * is added, the model is reordered to match the dialog, and Completing subscribers may veto, which
 * rolls the additions back. Invoke shows the dialog modally, and Refresh rebuilds it for a new
 * proxy.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels.Composition.Dispositions;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// VectorAliasEditDialog と VectorAliasEditor の Wrap クラス
	/// VectorAliasProxy を包含し, GUI と ビジネスロジックを別けます.
	/// </summary>
	public class VectorAliasEditController: IItemizing, IMessaging
	{
		/// <summary>
		/// The model being edited; Refresh replaces it.
		/// </summary>
		private VectorParamPropertyProxy proxy;
		private Form parentForm;
		private IItemizer itemizer;
		private IMessenger messenger;
		private VectorAliasEditDialog dialog;
		private ParamProxyCollection proxies;
		/// <summary>
		/// Holds Fallback combined with every Completing subscriber.
		/// </summary>
		private CancelEventHandler completingHandler;

		/// <summary>
		/// <see cref="VectorAliasEditController"/>のインスタンスを生成します.
		/// </summary>
		/// <param name="proxy">GUI に編集させたい VectorParamPropertyProxy への参照</param>
		/// <param name="parentForm">オーナー ウインドウ</param>
		public VectorAliasEditController(VectorParamPropertyProxy proxy, Form parentForm)
		{
			if( proxy == null || parentForm == null )throw new ArgumentNullException();
			this.proxy = proxy;

			this.parentForm = parentForm;

			// These defaults apply until SetItemizer or SetMessenger replaces them; the messenger
			// receives every error caught here.
			this.itemizer = new ItemizerBase();
			this.messenger = new MessageDialog();
			this.dialog = new VectorAliasEditDialog();
			this.dialog.Owner = parentForm;
			this.dialog.SetItemizer(itemizer);
			this.dialog.SetMessenger(messenger);
			this.dialog.Item_Clicked += new ParamEditEventHandler(dialog_Item_Clicked);
			this.dialog.AddItem += new ParamEditEventHandler(dialog_AddItem);
			this.dialog.DeleteItem += new ParamEditEventHandler(dialog_DeleteItem);
			this.dialog.SortItem += new ParamEditSortEventHandler(dialog_SortItem);
			dialog.Closing += new CancelEventHandler(dialog_Closing);

			this.proxies = new ParamProxyCollection();

			// One proxy per existing value, named after it; proxies and dialog rows are appended
			// in the same order so index i refers to the same item in both.
			for(int i = 0; i < proxy.Values.Count; i++)
			{
				VectorAliasProxy p = new VectorAliasProxy(
					new VectorAliasProxy.GetValueMethod(proxy.GetValue),
					new VectorAliasProxy.SetValueMethod(proxy.SetValue),
					new VectorAliasProxy.RenameMethod(proxy.Rename),
					proxy.Values[i].Name, proxy.Unit.ToString(),
					proxy.Range, proxy.Dimension1, proxy.Dimension2);

				this.proxies.Add(p);

				int index = dialog.Add(p);
				dialog[index].EditStarting += new System.ComponentModel.CancelEventHandler(Editor_EditStarting);
				dialog[index].EditEnded+= new System.EventHandler(Editor_EditEnded);
			}

			// Nothing is selected at start, so Delete, Up and Down begin disabled.
			dialog.Delete_Enabled = false;
			dialog.Up_Enabled = false;
			dialog.Down_Enabled = false;

			// A do-nothing handler keeps completingHandler non-null, so Completing can be invoked even when
			// nobody has subscribed.
			this.completingHandler = new CancelEventHandler(Fallback);
		}

		/// <summary>
		/// 編集完了直前のイベントです.
		/// </summary>
		public event CancelEventHandler Completing
		{
			add{onCompleting += value;}
			remove{onCompleting -= value;}
		}
		/// <summary>
		/// Subscribers are combined straight into completingHandler, which is invoked when the dialog closes.
		/// </summary>
		private event CancelEventHandler onCompleting
		{
			add{completingHandler += value;}
			remove{completingHandler -= value;}
		}

		/// <summary>
		/// 編集の開始時に呼びます.
		/// </summary>
		public void Invoke()
		{
			// Blocks until the dialog closes, and dialog_Closing applies the model changes at that
			// point.
			dialog.ShowDialog();
		}
		
		/// <summary>
		/// <see cref="IItemizing"/>.SetItemizerのインプリメンテーションです.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			// Kept as well as forwarded so that Refresh can hand it to the new dialog.
			this.itemizer = itemizer;
			dialog.SetItemizer(itemizer);
		}

		/// <summary>
		/// <see cref="IMessaging"/>.SetMessengerのインプリメンテーションです.
		/// </summary>
		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
			dialog.SetMessenger(messenger);
		}

		/// <summary>
		/// このインスタンスが持つ VectorParamPropertyProxy への参照を更新します.
		/// </summary>
		/// <param name="proxy">新しくセットされる VectorParamPropertyProxy への参照</param>
		public void Refresh(VectorParamPropertyProxy proxy)
		{
			if(proxy == null)throw new ArgumentNullException();
			this.proxy = proxy;

			// The old dialog is disposed and a new one is wired as in the constructor; Completing
			// subscribers survive because they live in completingHandler, not in the dialog.
			dialog.Dispose();
			dialog = new VectorAliasEditDialog();
			dialog.Owner = parentForm;
			dialog.SetItemizer(itemizer);
			dialog.SetMessenger(messenger);
			dialog.Item_Clicked += new ParamEditEventHandler(dialog_Item_Clicked);
			dialog.AddItem += new ParamEditEventHandler(dialog_AddItem);
			dialog.DeleteItem += new ParamEditEventHandler(dialog_DeleteItem);
			dialog.SortItem += new ParamEditSortEventHandler(dialog_SortItem);
			dialog.Closing += new CancelEventHandler(dialog_Closing);

			if(proxies == null)
			{
				this.proxies = new ParamProxyCollection();
			}
			else
			{
				proxies.Clear();
			}

			for(int i = 0; i < proxy.Values.Count; i++)
			{
				VectorAliasProxy p = new VectorAliasProxy(
					new VectorAliasProxy.GetValueMethod(proxy.GetValue),
					new VectorAliasProxy.SetValueMethod(proxy.SetValue),
					new VectorAliasProxy.RenameMethod(proxy.Rename),
					proxy.Values[i].Name, proxy.Unit.ToString(),
					proxy.Range, proxy.Dimension1, proxy.Dimension2);

				this.proxies.Add(p);

				int index = dialog.Add(p);
				dialog[index].EditStarting += new System.ComponentModel.CancelEventHandler(Editor_EditStarting);
				dialog[index].EditEnded+= new System.EventHandler(Editor_EditEnded);
			}

			// Passing -1 means no selection, which disables all three buttons.
			this.UpdateButtonEnabled(-1);
		}

		private VectorAliasProxy GetProxy(int index)
		{
			return proxies[index] as VectorAliasProxy;
		}

		private int AddItem()
		{
			// Built like the per-value proxies, but without a value name.
			VectorAliasProxy p = new VectorAliasProxy(
				new VectorAliasProxy.GetValueMethod(proxy.GetValue),
				new VectorAliasProxy.SetValueMethod(proxy.SetValue),
				new VectorAliasProxy.RenameMethod(proxy.Rename),
				proxy.Unit.ToString(), proxy.Range, proxy.Dimension1, proxy.Dimension2);

			this.proxies.Add(p);
			return dialog.Add(p);
		}

		private void RemoveItem(int index)
		{
			if(index < 0)throw new ArgumentOutOfRangeException();

			// Handlers are detached before removal, and a defined row is also removed from the
			// model by its symbol.
			dialog[index].EditEnded -= new System.EventHandler(Editor_EditEnded);
			dialog[index].EditStarting -= new System.ComponentModel.CancelEventHandler(Editor_EditStarting);
			if(dialog[index].Proxy.Defined)
			{
				proxy.RemoveValue(new Descriptor(dialog[index].Symbol));
			}

			// Removed from both lists at the same index to keep them aligned.
			proxies.RemoveAt(index);
			dialog.RemoveAt(index);
		}

		private void UpdateButtonEnabled(int target)
		{
			int count = dialog.Count;
			// With count 3: target 0 enables Delete and Down; target 1 enables all three; target 2
			// enables Delete and Up; target -1 disables all three.
			dialog.Delete_Enabled = (target >= 0); // Delete : 有効
			dialog.Up_Enabled = (target >= 1 && !(count < 2)); // Up     : 先頭要素以外選択, 要素数が２つ以上
			dialog.Down_Enabled = (target >= 0 && target < count - 1 && !(count < 2)); // Down : 末尾要素以外選択, 要素数が２つ以上
		}

		#region ユーザが定義したイベント ハンドラ イベント処理を実装します.
		private void dialog_Item_Clicked(object sender, ParamEditEventArgs args)
		{
			int[] selectedIndices = dialog.SelectedIndices;
			// Only the first selected index drives the button state.
			if(selectedIndices.Length == 0)
			{
				return;
			}
			UpdateButtonEnabled(selectedIndices[0]);
		}

		private void dialog_AddItem(object sender, ParamEditEventArgs args)
		{
			int index = AddItem();
			// The new row is focused, then given the same edit handlers as rows created at
			// construction.
			dialog[index].Focus();
			dialog[index].EditStarting += new System.ComponentModel.CancelEventHandler(Editor_EditStarting);
			dialog[index].EditEnded+= new System.EventHandler(Editor_EditEnded);
			UpdateButtonEnabled(index);
		}

		private void dialog_DeleteItem(object sender, ParamEditEventArgs args)
		{
			int[] selectedIndices = dialog.SelectedIndices;
			if(selectedIndices.Length == 0)
			{
				return;
			}

			int index = selectedIndices[0];

			// Focus moves off the row before removal, to the row above or, when the first row
			// goes, to the next one.
			if(index > 0)dialog[index - 1].Focus();
			if(index == 0 && dialog.Count > 1)dialog[index + 1].Focus();

			// Walked backward so that, with ascending indices, each removal leaves the indices
			// still to be removed unchanged.
			for(int i = selectedIndices.Length - 1; i >= 0; i--)
			{
				RemoveItem(selectedIndices[i]);
			}

            if(index == 0 && dialog.Count > 0)dialog[0].Focus();
			// For example, deleting row 2 of 4 selects row 1; deleting row 0 selects the new row
			// 0, or -1 if the list is now empty.
			UpdateButtonEnabled((index == 0 && dialog.Count > 0)? index: index - 1);
		}

		private void dialog_SortItem(object sender, ParamEditSortEventArgs args)
		{
			int[] selectedIndices = dialog.SelectedIndices;
			if(selectedIndices.Length < 1)
			{
				return;
			}

			int index = selectedIndices[0];
			if(args.Direction == SortDirection.Up)
			{
				// The dialog and proxies move identically to stay aligned; UpdateButtonEnabled
				// allows Up only from row 1 or later and Down only above the last row.
				dialog.MoveTo(index, index - 1);
				proxies.MoveTo(index, index - 1);
				UpdateButtonEnabled(index - 1);
			}
			else if(args.Direction == SortDirection.Down)
			{
				dialog.MoveTo(index, index + 1);
				proxies.MoveTo(index, index + 1);
				UpdateButtonEnabled(index + 1);
			}
		}

		private void dialog_Closing(object sender, CancelEventArgs args)
		{
			ArrayList added = new ArrayList(); // OK されたときのみ残される

			try
			{
				// The first pass adds every row not yet in the model and records it, so it can be
				// taken out again if closing fails or is vetoed.
				for(int i = 0; i < dialog.Count; i++)
				{
					VectorAliasEditor editor = dialog[i];
					if(!editor.Proxy.Defined)
					{
						proxy.AddValue(new Descriptor(editor.Symbol));
						added.Add(editor);
					}
				}

				// The second pass orders the model to match the dialog, putting the row at
				// position i at index i.
				for(int i = 0; i < dialog.Count; i++)
				{
					VectorAliasEditor editor = dialog[i];
					proxy.MoveTo(new Descriptor(editor.Symbol), i);
				}

				//Ok と Cancel の両方に対して Invoke し, Completing ワーニング抑制のために Fallback 空メソッドをハンドルする.
				CancelEventArgs completing = new CancelEventArgs(false);
				completingHandler.Invoke(this, completing);
				// A subscriber that cancels keeps the dialog open, and the rows added above leave
				// the model again.
				if(completing.Cancel)
				{
					RemoveAdded(added);
					args.Cancel = true;
				}
			}
			catch( NlsException nls )
			{
				//追加された行を削除する
				RemoveAdded(added);

				// Any failure rolls back the additions, reports the error and keeps the dialog
				// open.
				messenger.Notify(nls);
				args.Cancel = true;
			}
			catch( Exception except )
			{
				//追加された行を削除する
				RemoveAdded(added);

				messenger.Notify(except);
				args.Cancel = true;
			}
		}

		/// <summary>
		/// Takes the rows that dialog_Closing added to the model out of it again.
		/// </summary>
		private void RemoveAdded(ArrayList added)
		{
			for(int i = 0; i < added.Count; i++)
			{
				// Removal uses the symbol as the key, just as the adding did.
				proxy.RemoveValue(new Descriptor(((VectorAliasEditor)added[i]).Symbol));
			}
		}

		private void Editor_EditStarting(object sender, CancelEventArgs args)
		{
			try
			{
				VectorAliasEditor editor = sender as VectorAliasEditor;
				// An undefined row enters the model as its edit starts; a failure is reported and
				// cancels the edit.
				if(!editor.Proxy.Defined)proxy.AddValue(new Descriptor(editor.Symbol));
			}
			catch(NlsException nls)
			{
				messenger.Notify(nls);
				args.Cancel = true;
			}
			catch(Exception except)
			{
				messenger.Notify(except);
				args.Cancel = true;
			}
		}

		private void Editor_EditEnded(object sender, EventArgs args)
		{
			VectorAliasEditor editor = sender as VectorAliasEditor;
			// Undoes the addition made at edit start if the row is still undefined once editing
			// ends.
			if(!editor.Proxy.Defined)
			{
				proxy.RemoveValue(new Descriptor(editor.Symbol));
			}
		}

		private void Fallback(object sender, CancelEventArgs args)
		{
		}
		#endregion ユーザが定義したイベント ハンドラ
	}
}
