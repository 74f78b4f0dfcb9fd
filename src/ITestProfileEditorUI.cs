using System;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels.Applications;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ITestProfileEditCoordinatorUI]
	/// <summary>
	/// Profile 編集コーディネータのインタフェースです。
	/// </summary>
	public interface ITestProfileEditCoordinatorUI : IParamEditCoordinatorUI
	{
		#region Property
		/// <summary>
		/// Read-only access to the profile editor owned by this coordinator.
		/// </summary>
		ITestProfileEditorUI Editor{get;}
		#endregion
	}
	#endregion

	#region [ITestProfileEditorUIManipulator]
	/// <summary>
	/// プロファイル情報の保持値を設定するインターフェースです.
	/// </summary>
	public interface ITestProfileEditorUIManipulator : IParamEditorUIManipulator
	{
		#region イベント
		/// <summary>
		/// テスト名が変更されたことを通知するイベントです.
		/// </summary>
		event EventHandler TestNameChanged;

		/// <summary>
		/// アイコンファイルの読み込みを要求するイベントです.
		/// </summary>
		event GuiModels.Applications.FileOp.EventHandler IconLoadRequested;

		/// <summary>
		/// Editメニューの変更が要求されるときに発生するイベントです。
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		#endregion

		#region プロパティ
		/// <summary>
		/// テスト名を設定/取得します.
		/// </summary>
		String TestName{get;set;}

		/// <summary>
		/// カテゴリを設定/取得します.
		/// </summary>
		String Categories{get;set;}

		/// <summary>
		/// アイコンを設定/取得します.
		/// </summary>
		String Icon{get;set;}

		/// <summary>
		/// 説明を設定/取得します.
		/// </summary>
		String Description{get;set;}
		#endregion
	}
	#endregion

	#region [ITestProfileEditorUI]
	/// <summary>
	/// メソッドパラメータ編集プロパティエディター UI の操作/通知等を定義したインタフェースです.
	/// </summary>
	public interface ITestProfileEditorUI : ITestProfileEditorUIManipulator, IParamEditorUIManipulator, ITestProfileEditorUIEvent, IParamEditorUIEvent, IItemizing, IMessaging
	{
		#region フィールド
		/// <summary>
		/// Write-only proxy that backs the profile fields; TestName, Categories, Icon and
		/// Description are plain strings, so Icon holds text, not an Image. Callers must set it
		/// before relying on the editor showing a profile, and cannot read it back through this
		/// interface.
		/// </summary>
		TestProfileProxy Proxy{set;}
		#endregion
	}
	#endregion
}
