using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ITypicalStringValueEditCoordinatorUI]
	/// <summary>
	/// Typical 値編集コーディネータ UIのインタフェースです。
	/// </summary>
	public interface ITypicalStringValueEditCoordinatorUI : IParamsEditCoordinatorUI
	{
		#region Property
		/// <summary>
		/// Typical 値のコレクションです。
		/// </summary>
		ITypicalStringValueEditorCollectionUI Values{get;}
		#endregion

		#region メソッド
		/// <summary>
		/// 上位層に公開する UIコントロールです。
		/// </summary>
		Control Control{get;}
		#endregion
	}
	#endregion
}
