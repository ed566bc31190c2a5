using System;

namespace Ixlazo.DataCopy {
    /// <summary>
    /// プライマリキー値を保持する汎用クラスです。
    /// </summary>
    /// <seealso cref="DataEntryUtility"/>
    public class PrimaryKeyValue {

        /// <summary>
        /// プライマリキーを取得します。
        /// </summary>
        /// <exception cref="System.ArgumentNullException"><see cref="PrimaryKeyValue(object, object)"/> の引数 <c>key</c> に
        /// null を指定した場合にスローされます。</exception>
        public object Key {
            get;
            private set;
        }

        /// <summary>
        /// プライマリキーの値を取得または設定します。
        /// </summary>
        public object Value {
            get;
            private set;
        }

        /// <summary>
        /// プライマリキーとプライマリキーの値を指定するための
        /// <see cref="PrimaryKeyValue"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="key">プルライマリキー。</param>
        /// <param name="value">プルライマリキーの値。</param>
        /// <exception cref="System.ArgumentNullException">引数<paramref name="key"/>, <paramref name="value"/> に
        /// == null を指定した場合にスローされます。</exception>
        public PrimaryKeyValue(object key, object value) {
            // Both key and value are required, so Equals, GetHashCode and ToString never see null
            // members.
            ArgumentChecker.CheckNotNull("key", key);
            ArgumentChecker.CheckNotNull("value", value);

            this.Key = key;
            this.Value = value;
        }

        /// <summary>
        /// プライマリキーとプライマリキーの値が等しいかどうかを判定します。
        /// </summary>
        /// <returns>
        /// 指定されたオブジェクトが等しい場合は true、それ以外の場合は false。</returns>
        public override bool Equals(object obj) {
            Ixlazo.ObjectModel.EqualsBuilder builder = new Ixlazo.ObjectModel.EqualsBuilder(this, obj);
            // Stops early when the builder's initial check on the two objects already fails.
            if (!builder.IsEqual) {
                return false;
            }

            // This line is reached only after the builder reports equality so far, and that is
            // then used for the member comparisons.
            var that = obj as PrimaryKeyValue;

            builder.Append(this.Key, that.Key);
            builder.Append(this.Value, that.Value);

            return builder.IsEqual;
        }

        /// <summary>
        /// プライマリキーの値とプライマリキーの HashCode を基に HashCode を算出します。
        /// </summary>
        /// <returns>算出した HashCode 。</returns>
        public override int GetHashCode() {
            // Key and Value are combined by summing, matching the members compared in Equals so
            // that equal instances hash equally.
            Ixlazo.ObjectModel.HashCodeBuilder builder = new Ixlazo.ObjectModel.HashCodeBuilder();
            builder.Append(this.Key);
            builder.Append(this.Value);
            return builder.GetHashCode();
        }

        /// <summary>
        /// プライマリキーの値を表す文字列を取得します。
        /// </summary>
        /// <returns>プルライマリキーの値を表す文字列。</returns>
        public override string ToString() {
            // This produces text such as "Id=5".
            return Key + "=" + Value;
        }
    }
}
