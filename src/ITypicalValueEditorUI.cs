/*
 * Declares the typical-value editor: the manipulator adds a string Value to the base editor
 * manipulator, and the full interface joins it with the event interfaces.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ITypicalValueEditorUIManipulator]
	/// <summary>
	/// Typical 値エディター UIの表示を設定するインターフェースです.
	/// </summary>
	public interface ITypicalValueEditorUIManipulator : IParamEditorUIManipulator
	{
		#region プロパティ
		/// <summary>
		/// 「値」のプロパティを取得/設定する
		/// </summary>
		String Value{get;set;}
		#endregion
	}
	#endregion

	#region [ITypicalValueEditorUI]
	/// <summary>
	/// Typical 値エディター UIのインタフェースです。
	/// </summary>
	public interface ITypicalValueEditorUI : ITypicalValueEditorUIManipulator, IParamEditorUIManipulator, ITypicalValueEditorUIEvent, IParamEditorUIEvent
	{
		#region フィールド
		/// <summary>
		/// Write-only; the editor receives its TypicalValueProxy but exposes no getter for it.
		/// </summary>
		TypicalValueProxy Proxy{set;}
		#endregion
	}
	#endregion
}
