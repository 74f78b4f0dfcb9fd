using System;
using System.Collections;
using System.Drawing;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// IItemSelectorItemCollection のインタフェース定義です.
	/// </summary>
    public interface IItemSelectorItemCollection : IEnumerable
	{
		/// <summary>
		/// 列の変更通知を通知するイベントです.
		/// </summary>
		event EventHandler ListChanged;

		/// <summary>
		/// 指定した位置にある項目が返されます.
		/// </summary>
		IItemSelectorItem this[int index]{get;}

		/// <summary>
		/// 項目の数が返されます.
		/// </summary>
		int Count{get;}

		/// <summary>
		/// 項目を追加します.
		/// </summary>
        /// <param name="argDescriptor">表示に使用されているオブジェクトです.</param>
		/// <param name="argSelected">選択したかどうか.</param>
		/// <returns>項目のインデックスです.</returns>
        int Add(IDescriptor argDescriptor, bool argSelected);

		/// <summary>
		/// 指定したアイコンを表示するように項目を追加します.
		/// </summary>
        /// <param name="argDescriptor">表示に使用されているオブジェクトです.</param>
		/// <param name="argIcon">表示に使用するアイコンです.</param>
		/// <param name="argSelected">選択したかどうか.</param>
		/// <returns>項目のインデックスです.</returns>
        int Add(IDescriptor argDescriptor, System.Drawing.Image argIcon, bool argSelected);

		/// <summary>
		/// 項目を挿入します.
		/// </summary>
		/// <param name="argIndex">挿入するインデックスです.</param>
        /// <param name="argDescriptor">表示に使用されているオブジェクトです.</param>
		/// <param name="argSelected">選択したかどうか.</param>
        void Insert(int argIndex,  IDescriptor argDescriptor, bool argSelected);

		/// <summary>
		/// 指定されたアイコンを表示するよう項目を挿入します.
		/// </summary>
		/// <param name="argIndex">挿入するインデックスです.</param>
        /// <param name="argDescriptor">表示に使用されているオブジェクトです.</param>
		/// <param name="argIcon">表示に使用するアイコンです.</param>
		/// <param name="argSelected">選択したかどうか.</param>
        void Insert(int argIndex,  IDescriptor argDescriptor,  System.Drawing.Image argIcon, bool argSelected);

        /// <summary>
        /// 指定した項目のインデックスを探索します.
        /// </summary>
        /// <param name="value">探索対象となる項目.</param>
        /// <returns>
        /// 項目のインデックスです.
        /// 該当する項目が無い場合は-1を返します.
        /// </returns>
        int IndexOf(IItemSelectorItem value);

        /// <summary>
        /// 項目のビューモデルオブジェクトのインデックスを探索します.
        /// </summary>
        /// <param name="argDescriptor">項目.</param>
        /// <returns>
        /// 項目のビューモデルオブジェクトのインデックスです.
        /// 該当する項目が無い場合は-1を返します.
        /// </returns>
        int IndexOf(IDescriptor argDescriptor);

		/// <summary>
		/// 指定された項目を削除します.
		/// </summary>
		/// <param name="value">削除する項目.</param>
		void Remove(IItemSelectorItem value);

        /// <summary>
        /// 指定された項目を削除します.
        /// </summary>
        /// <param name="argDescriptor">削除対象の項目.</param>
        void Remove(IDescriptor argDescriptor);

		/// <summary>
		/// 指定した項目が含まれているかどうかが調べます.
		/// </summary>
		/// <param name="value">探索対象となる項目</param>
		/// <returns>
		/// 探索対象となる項目が検出されたかどうか.
		/// </returns>
		bool Contains(IItemSelectorItem value);


        /// <summary>
        /// 指定した項目が含まれているかどうかが調べます.
        /// </summary>
        /// <param name="argDescriptor">探索対象となる項目.</param>
        /// <returns>
        /// 指定した項目が含まれているかどうか.
        /// </returns>
        bool Contains(IDescriptor argDescriptor);

		/// <summary>
		/// 全ての項目を削除します.
		/// </summary>
		void Clear();
	}
}
