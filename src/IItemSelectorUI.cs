using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IItemSelectorUI]
	/// <summary>
	/// ItemSelector の UI 表記に関するインターフェースです。
	/// </summary>
	public interface IItemSelectorUI : IMessaging, IDisposable
	{
		/// <summary>
		/// 項目のコレクションです。
		/// </summary>
		IItemSelectorItemCollection Items{get;}
		
		/// <summary>
		/// 選択項目列の変更を通知するイベントです。
		/// </summary>
		event ItemSelectorEventHandler SelectionChanged;

		/// <summary>
		/// 項目のアクティベートを通知するイベントです。
		/// </summary>
		event ItemSelectorEventHandler ItemActivate;

		/// <summary>
		/// 上位層に公開する UIコントロールです。
		/// </summary>
		Control Control{get;}

        /// <summary>
        /// 選択されている項目のインデックスを返します.
        /// </summary>
        /// <returns>
        /// 選択されている項目のインデックスです.
        /// </returns>
        int[] GetSelectedIndices();

        /// <summary>
        /// 最後にクリックされた項目を取得します.
        /// </summary>
        /// <returns>
        /// 最後にクリックされた項目.
        /// </returns>
        IconifiedListViewItem ClickItem { get; }
    }
	#endregion
}
