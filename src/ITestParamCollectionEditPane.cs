/*
 * Declares the edit pane for the test parameter collection on top of both coordinator UI
 * interfaces, adding Copy and Paste enable flags and events for copy, paste, bitmap loading,
 * design start and Edit-menu change requests.
 */
using System;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ObjectModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels.Applications;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ITestParamCollectionEditPane]
	/// <summary>
    /// 動的なUIを持たない固定の UIのインタフェースです。
	/// </summary>
    public interface ITestParamCollectionEditPane : IApplicationTestParamsEditCoordinatorUI, IParamsEditCoordinatorUI
    {
        #region フィールド
        /// <summary>
        /// Both readable and settable, so the owner can switch copy and paste on or off.
        /// </summary>
        bool Copy_Enabled { get; set; }
        bool Paste_Enabled { get; set; }
        #endregion

        #region イベント
		event GuiModels.Applications.FileOp.EventHandler BitmapLoadRequested;
        event EventHandler DesignStartRequested;
        event EventHandler CopyItem;
        event EventHandler PasteItem;
        event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
        #endregion
	}
	#endregion
}
