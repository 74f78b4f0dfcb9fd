using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IResourceParamPropertyEditorUIManipulator]
	/// <summary>
	/// リソース入力プロパティエディタの保持する値を設定するインターフェースです.
	/// </summary>
	public interface IResourceParamPropertyEditorUIManipulator : IParamPropertyEditorUIManipulator
	{

	}
	#endregion

	#region [IResourceParamPropertyEditorUIEvent]
	/// <summary>
	/// リソース入力プロパティエディタの保持値が変更された際に通知されるイベントに関するインターフェースです.
	/// </summary>
	public interface IResourceParamPropertyEditorUIEvent : IParamPropertyEditorUIEvent
	{
		#region イベント
		/// <summary>
		/// 取得チャネル数を取得するリソース種別が変更されたことを通知するイベントです.
		/// </summary>
		event EventHandler ResourceType_Changed;
		#endregion
	}
	#endregion

	#region [IResourceParamPropertyEditorUI]
	/// <summary>
	/// リソース入力プロパティエディター UI の操作/通知等を定義したインタフェースです.
	/// </summary>
	public interface IResourceParamPropertyEditorUI : IResourceParamPropertyEditorUIManipulator, IParamPropertyEditorUIManipulator, IResourceParamPropertyEditorUIEvent, IParamPropertyEditorUIEvent, IItemizing, IMessaging
	{
		#region イベント
		/// <summary>
		/// Editメニューの変更が要求されるときに発生するイベントです。
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		#endregion

		#region プロパティ
		/// <summary>
		/// 上位層に公開する UIコントロールです。
		/// </summary>
		new UserControl Control{get;}
		#endregion
	}
	#endregion
}
