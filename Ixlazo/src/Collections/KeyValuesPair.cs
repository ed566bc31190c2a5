using System.Collections.Generic;

namespace Ixlazo.Collections
{
    /// <summary>
    /// キーと、そのキーに対応する複数の値の組を表します。
    /// </summary>
    /// <typeparam name="TKey">キーの型。</typeparam>
    /// <typeparam name="TValue">値の型。</typeparam>
    public class KeyValuesPair<TKey, TValue>
    {
        /// <summary>
        /// キーと値のリストを指定して、<see cref="KeyValuesPair{TKey, TValue}"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <param name="values">キーに対応する値のリスト。</param>
        public KeyValuesPair(TKey key, IList<TValue> values)
        {
            Key = key;
            Values = values;
        }

        /// <summary>
        /// キーを取得します。
        /// </summary>
        public TKey Key { get; private set; }

        /// <summary>
        /// キーに対応する値のリストを取得します。
        /// </summary>
        public IList<TValue> Values { get; private set; }
    }
}
