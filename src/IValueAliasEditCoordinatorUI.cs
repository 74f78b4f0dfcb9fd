/*
 * Declares the coordinator UI for value-and-alias editing, exposing the editor collection and the
 * hosting Control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IValueAliasEditCoordinatorUI]
	/// <summary>
	/// 値、名称編集コーディネータ UIのインタフェースです。
	/// </summary>
	public interface IValueAliasEditCoordinatorUI : IParamsEditCoordinatorUI
	{
		#region イベント
		/// <summary>
		/// CancelEventHandler lets a handler set Cancel to stop the close; new hides any same-named
		/// Closing member of the base interface.
		/// </summary>
		new event CancelEventHandler Closing;
		#endregion

		#region Property
		/// <summary>
		/// 値、名称のコレクションです。
		/// </summary>
		IValueAliasEditorCollectionUI Values{get;}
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
