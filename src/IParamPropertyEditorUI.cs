using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IParamPropertyEditorUI]
	/// <summary>
	/// UI of a property panel that edits nothing of its own, such as the default (empty) panel.
	/// </summary>
	public interface IParamPropertyEditorUI : IParamPropertyEditorUIManipulator, IParamPropertyEditorUIEvent, IItemizing, IMessaging
	{
	}
	#endregion

	#region [IParamPropertyEditorUIManipulator]
	/// <summary>
	/// メソッド(メソッドパラメータ)のプロパティを操作するインターフェースです。
	/// </summary>
	public interface IParamPropertyEditorUIManipulator 
	{
		#region プロパティ
		/// <summary>
		/// 有効(true)/無効(false)を設定/取得 する
		/// </summary>
		Boolean Enabled{get;set;}

		/// <summary>
		/// 表示(true)/非表示(false)を設定/取得する
		/// </summary>
		Boolean Visible{get;set;}

		/// <summary>
		/// 表示Z-Orderを設定する。
		/// </summary>
		Int32 Z_Order{set;get;}

		/// <summary>
		/// 上位層に公開する UIコントロールです。
		/// </summary>
		Control Control{get;}
		#endregion

	}
	#endregion

	#region [IParamPropertyEditorUIEvent]
	/// <summary>
	/// メソッド(メソッドパラメータ)のプロパティが変更された際に通知されるイベントに関するインターフェースです.
	/// </summary>
	public interface IParamPropertyEditorUIEvent
	{
	}
	#endregion
}
