using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IValueAliasEditorCollectionUI]
	/// <summary>
	/// コレクションのインタフェースです.
	/// </summary>
	public interface IValueAliasEditorCollectionUI : IParamEditorCollectionUI
	{
		#region プロパティ
		/// <summary>
		/// 指定した位置にあるパラメータが取得されます。
		/// </summary>
		IValueAliasEditorUI this[int index]{get;}
		#endregion
	}
	#endregion
}
