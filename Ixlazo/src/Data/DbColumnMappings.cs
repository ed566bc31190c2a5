using System;
using System.Collections.Generic;
using System.Data;

namespace Ixlazo.Data
{
    /// <summary>
    /// <see cref="IDataRecord"/> のマッピングクラスです。
    /// </summary>
    public class DbColumnMappings
    {
        /// <summary>
        /// マッピングをもつ使用元のデータリーダの参照を取得します。
        /// </summary>
        public IDataReader Reader { get; private set; }

        /// <summary>
        /// キーに列名、値に変換後のインデックスの検索順番をもつリスト。
        /// </summary>
        private Dictionary<string, int> mappings = new Dictionary<string, int>();

        /// <summary>
        /// <see cref="DbColumnMappings"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="reader">マッピングをもつ使用元のデータリーダの参照。</param>
        public DbColumnMappings(IDataReader reader)
        {
            this.Reader = reader;
        }

        /// <summary>
        /// 指定したフィールド名に対応する配列のインデックスを返します。
        /// </summary>
        /// <remarks>
        /// 初めて呼び出された場合は、<paramref name="columnName"/> からインデックスへ変換し、リストに格納します。<br/>
        /// 二回目からは、リストに格納されたインデックスを返します。
        /// </remarks>
        /// <param name="columnName">フィールド名。</param>
        /// <returns>指定したフィールド名に対応するインデックス。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="columnName"/> に NULL が指定されました。</exception>
        public int GetIndex(string columnName)
        {
            // A null name is rejected here, before it reaches the dictionary, because Dictionary
            // would throw on a null key anyway.
            ArgumentChecker.CheckNotNull("columnName", columnName);

            int index;
            if (!this.mappings.TryGetValue(columnName, out index))
            {
                // GetOrdinal is called only on the first lookup of each name. A missing column
                // throws from the reader and nothing is cached for it.
                index = this.Reader.GetOrdinal(columnName);
                // Keys use the default comparer, so names differing only in case are cached as
                // separate entries even if the reader matches them the same way.
                this.mappings.Add(columnName, index);
            }
            return index;
        }
    }
}
