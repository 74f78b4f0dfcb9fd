/*
 * Declares the string-input property editor UI in three layers. The manipulator and event
 * interfaces add nothing to their bases. The combined interface joins them with itemizing and
 * messaging, adds the Edit-menu change request event, takes a proxy, and re-exposes Control as a
 * UserControl.
 */
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IStringParamPropertyEditorUIManipulator]
	/// <summary>
	/// 文字列入力プロパティエディタの保持する値を設定するインターフェースです.
	/// </summary>
	public interface IStringParamPropertyEditorUIManipulator : IParamPropertyEditorUIManipulator
	{

	}
	#endregion

	#region [IStringParamPropertyEditorUIEvent]
	/// <summary>
	/// 文字列入力プロパティエディタの保持値が変更された際に通知されるイベントに関するインターフェースです.
	/// </summary>
	public interface IStringParamPropertyEditorUIEvent : IParamPropertyEditorUIEvent
	{
	}
	#endregion

	#region [IStringParamPropertyEditorUI]
	/// <summary>
	/// 文字列入力プロパティエディター UI の操作/通知等を定義したインタフェースです.
	/// </summary>
	public interface IStringParamPropertyEditorUI : IStringParamPropertyEditorUIManipulator, IParamPropertyEditorUIManipulator, IStringParamPropertyEditorUIEvent, IParamPropertyEditorUIEvent, IItemizing, IMessaging
	{
		#region イベント
		/// <summary>
		/// Editメニューの変更が要求されるときに発生するイベントです。
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		#endregion

		#region フィールド
		/// <summary>
		/// Write-only: the proxy is handed to the UI and cannot be read back through this
		/// interface.
		/// </summary>
		StringParamPropertyProxy Proxy{set;}

		/// <summary>
		/// 上位層に公開する UIコントロールです。
		/// </summary>
		new UserControl Control{get;}
		#endregion
	}
	#endregion
}
