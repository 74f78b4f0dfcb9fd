/*
 * Declares the value-and-alias editor: its manipulator adds string Value and Alias properties, and
 * the full interface merges it with the event interfaces and a proxy setter.
 */
using System;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IValueAliasEditorUIManipulator]
	/// <summary>
	/// 値、名称エディター UIの表示を設定するインターフェースです.
	/// </summary>
	public interface IValueAliasEditorUIManipulator : IParamEditorUIManipulator
	{
		#region プロパティ
		/// <summary>
		/// 「値」のプロパティを取得/設定する
		/// </summary>
		String Value{get;set;}

		/// <summary>
		/// 「名前」のプロパティを取得/設定する
		/// </summary>
		String Alias{get;set;}
		#endregion
	}
	#endregion

	#region [IValueAliasEditorUI]
	/// <summary>
	/// 値、名称エディター UIのインタフェースです。
	/// </summary>
	public interface IValueAliasEditorUI : IValueAliasEditorUIManipulator, IParamEditorUIManipulator, IValueAliasEditorUIEvent, IParamEditorUIEvent
	{
		#region フィールド
		/// <summary>
		/// Write-only, so the editor is given its ValueAliasProxy but cannot hand it back through
		/// this interface.
		/// </summary>
		ValueAliasProxy Proxy{set;}
		#endregion
	}
	#endregion
}
