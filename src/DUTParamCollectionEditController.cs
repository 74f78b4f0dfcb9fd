/*
 * Keeps three lists in step at the same indices: the parameter model (serviceParams), the proxies
 * that wrap each parameter, and the editor controls in uiEditors. Button events from the pane and
 * clicks from the editors arrive through handlers wired in the constructor. Each handler edits all
 * three lists, moves focus and selection, recomputes which buttons are enabled, and usually raises
 * Item_Clicked. The itemizer, messenger and keypad are pushed to every existing editor when they
 * are set, and to each new editor as it is added.
 */
using System;
using System.Collections.Generic;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    // IDUTParamCollectionEditController の実装
    // Pane/Editor 間の調整を行う．
    public class DUTParamCollectionEditController : ParamCollectionEditController, IItemizing, IMessaging
    {
        /// <summary>
        /// Model list; its element at index i must match proxies[i] and uiEditors[i], because every
        /// handler below addresses all three by the same index.
        /// </summary>
        private IParameterDefinitionSet serviceParams;
        /// <summary>
        /// Proxies are created and owned here; they are disposed in RemoveItem and in Dispose.
        /// </summary>
        private ParamProxyCollection proxies;

        #region "UIコントローラ関連"
        private IDUTParamCollectionEditPane uiPane;
        private IApplicationTestParamEditorCollectionUI uiEditors;

        // GUI アイテムクリック時発生のイベント
        public event EventHandler Item_Clicked;
        #endregion

        #region "依存関係"
        /// <summary>
        /// Stays null until SetItemizer is called, so editors built in the constructor first
        /// receive null; a later SetItemizer call updates every editor.
        /// </summary>
        private IItemizer itemizer;
        private IMessenger messenger;
        private NumericKeyPad keypad;
        #endregion

        // コンストラクタ
        public DUTParamCollectionEditController(IParameterDefinitionSet argParams, IDUTParamCollectionEditPane argUIPane)
            : base(argParams)
        {
            // 引数チェック
            if (argParams == null || argUIPane == null)
                throw new ArgumentNullException();

            serviceParams = argParams;
            uiPane = argUIPane;
            uiEditors = argUIPane.Editors;
            proxies = new ParamProxyCollection();

            uiPane.AddItem += new ParamEditEventHandler(uiPane_AddItem);
            uiPane.DeleteItem += new ParamEditEventHandler(uiPane_DeleteItem);
            uiPane.SortItem += new ParamEditSortEventHandler(uiPane_SortItem);
            uiPane.CopyItem += new EventHandler(uiPane_CopyItem);
            uiPane.PasteItem += new EventHandler(uiPane_PasteItem);

            uiEditors.Item_Clicked += new ParamEditEventHandler(uiEditors_Item_Clicked);

            //  Enable/Disableの処理
            this.UpdateButtonEnabled(-1);

            // Builds one proxy and editor per existing parameter, in model order, so the three
            // lists start aligned.
            for (int i = 0, count = serviceParams.Count; i < count; i++)
            {
                AddItem(new ApplicationTestParamProxy(serviceParams[i]));
            }
        }

        /// <summary>
        /// Each proxy is disposed before the list is cleared; the base class is disposed afterwards
        /// in all cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (int i = 0; i < proxies.Count; i++)
                    ((ApplicationTestParamProxy)proxies[i]).Dispose();
                proxies.Clear();
            }
            base.Dispose(disposing);
        }

        #region IItemizing メンバ

        /// <summary>
        /// Stores the itemizer for editors added later and also applies it to every editor that
        /// already exists; SetMessenger and SetKeypad follow the same pattern.
        /// </summary>
        public void SetItemizer(IItemizer argItemizer)
        {
            itemizer = argItemizer;
            foreach (IApplicationTestParamEditorUI editor in uiEditors)
                editor.SetItemizer(itemizer);
        }

        #endregion

        #region IMessaging メンバ

        public void SetMessenger(IMessenger argMessenger)
        {
            messenger = argMessenger;
            foreach (IApplicationTestParamEditorUI editor in uiEditors)
                editor.SetMessenger(messenger);
        }

        #endregion

        // Sets numeric keypad
        public void SetKeypad(NumericKeyPad argKeypad)
        {
            keypad = argKeypad;
            foreach (IApplicationTestParamEditorUI editor in uiEditors)
                editor.SetKeypad(keypad);
        }

        public IApplicationTestParamEditorUI CurrentEditor
        {
            get { return uiEditors.CurrentEditor; }
        }

        /// <summary>
        /// Returns null when no editor is current; otherwise returns the property of the current
        /// editor's proxy.
        /// </summary>
        public ParamPropertyProxy CurrentParamProxy
        {
            get
            {
                if (this.CurrentEditor == null)
                {
                    return null;
                }
                return this.CurrentEditor.Proxy.Property;
            }
        }

        // 項目追加（以下2種はその前工程）
        private int AddItem()
        {
            // Appends a new parameter at the end of the model, so the index returned by
            // uiEditors.Add is expected to point at the same last position.
            return AddItem(new ApplicationTestParamProxy(serviceParams.Add()));
        }
        /// <summary>
        /// Appends the proxy to proxies and hands it to the editor collection, then gives the new
        /// editor whatever itemizer, messenger and keypad are held at this moment (possibly null).
        /// </summary>
        private int AddItem(ApplicationTestParamProxy argProxy)
        {
            // 引数が null ならば例外
            if (argProxy == null)
                throw new ArgumentNullException();

            proxies.Add(argProxy);
            Int32 targetIndex = uiEditors.Add(argProxy);
            uiEditors[targetIndex].SetItemizer(itemizer);
            uiEditors[targetIndex].SetMessenger(messenger);
            uiEditors[targetIndex].SetKeypad(keypad);
            return targetIndex;
        }

        /// <summary>
        /// The model inserts the duplicate after index, but its real position is read back with
        /// IndexOf. The proxy and editor are appended at the end and then moved to that position.
        /// Example: 3 items with index 0 selected gives Insert(1), duplicateIndex 1, destIndex 3,
        /// and both lists move 3→1.
        /// </summary>
        private int PasteItem(Int32 index)
        {
            // ServiceParams のプロパティの追加
            IParameterDefinition duplicate = serviceParams.Insert(index + 1);
            int duplicateIndex = serviceParams.IndexOf(duplicate);
            int destIndex = AddItem(new ApplicationTestParamProxy(duplicate));

            if (duplicateIndex != destIndex)
            {
                proxies.MoveTo(destIndex, duplicateIndex);
                uiEditors.MoveTo(destIndex, duplicateIndex);
            }
            return duplicateIndex;
        }

        // 項目削除（以下の1種は削減）
        private void RemoveItem(Int32 argIndex)
        {
            // The index must be valid for both proxies and editors, so a mismatch between the two
            // lists is rejected here.
            if (argIndex < 0 || argIndex >= this.proxies.Count || argIndex >= this.uiEditors.Count)
                throw new ArgumentOutOfRangeException();

            // The proxy is kept aside, removed from proxies and editors, and disposed only after
            // the model entry at the same index has been removed.
            ParamProxy removed = proxies[argIndex];
            proxies.RemoveAt(argIndex);
            uiEditors.RemoveAt(argIndex);
            // ServiceParams のプロパティも削除（子パラメータも消えるはず）
            serviceParams.Remove(serviceParams[argIndex]);
            removed.Dispose();
        }

        // GUI 選択を遷移させる
        public void SelectSingleItem(Int32 index)
        {
            // Selection and button state are updated together, so callers outside the pane see the
            // same enable rules as clicks do.
            uiEditors.SelectSingleEditor(index);
            UpdateButtonEnabled(index);
       }

        // イベント発行ルーチン
        private void OnItemClicked()
        {
            // Raised only when there is at least one subscriber.
            if (Item_Clicked != null)
                Item_Clicked(this, EventArgs.Empty);
        }

        //  ボタンのEnable/Disableの処理
        private void UpdateButtonEnabled(int target)
        {
            // A target of -1 means nothing is selected, so only Add is enabled. Example: with 3
            // editors and target 2, Up is true and Down is false because 2 < 2 fails. Paste also
            // requires the model to report a clipped item.
            bool add_enable = true;
            bool delete_enable = (target >= 0) ? true : false;
            bool up_enable = (target >= 1 && uiEditors.Count >= 2) ? true : false;
            bool down_enable = (target >= 0 && target < uiEditors.Count - 1 && uiEditors.Count >= 2) ? true : false;
            bool copy_enable = (target >= 0) ? true : false;
            bool paste_enable = (target >= 0 && serviceParams.ItemClipped == true) ? true : false;

            uiPane.Add_Enabled = add_enable;
            uiPane.Delete_Enabled = delete_enable;
            uiPane.Up_Enabled = up_enable;
            uiPane.Down_Enabled = down_enable;
            uiPane.Copy_Enabled = copy_enable;
            uiPane.Paste_Enabled = paste_enable;
        }

        // イベントを上位に秘伝するだけ
        // パラメータをクリックした時
        private void uiEditors_Item_Clicked(object sender, ParamEditEventArgs e)
        {
            // ボタンのEnable/Disableの処理
            int target = uiEditors.IndexOf(e.Target);
            // The index of the clicked editor decides the button state before the click is passed
            // upward.
            this.UpdateButtonEnabled(target);
            OnItemClicked();
        }

        // Addボタンをクリックした
        private void uiPane_AddItem(object sender, ParamEditEventArgs e)
        {
            // NCollectionBasecs 上のモデル要素はここで作成されるが、
            // UI要素はメインウィンドウの paste_panel にドッキングされるため 次のタイミングで作成される
            int targetIndex = this.AddItem();

            // リストのアイテムへ移動
            uiEditors[targetIndex].Focus();
            // The new editor is focused and becomes the only selection, so Delete, Copy and the
            // move buttons act on it.
            uiEditors.SelectSingleEditor(targetIndex);
            //  Enable/Disableの処理
            UpdateButtonEnabled(targetIndex);
            OnItemClicked();
        }

        // Deleteボタンをクリックした
        private void uiPane_DeleteItem(object sender, ParamEditEventArgs e)
        {
            // 削除の前に選択インデックスを取得
            Int32[] indexlist = uiEditors.SelectedIndices;
            // With no selection Delete does nothing; only the first selected index is removed even
            // when several are selected.
            if (indexlist.Length == 0) return;

            Int32 target = indexlist[0];

            // Focus moves to a neighbour before removal: the row above, or the row below when
            // deleting row 0 and another row exists.
            if (target > 0)
            {
                uiEditors[target - 1].Focus();
            }
            else if (target == 0 && uiEditors.Count > 1)
            {
                uiEditors[target + 1].Focus();
            }

            this.RemoveItem(target);

            // 削除された行を選択する
            if (target == 0 && uiEditors.Count > 0)
            {
                // After row 0 is removed, the former row 1 is now at index 0 and becomes selected.
                uiEditors[target].Focus();
                uiEditors.SelectSingleEditor(target);
                UpdateButtonEnabled(target);
            }
            else
            {
                // Selects the row above the deleted one. If row 0 was the last row, this is -1,
                // which UpdateButtonEnabled treats as no selection, leaving only Add enabled.
                uiEditors.SelectSingleEditor(target - 1);
                UpdateButtonEnabled(target - 1);
            }
            OnItemClicked();
        }

        // Up/Down ボタンをクリックした
        private void uiPane_SortItem(object sender, ParamEditSortEventArgs e)
        {
            // Only the first selected row moves. The model moves by a relative offset (-1 or +1),
            // while editors and proxies move by absolute from/to indices. The bound checks stop
            // moving up from row 0 or down from the last row. No Item_Clicked is raised here.
            int[] indexlist = uiEditors.SelectedIndices;
            if (indexlist.Length < 1 ) return;
            int target = indexlist[0];

            // ↑キーが押された
            if (e.Direction == ParamEditorDirection.Up && target > 0)
            {
                serviceParams.Move(serviceParams[target], -1);
                uiEditors.MoveTo(target, target - 1);
                proxies.MoveTo(target, target - 1);
                // enable/disable の状態を更新
                this.UpdateButtonEnabled(target - 1);
            }

            // ↓キーが押された
            if (e.Direction == ParamEditorDirection.Down && target < uiEditors.Count - 1)
            {
                serviceParams.Move(serviceParams[target], 1);
                uiEditors.MoveTo(target, target + 1);
                proxies.MoveTo(target, target + 1);
                // enable/disable の状態を更新
                this.UpdateButtonEnabled(target + 1);
            }
        }

        // Copyボタンをクリックした
        private void uiPane_CopyItem(object sender, EventArgs e)
        {
            int[] indexlist = uiEditors.SelectedIndices;
            if (indexlist.Length < 1 ) return;
            int target = indexlist[0];

            // A wait cursor is shown while the model copies, and the previous cursor is restored
            // in finally even if Copy throws.
            System.Windows.Forms.Cursor preCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                serviceParams.Copy(target);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = preCursor;
            }

            //  Enable/Disableの処理
            UpdateButtonEnabled(target);
        }

        // Pasteボタンをクリックした
        private void uiPane_PasteItem(object sender, EventArgs e)
        {
            // With no selection Paste does nothing; the copy goes after the first selected row.
            int[] indexlist = uiEditors.SelectedIndices;
            if (indexlist.Length == 0) return;
            int target = indexlist[0];

            // Insert が呼ばれると、モデル側はここで作成されるが、
            // UI要素はメインウィンドウの paste_panel にドッキングされるため 次のタイミングで作成される
            int duplicateIndex = this.PasteItem(target);

            // リストのアイテムへ移動
            uiEditors[duplicateIndex].Focus();
            // The pasted row is focused and selected, and the buttons are enabled for its
            // position.
            uiEditors.SelectSingleEditor(duplicateIndex);
            //  Enable/Disableの処理
            UpdateButtonEnabled(duplicateIndex);
            OnItemClicked();
        }
    }
}
