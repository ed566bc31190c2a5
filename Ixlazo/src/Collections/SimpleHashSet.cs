/*
 * Implements a set on top of a Dictionary whose keys are NullableKey wrappers and whose values are
 * always null, so the dictionary's hashing and equality decide membership. Every operation wraps
 * the item in a new NullableKey before the lookup, and enumeration and copying unwrap each key's
 * Key back to T. Enumeration follows the dictionary's key order, which the dictionary does not
 * promise to match insertion order. The synchronization members expose the dictionary's own, so
 * callers must do their own locking.
 */
using System;
using Ixlazo.ComponentModel;
using System.Collections.Generic;

/////////////////////////
// ##sec:Ixlazo.Collections.SimpleHashSet
//
namespace Ixlazo.Collections
{ // 名前空間

    // クラス定義

    /// <summary>
    ///  集合を表します。
    /// </summary>
    /// <remarks>
    ///  <strong>注意：</strong><br />
    ///  不変動型の集合に可変更型を要素として追加すると、要素更新によりハッシュが変更されます。が、ハッシュの再計算は行わないため「存在しているはずのデータが見つからない」「既に破棄されたデータに対する参照が復元される」不具合が発生します。
    /// </remarks>
    /// <typeparam name="T">要素型。</typeparam>
    public class SimpleHashSet<T> : ICollection<T>, System.Collections.ICollection
    {
        #region Fields
        /// <summary>nullのキーを扱えるようにする。</summary>
        private Dictionary<NullableKey<T>, object> _internalSet = new Dictionary<NullableKey<T>, object>();
        #endregion

        #region ICollect<T>

        /// <summary>
        /// 指定した値をハッシュセットに格納する。
        /// </summary>
        /// <param name="item">格納する値。</param>
        public void Add(T item)
        {
            // Assigning through the indexer rather than calling Dictionary.Add makes adding an
            // item that is already present a silent no-op instead of an exception, and Count does
            // not change.
            _internalSet[new NullableKey<T>(item)] = null;
        }

        /// <summary>
        /// ハッシュセットのすべての要素を削除する。
        /// </summary>
        public void Clear()
        {
            _internalSet.Clear();
        }

        /// <summary>
        /// ハッシュセットは指定した値を含むかどうかを判定。
        /// </summary>
        /// <param name="item">検索する値。</param>
        /// <returns>見つかったらtrue。</returns>
        public bool Contains(T item)
        {
            // Membership is decided by comparing a new wrapper with the stored ones, so the result
            // depends on how NullableKey hashes and compares its Key.
            return _internalSet.ContainsKey(new NullableKey<T>(item));
        }

        /// <summary>
        /// 配列にSetの要素を格納する
        /// </summary>
        /// <param name="array">格納先の配列</param>
        /// <param name="arrayIndex">格納先の開始位置</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // No bounds check is made, so the array must have room for Count items from arrayIndex
            // onward. Otherwise the write throws once it passes the end, and the items already
            // written stay in the array.
            foreach (var item in _internalSet.Keys)
            {
                array[arrayIndex++] = item.Key;
            }
        }

        /// <summary>
        /// 格納している値の数を取得する。
        /// </summary>
        /// <value>格納している値の数。</value>
        public int Count
        {
            get { return _internalSet.Count; }
        }

        /// <summary>
        /// Collectionが読み取り専用であるかどうかを表す値を取得します。
        /// </summary>
        /// <value>読み取り専用かどうか。</value>
        public bool IsReadOnly
        {
            // Dictionary reports false here, so the set can always be written to.
            get { return ((ICollection<KeyValuePair<NullableKey<T>, object>>)_internalSet).IsReadOnly; }
        }

        /// <summary>
        /// ハッシュセットから指定値を削除する。
        /// </summary>
        /// <param name="item">削除する値。</param>
        /// <returns>削除できたらtrue、値が登録されてなかったらfalse。</returns>
        public bool Remove(T item)
        {
            // Returns false rather than throwing when the item is absent, as Dictionary.Remove
            // does.
            return _internalSet.Remove(new NullableKey<T>(item));
        }

        #endregion ICollect<T>

        #region ICollect<T>.IEnumerable<T>

        /// <summary>
        /// Collectionの要素をすべて列挙する列挙子を生成する。
        /// </summary>
        /// <returns>Collectionの要素をすべて列挙する列挙子。</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Being an iterator, this runs lazily, and changing the set during enumeration makes
            // the dictionary's key enumerator throw on the next step.
            foreach (var item in _internalSet.Keys)
            {

                yield return item.Key;
            }
        }

        #endregion ICollect<T>.IEnumerable<T>

        #region ICollection

        /// <summary>
        ///  指定配列のインデックスの位置から値をコピーします。
        /// </summary>
        /// <param name="array">コピー先配列。</param>
        /// <param name="index">コピー先配列のインデックス。</param>
        public void CopyTo(Array array, int index)
        {
            // Only arrays that can be cast to object[] are accepted; an int[] fails the cast
            // before any element is copied.
            var copiedArray = (object[])array;
            foreach (var item in _internalSet.Keys)
            {
                copiedArray[index++] = item.Key;
            }
        }

        /// <summary>
        /// 同期をとっているかどうか取得します。
        /// </summary>
        /// <value>同期をとっているならtrue。</value>
        /// <returns>同期をとっているならtrue、そうでなければfalseが戻ります。</returns>
        public bool IsSynchronized
        {
            // Dictionary returns false here, so callers that share the set across threads must
            // lock SyncRoot themselves.
            get { return ((System.Collections.ICollection)_internalSet).IsSynchronized; }
        }

        /// <summary>
        /// スレッドセーフにするためのロックオブジェクトを取得します。
        /// </summary>
        /// <value>スレッドセーフにするためのロックオブジェクト</value>
        public object SyncRoot
        {
            get { return ((System.Collections.ICollection)_internalSet).SyncRoot; }
        }

        #endregion ICollection

        #region IEnumerable

        /// <summary>
        ///  列挙子を取得します。
        /// </summary>
        /// <returns>列挙子。</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Same lazy walk as the generic enumerator, with each item returned as object.
            foreach (var item in _internalSet.Keys)
            {
                yield return item.Key;
            }
        }
        #endregion IEnumerable
    }
}
