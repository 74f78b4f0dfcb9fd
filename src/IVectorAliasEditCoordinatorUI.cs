/*
 * Declares the vector alias coordinator UI, which only redeclares Closing as a cancelable event.
 */
using System.ComponentModel;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IVectorAliasEditCoordinatorUI]
	/// <summary>
	/// 値、名称編集コーディネータ UIのインタフェースです。
	/// </summary>
	public interface IVectorAliasEditCoordinatorUI : IParamsEditCoordinatorUI
	{
		#region イベント
		/// <summary>
		/// Handlers can set Cancel to keep it open.
		/// </summary>
		new event CancelEventHandler Closing;
		#endregion
	}
	#endregion
}
