using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ObjectModels;


namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IVectorParamPropertyEditorUIManipulator]
	/// <summary>
	/// MultiChEditor UIの表示を設定するインターフェースです.
	/// </summary>
	public interface IVectorParamPropertyEditorUIManipulator : IParamPropertyEditorUIManipulator
	{
		#region プロパティ
		/// <summary>
		/// 下限値を設定/取得する
		/// </summary>
		String Min{get;set;}

		/// <summary>
		/// 上限値を設定/取得する
		/// </summary>
		String Max{get;set;}

		/// <summary>
		/// 有効桁数を設定/取得する
		/// </summary>
		String Digits{get;set;}

		/// <summary>
		/// 分解能を設定/取得する
		/// </summary>
		String Resolution{get;set;}

		/// <summary>
		/// 単位を設定/取得する
		/// </summary>
		String Unit{get;set;}
		
		#endregion
	}
	#endregion

	#region [IVectorParamPropertyEditorUIEvent]
	/// <summary>
	/// MultiChEditor UIで同期状態が変更されることを通知するイベントに関するインターフェースです.
	/// </summary>
	public interface IVectorParamPropertyEditorUIEvent : IParamPropertyEditorUIEvent
	{
		#region イベント
		/// <summary>
		/// 有効桁数が変更されたことを通知するイベントです。
		/// </summary>
		event EventHandler DigitsChanged;

		/// <summary>
		/// 分解能が変更されたことを通知するイベントです。
		/// </summary>
		event EventHandler ResolutionChanged;

		/// <summary>
		/// 単位が変更されたことを通知するイベントです。
		/// </summary>
		event EventHandler UnitChanged;
		#endregion
	}
	#endregion

	#region [IVectorParamPropertyEditorUI]
	/// <summary>
	/// VectorEditor UIの操作/通知等を定義したインタフェースです.
	/// </summary>
	public interface IVectorParamPropertyEditorUI : IVectorParamPropertyEditorUIManipulator, IParamPropertyEditorUIManipulator, IVectorParamPropertyEditorUIEvent, IParamPropertyEditorUIEvent, IItemizing, IMessaging
	{
		#region イベント
		/// <summary>
		/// Editメニューの変更が要求されるときに発生するイベントです。
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		#endregion

		#region メソッド
		/// <summary>
		/// Unlike the other editors, the proxy is passed through a method, not a write-only
		/// property, so it cannot be assigned with property syntax. Min and Max have no change
		/// events in IVectorParamPropertyEditorUIEvent, unlike the numeric editor; only Digits,
		/// Resolution and Unit changes are raised. The UserControl below hides the base Control, so
		/// the member a caller reaches depends on the static type it holds.
		/// </summary>
		void SetProxy( VectorParamPropertyProxy proxy );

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
