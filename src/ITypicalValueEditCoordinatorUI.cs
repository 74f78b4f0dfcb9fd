using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ITypicalValueEditCoordinatorUI]
	/// <summary>
	/// Typical 値編集コーディネータ UIのインタフェースです。
	/// </summary>
	public interface ITypicalValueEditCoordinatorUI : IParamsEditCoordinatorUI
	{
		#region イベント
		/// <summary>
		/// Hides the Closing of IParamsEditCoordinatorUI with a cancelable event, so a handler can
		/// set Cancel to keep the coordinator open. Handlers added through the base interface type
		/// attach to the hidden event instead.
		/// </summary>
		new event CancelEventHandler Closing;
		#endregion

		#region Property
		/// <summary>
		/// Typical 値のコレクションです。
		/// </summary>
		ITypicalValueEditorCollectionUI Values{get;}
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
