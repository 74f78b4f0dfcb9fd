/*
 * Combines the typical-value manipulator and event interfaces for string values and adds a
 * write-only proxy setter.
 */
using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ITypicalStringValueEditorUI]
	/// <summary>
	/// Typical 値エディター UIのインタフェースです。
	/// </summary>
	public interface ITypicalStringValueEditorUI : ITypicalValueEditorUIManipulator, IParamEditorUIManipulator, ITypicalValueEditorUIEvent, IParamEditorUIEvent
	{
		#region フィールド
		TypicalStringValueProxy Proxy{set;}
		#endregion
	}
	#endregion
}
