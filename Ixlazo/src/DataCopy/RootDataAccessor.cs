using System;
using System.Collections.Generic;

namespace Ixlazo.DataCopy {
    /// <summary>
    /// ルートデータにアクセスするためのクラスです。
    /// </summary>
    /// <seealso cref="FixedDataSetDataAccessor"/>
    public class RootDataAccessor : DataAccessorBase<object> {

        /// <summary>
        /// This is the declared type reported for the single root key, independent of the runtime
        /// type of _value.
        /// </summary>
        private Type _holderType;
        private object _value;

        /// <summary>
        /// ルートデータを指定するための
        /// <see cref="RootDataAccessor"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="holderType">保持している値の型。</param>
        /// <param name="value">ルートデータの値。</param>
        public RootDataAccessor(Type holderType, object value)
            : base(null) {
            // Only the type is required; the root value itself may be null.
            ArgumentChecker.CheckNotNull("holderType", holderType);
            _holderType = holderType;
            _value = value;
        }

        /// <summary>
        /// このアクセッサがアクセスするデータの型を取得します。
        /// </summary>
        /// <remarks>
        /// 常に <see cref="DataAccessDataType.None"/>。
        /// </remarks>
        public override DataAccessDataType DataType {
            get { return DataAccessDataType.None; }
        }

        /// <summary>
        /// 管理するキーの一覧を取得します。
        /// </summary>
        /// <remarks>
        /// 空文字を一つ含む <see cref="IEnumerable{T}"/>。
        /// </remarks>
        public override IEnumerable<object> Keys {
            // The root exposes exactly one key, the empty string, which is the only key IsValidKey
            // accepts.
            get { yield return ""; }
        }

        /// <summary>
        /// キーの種類を取得します。
        /// </summary>
        /// <remarks>
        /// 常に <see cref="DataAccessKeyType.Name"/>。
        /// </remarks>
        public override DataAccessKeyType KeyType {
            get { return DataAccessKeyType.Name; }
        }

        /// <summary>
        /// キー数を取得します。
        /// </summary>
        /// <remarks>常に 1。</remarks>
        public override int Count {
            get { return 1; }
        }

        /// <summary>
        /// 動的なキーをサポートしているかを示す値を取得します。
        /// </summary>
        /// <remarks>
        /// 常に <c>false</c>。
        /// </remarks>
        public override bool SupportsDynamicKey {
            get { return false; }
        }

        /// <summary>
        /// キーを指定して、そのキーの値の型を取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>キーの値の型。</returns>
        protected override Type InternalGetHolderType(object key) {
            // The same type is returned for any key, because there is only the one root slot.
            return _holderType;
        }

        /// <summary>
        /// 指定したキーの値を書き換えることができるかどうかを取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>値を書き換えることができる場合は <c>true</c>, それ以外の場合は <c>false</c>。</returns>
        protected override bool InternalCanWrite(object key) {
            // The root slot is always writable. Writes replace _value.
            return true;
        }

        /// <summary>
        /// キーを指定して、その値を取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>キーで指定した値。</returns>
        protected override object InternalGetValue(object key) {
            return _value;
        }

        /// <summary>
        /// キーと値を指定して、その値を設定します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <param name="value">キーに設定する値。</param>
        protected override void InternalSetValue(object key, object value) {
            _value = value;
        }

        /// <summary>
        /// キーを指定して、その値を削除します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>値を削除した場合は <c>true</c>, それ以外の場合は <c>false</c>。</returns>
        protected override bool InternalRemoveValue(object key) {
            // The single root key cannot be removed, so any removal attempt throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// キーが有効かどうかをチェックします。
        /// </summary>
        /// <remarks>
        /// このメソッドで指定する値は、キーを取得するために
        /// <see cref="DataAccessorBase{TKey}.GetKey"/> に指定した値である必要があります。
        /// <see cref="DataAccessorBase{TKey}.IsValidKey"/>, <see cref="DataAccessorBase{TKey}.GetKey"/>
        /// の実装には不整合がないように変更を行ってください。
        /// </remarks>
        /// <param name="key">キー。</param>
        /// <returns>キーが有効な場合は <c>true</c>, それ以外の場合は <c>false</c>。</returns>
        protected override bool IsValidKey(object key) {
            string name = key as string;
            // Only the empty string is valid. Null or any non-string key fails the comparison.
            // This must stay consistent with Keys.
            return string.Equals("", name);
        }
    }
}
