/*
 * Exposes an IList as keyed data whose keys are the integer positions 0 to Count-1, with one
 * holder type, the list's element type, shared by every key. Reads and writes past the end grow
 * the list first: InternalGetValue and InternalSetValue call ExtendCollection, which calls
 * AddEmpty once for each missing index. Derived accessors change how elements are added, read or
 * written by overriding AddEmpty, GetCollectionValue and SetCollectionValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixlazo.ComponentModel;
using Ixlazo.Properties;
using Ixlazo.Reflection;

/////////////////////////
// ##sec:Ixlazo.DataCopy.ListDataAccessor
//
namespace Ixlazo.DataCopy
{ // 名前空間

    /// <summary>
    ///  リストオブジェクトの値を参照するデータアクセサです。
    /// </summary>
    public class ListDataAccessor : DataAccessorBase<IList>
    {
        // リスト要素の型
        private System.Type _holderType;

        // コンストラクタ
        public ListDataAccessor(object target)
            : base(target)
        {
            // The check gives an argument error here, before GetType below would fail on a null
            // target.
            ArgumentChecker.CheckNotNull("target", target);

            // The element type is resolved once from the runtime type and cached, so every key
            // reports the same holder type.
            _holderType = ReflectionUtility.GetListElementType(target.GetType());
        }

        /////////////////////////
        // ##typ:ListDataAccessor.プロパティ
        //

        /// <summary>インスタンスが取得可能な値のデータ型を取得します。</summary>
        /// <value>インスタンスが取得可能な値のデータ型。</value>
        /// <returns>インスタンスが取得可能な値のデータ型。</returns>
        public override DataAccessDataType DataType
        {
            get { return DataAccessDataType.Collection; }
        }

        /// <summary>
        ///  参照可能なデータのキーのシーケンスを取得します。
        /// </summary>
        public override IEnumerable<object> Keys
        {
            get
            {
                // Count is read again on each step, so adding or removing elements during
                // enumeration changes how far the keys run.
                for (int i = 0; i < this.Count; i++)
                {
                    yield return i;
                }
                yield break;
            }
        }

        /// <summary>
        ///  参照可能なデータの個数を取得します。
        /// </summary>
        /// <value>参照可能なデータの個数</value>
        /// <returns>リストの要素数。</returns>
        public override int Count
        {
            get { return this.InternalTarget.Count; }
        }

        /// <summary>
        ///  指定したキー値を保持しているかどうかを判定します。
        /// </summary>
        /// <param name="key">キーとなるオブジェクト。</param>
        /// <returns>キーが存在したらtrue、存在しなければfalse。</returns>
        protected override bool InternalContainsKey(object key)
        {
            var index = (int)key;
            // Only the upper bound is checked here, and a negative index is left to IsValidKey.
            // For a list of 3, keys 0 to 2 exist and key 3 does not.
            return (index < this.Count);
        }

        /// <summary>
        /// 指定したキー値が有効かどうかを判定します。
        /// キー値がintかつ 0 以上。
        /// </summary>
        /// <param name="key">キーとなるオブジェクト。</param>
        /// <returns>有効ならtrue。</returns>
        protected override bool IsValidKey(object key)
        {
            // Rejects keys that are not int, such as a boxed long 1, and any negative int. Keys of
            // 0 and above pass even when they are past the end, because reads and writes grow the
            // list.
            return (key is int) && (!(0 > (int)key));
        }

        /// <summary>
        /// 新たにキーを作成して、値の作成を行えるかどうかを示す値が戻ります。
        /// </summary>
        /// <value>キーの動的作成が行えるかどうか</value>
        /// <returns>キーの動的作成が行えたらtrue。</returns>
        public override bool SupportsDynamicKey
        {
            // A fixed-size list such as an array cannot grow; it is replaced instead.
            get { return !InternalTarget.IsReadOnly && !InternalTarget.IsFixedSize; }
        }

        /// <summary>
        ///  指定したキー値の格納するノードの保持するデータの型を取得します。
        /// </summary>
        /// <param name="key">キーとなるオブジェクト。</param>
        /// <returns><paramref name="key"/>で指定した、ノードの保持するデータ型。</returns>
        protected override Type InternalGetHolderType(object key)
        {
            // The key is ignored because all positions share the element type.
            return _holderType;
        }

        /// <summary>
        ///  書き込みが可能かどうかを判定します。
        /// </summary>
        /// <param name="key">キーとなるオブジェクト。</param>
        /// <returns>書き込みが可能ならtrue、不可能ならfalse。</returns>
        protected override bool InternalCanWrite(object key)
        {
            // リストオブジェクトが読み込み専用でないかぎり書き込みは可能
            return !InternalTarget.IsReadOnly;
        }

        /// <summary>
        ///  指定したオブジェクトからノードに関連付けられたデータを取得します。
        /// </summary>
        /// <param name="key">キーとなるオブジェクト。</param>
        /// <returns><paramref name="key"/>で指定したノードに関連付けられたデータ。</returns>
        protected override object InternalGetValue(object key)
        {
            var index = (int)key;
            if (!InternalContainsKey(key))
            {
                // A read past the end also grows the list. Reading index 5 of a 2-element list
                // adds indices 2 to 5 through AddEmpty, which leaves 6 elements, and then returns
                // element 5.
                ExtendCollection(index);
            }
            return GetCollectionValue(index);
        }

        /// <summary>
        ///  指定したオブジェクトからノードに関連付けられたデータを設定します。
        /// </summary>
        /// <param name="key">キーとなるオブジェクト。</param>
        /// <param name="value">値</param>
        protected override void InternalSetValue(object key, object value)
        {
            var index = (int)key;
            if (!InternalContainsKey(key))
            {
                // Setting index 4 on an empty list first adds 5 padding elements at indices 0 to 4
                // and then overwrites element 4.
                ExtendCollection(index);
            }
            SetCollectionValue(index, value);
        }

        /// <summary>
        ///  指定したオブジェクトに関連付けられたデータを削除します。
        /// </summary>
        /// <param name="key">キーとなるオブジェクト。</param>
        /// <returns>削除に成功したらtrue。</returns>
        protected override bool InternalRemoveValue(object key)
        {
            // Later elements shift down one position, so their keys change after a removal. An
            // index that is out of range throws from the list.
            InternalTarget.RemoveAt((int)key);
            return true;
        }

        /// <summary>
        ///  リストからすべての要素を削除します。
        /// </summary>
        protected override void InternalRemoveAllValues()
        {
            InternalTarget.Clear();
        }

        /// <summary>
        ///  コレクションから特定の位置にある要素を取得する。
        /// </summary>
        /// <param name="index">要素のインデックス。</param>
        /// <returns>そこに設定されていた値。</returns>
        protected virtual object GetCollectionValue(int index)
        {
            return InternalTarget[index];
        }

        /// <summary>
        ///  コレクションの特定の位置にある要素を上書きする。
        /// </summary>
        /// <param name="index">要素のインデックス。</param>
        /// <param name="value">新しく設定する値。</param>
        protected virtual void SetCollectionValue(int index, object value)
        {
            InternalTarget[index] = value;
        }

        /// <summary>
        /// コレクションの長さを伸ばします。
        /// </summary>
        /// <param name="toIndex">要素を確保する最後のインデックス。</param>
        protected virtual void ExtendCollection(int toIndex)
        {
            // The loop starts at the current Count and includes toIndex, so nothing is added when
            // toIndex is below Count. With the base AddEmpty, Count grows by one on each pass.
            for (int i = Count; i <= toIndex; i++)
            {
                AddEmpty(i);
            }
        }

        /// <summary>
        /// コレクションに既定値の要素を追加します。
        /// </summary>
        /// <param name="key">追加する要素のキー。</param>
        protected virtual void AddEmpty(object key)
        {
            var holderType = InternalGetHolderType(key);
            // Each padded position receives the default for the shared element type, which is
            // computed again on every call.
            var defaultValue = ReflectionUtility.GetDefaultValue(holderType);
            InternalTarget.Add(defaultValue);
        }
    }
}
