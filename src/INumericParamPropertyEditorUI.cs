using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [INumericParamPropertyEditorUIManipulator]
	/// <summary>
	/// 数値入力プロパティエディタの保持する値を設定するインターフェースです.
	/// </summary>
	public interface INumericParamPropertyEditorUIManipulator : IParamPropertyEditorUIManipulator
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

	#region [INumericParamPropertyEditorUIEvent]
	/// <summary>
	/// 数値入力プロパティエディタの保持値が変更された際に通知されるイベントに関するインターフェースです.
	/// </summary>
	public interface INumericParamPropertyEditorUIEvent : IParamPropertyEditorUIEvent
	{
		#region イベント
		/// <summary>
		/// 保持値の下限値が変更されたことを通知するイベントです.
		/// </summary>
		event EventHandler MinChanged;

		/// <summary>
		/// 保持値の上限値が変更されたことを通知するイベントです.
		/// </summary>
		event EventHandler MaxChanged;

		/// <summary>
		/// 保持値の有効桁数が変更されたことを通知するイベントです。
		/// </summary>
		event EventHandler DigitsChanged;

		/// <summary>
		/// 保持値の分解能が変更されたことを通知するイベントです。
		/// </summary>
		event EventHandler ResolutionChanged;

		/// <summary>
		/// 保持値の単位が変更されたことを通知するイベントです.
		/// </summary>
		event EventHandler UnitChanged;
		#endregion
	}
	#endregion

	#region [INumericParamPropertyEditorUI]
	/// <summary>
	/// 数値入力プロパティエディター UI の操作/通知等を定義したインタフェースです.
	/// </summary>
	public interface INumericParamPropertyEditorUI : INumericParamPropertyEditorUIManipulator, IParamPropertyEditorUIManipulator, INumericParamPropertyEditorUIEvent, IParamPropertyEditorUIEvent, IItemizing, IMessaging
	{
		#region イベント
		/// <summary>
		/// Editメニューの変更が要求されるときに発生するイベントです。
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		#endregion

		#region フィールド
		/// <summary>
		/// Write-only, so the editor can be handed its proxy but callers can never read it back
		/// through this interface. Other members of this interface are declared without depending
		/// on it, so a caller that only needs Min, Max, Digits, Resolution, Unit or the change
		/// events does not have to touch the proxy at all. The UserControl below hides the Control
		/// of IParamPropertyEditorUIManipulator; code typed as the base interface still gets a
		/// plain Control.
		/// </summary>
		NumericParamPropertyProxy Proxy{set;}

		/// <summary>
		/// 上位層に公開する UIコントロールです。
		/// </summary>
		new UserControl Control{get;}
		#endregion
	}
	#endregion
}
