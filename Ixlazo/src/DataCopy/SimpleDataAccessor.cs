using System;
using System.Collections.Generic;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 単一データ（文字列、数値、null など）にアクセスするためのクラスです。
    /// </summary>
    /// <remarks>
    /// 単一データは子要素を持たないため、キーを持ちません。値全体はこのアクセッサではなく、
    /// 親のアクセッサによって読み書きされます。
    /// </remarks>
    public class SimpleDataAccessor : DataAccessorBase<object>
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="target">対象となる値。null を指定できます。</param>
        public SimpleDataAccessor(object target)
            : base(target)
        {
        }

        /// <summary>
        /// データ型を取得します。
        /// </summary>
        /// <remarks>常に <see cref="DataAccessDataType.Simple"/>。</remarks>
        public override DataAccessDataType DataType
        {
            get { return DataAccessDataType.Simple; }
        }

        /// <summary>
        /// キーの一覧を取得します。
        /// </summary>
        /// <remarks>常に空。</remarks>
        public override IEnumerable<object> Keys
        {
            get { yield break; }
        }

        /// <summary>
        /// 動的なキーをサポートしているかを示す値を取得します。
        /// </summary>
        /// <remarks>常に <c>false</c>。</remarks>
        public override bool SupportsDynamicKey
        {
            get { return false; }
        }

        /// <summary>
        /// キーが有効かどうかを取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>常に <c>false</c>。</returns>
        protected override bool IsValidKey(object key)
        {
            // No key is valid, so the base class rejects every access before the members below.
            return false;
        }

        /// <summary>
        /// キーの値の型を取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>常に例外をスローします。</returns>
        protected override Type InternalGetHolderType(object key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// キーの値を書き換えられるかどうかを取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>常に <c>false</c>。</returns>
        protected override bool InternalCanWrite(object key)
        {
            return false;
        }

        /// <summary>
        /// キーの値を取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>常に例外をスローします。</returns>
        protected override object InternalGetValue(object key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// キーの値を設定します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <param name="value">値。</param>
        protected override void InternalSetValue(object key, object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// キーの値を削除します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>常に例外をスローします。</returns>
        protected override bool InternalRemoveValue(object key)
        {
            throw new NotSupportedException();
        }
    }
}
