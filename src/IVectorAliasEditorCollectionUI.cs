using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IVectorAliasEditorCollectionUI]
	/// <summary>
	/// コレクションのインタフェースです.
	/// </summary>
	public interface IVectorAliasEditorCollectionUI : IParamEditorCollectionUI
	{
		#region プロパティ
		/// <summary>
		/// 指定した位置にあるパラメータが取得されます。
		/// </summary>
		VectorAliasEditor this[int index]{get;}
		#endregion
	}
	#endregion
}
