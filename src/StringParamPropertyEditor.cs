/*
 * A user control for editing a string parameter's properties, with one "Typical Values..." button
 * as its only added control. Clicking the button, or choosing Edit > Select while it has focus,
 * raises TypicalValueEditorInvoked so a subscriber can open the typical-values editor. When focus
 * enters or leaves the button, it raises EditMenuChangeRequest with a menu-state array from its
 * MenuStateList and passes itself as the IEditMenu. That lets the receiver route Edit menu
 * commands back to this control. Of the IEditMenu commands, only Select does anything.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// String型のPropertyEditorのユーザインターフェイス。
    /// 名前の後で、-UIとして添付されているインターフェイス。
    /// </summary>
    public partial class StringParamPropertyEditor : ParamPropertyEditor, IStringParamPropertyEditorUI, IStringParamPropertyEditorUIManipulator, IParamPropertyEditorUIManipulator, IStringParamPropertyEditorUIEvent, IParamPropertyEditorUIEvent, IItemizing, IMessaging, IEditMenu
    {
        /// <summary>
        /// TypicalValuesの編集用インターフェイスを起動するイベントのハンドラ
        /// </summary>
        public event EventHandler TypicalValueEditorInvoked;

        /// <summary>
        /// TypicalValuesの編集用インターフェイスを起動する
        /// TypicalValuesの編集ボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonTypicalEdit_Click(object sender, EventArgs e)
        {
            // The click goes through the same raising method that IEditMenu.Select uses, so both
            // paths give subscribers the same sender (this) and arguments.
            this.OnTypicalValueEditorInvoked(e);
        }

        /// <summary>
        /// TypicalValuesの編集用インターフェイスを起動する
        /// </summary>
        /// <param name="e"></param>
        protected void OnTypicalValueEditorInvoked(EventArgs e)
        {
            // With no subscribers the click does nothing, and no editor is opened.
            if (this.TypicalValueEditorInvoked != null)
            {
                this.TypicalValueEditorInvoked(this, e);
            }
        }

        #region IEdit

        /// <summary>
        /// EditのCut()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void Cut()
        {
        }


        /// <summary>
        /// EditのCopy()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void Copy()
        {
        }

        /// <summary>
        /// EditのPaste()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void Paste()
        {
        }
        
        /// <summary>
        /// EditのRename()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void Rename()
        {
        }

        /// <summary>
        /// EditのDelete()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void Delete()
        {
        }

        /// <summary>
        /// EditのDeleteAll()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void DeleteAll()
        {
        }

        /// <summary>
        /// EditのSelect()メソッド
        /// </summary>
        void IEditMenu.Select()
        {
            // A fresh, empty EventArgs is made because Select is called from the menu and has no
            // event arguments of its own.
            EventArgs e = new EventArgs();
            // Select only acts while the button has focus. For example, the user tabs onto the
            // button (Enter puts the menu in its select state), then picks Edit > Select, and the
            // typical-values editor is invoked exactly as by a click. With focus elsewhere, this
            // is a no-op.
            if (this.buttonTypicalEdit.Focused)
            {
                this.OnTypicalValueEditorInvoked(e);
            }
        }

        /// <summary>
        /// EditのSelectAll()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void SelectAll()
        {
        }
        
        /// <summary>
        /// EditのUnSelectAll()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void UnSelectAll()
        {
        }

        /// <summary>
        /// EditのExtended()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void Extended()
        {
        }

        /// <summary>
        /// EditのRemarkFlag()メソッド。UI側では何も処理をしない。
        /// </summary>
        public void RemarkFlag()
        {
        }

        #endregion

        public StringParamPropertyProxy Proxy
        {
            set { }
        }

        #region IStringParamPropertyEditorUI メンバ

        /// <summary>
        /// IStringParamPropertyEditorUIのControlプロパティ。このインスタンスへの参照を返す。
        /// </summary>
        public UserControl Control
        {
            // The editor is itself the UserControl, so the returned control is always this
            // instance.
            get { return this; }
        }

        /// <summary>
        /// EditMenuChangeRequest 
        /// EdinmenuのChangeRequest 
        /// </summary>
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            // Handlers are stored in a private delegate field so that changeMenu can check it for
            // null and invoke it directly.
            add
            {
                this.editMenuChangeRequest += value;
            }
            remove
            {
                this.editMenuChangeRequest -= value;
            }
        }

        #endregion

        /// <summary>
        /// Editメニューの状態の定義
        /// </summary>
        private MenuStateList stateList;

        /// <summary>
        /// EditMenu
        /// </summary>
        private EditMenuChangeRequestEventHandler editMenuChangeRequest;


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public StringParamPropertyEditor()
        {
            // The state list is created before InitializeComponent wires the button's Enter and
            // Leave handlers, which read it.
            this.stateList = new Agilent.B1500.GuiModels.MenuStateList();
            InitializeComponent();
        }

        /// <summary>
        /// IEditMenuのメソッドを使って、EditMenuの状態を変化させる。具体的には、
        /// Editメニューの下に表示する文字列。既にほかのコントロールで表示されて
        /// いるものに上書きするのがEditManagerの仕事。
        /// </summary>
        /// <param name="list">EditMenu</param>
        /// <param name="menu"></param>
        private void changeMenu(int[] list, IEditMenu menu)
        {
            // With no subscriber, the request is dropped and the Edit menu keeps whatever state it
            // had.
            if (this.editMenuChangeRequest != null)
            {
                // The receiver gets the state array plus this control as the IEditMenu whose
                // methods the menu commands should call.
                this.editMenuChangeRequest(list, menu);
            }
        }

        /// <summary>
        /// EditMenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonTypicalEdit_Enter(object sender, EventArgs e)
        {
            // Entering the button switches the menu to the select-state definition, which is the
            // state in which Edit > Select reaches IEditMenu.Select.
            changeMenu(this.stateList.EditMenuDefinitionSelectState, this);
        }

        private void buttonTypicalEdit_Leave(object sender, EventArgs e)
        {
            // Leaving restores the initial-state definition, so the menu state follows the
            // button's focus: select while focused, initial otherwise.
            changeMenu(this.stateList.EditMenuDefinitionInitState, this);
        }

        public event Agilent.B1500.GuiModels.Composition.ParamEditEventHandler Item_Clicked;

        /// <summary>
        /// Raises Item_Clicked with this control as sender, only when at least one handler is
        /// attached.
        /// </summary>
        protected void OnItemClicked(ParamEditEventArgs e)
        {
            if (this.Item_Clicked != null)
            {
                this.Item_Clicked(this, e);
            }
        }

        #region IItem

        public void SetItemizer(IItemizer argItemizer)
        {
        }

        #endregion

        #region IMessaging

        /// <summary>
        /// HelpManagerのSetMessenger()メソッド。UI側では何も処理をしない。
        /// </summary>
        /// <param name="argMessenger"></param>
        public void SetMessenger(IMessenger argMessenger)
        {
        }
        #endregion
    }
}
