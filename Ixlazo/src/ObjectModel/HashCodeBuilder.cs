namespace Ixlazo.ObjectModel {
    /// <summary>
    /// HashCodeの算出をサポートするクラスです。
    /// </summary>
    public class HashCodeBuilder {

        /// <summary>
        /// HashCode 。
        /// </summary>
        private int _hashCode;

        /// <summary>
        /// 空の <see cref="HashCodeBuilder"/> のインスタンスを
        /// 初期化します。
        /// </summary>
        public HashCodeBuilder() {
        }

        /// <summary>
        /// 初期の <paramref name="baseHashCode"/> を持った
        /// <see cref="HashCodeBuilder"/> のインスタンスを
        /// 初期化します。
        /// </summary>
        /// <param name="baseHashCode">初期の  HashCode を格納した値。</param>
        public HashCodeBuilder(int baseHashCode) {
            // The seed becomes the starting sum, so each appended value's hash code is added on
            // top of it.
            _hashCode = baseHashCode;
        }

        /// <summary>
        /// HashCodeを算出するための値を付加します
        /// </summary>
        /// <typeparam name="T">比較する値の型</typeparam>
        /// <param name="value">付加する値</param>
        /// <remarks>
        /// T 型のGetHashCodeが呼び出されます。
        /// </remarks>
        public void Append<T>(T value) {
            // Null values are skipped and add nothing. The cast to object lets the null test
            // compile for any T without a class constraint.
            if ((object)value != null) {
                // The hashes are summed, so order does not matter and overflow wraps around in the
                // default unchecked context. For example, appending values hashing to 3 and 5
                // gives 8 either way round.
                _hashCode += value.GetHashCode();
            }
        }

        /// <summary>
        /// HashCode を算出して返します。
        /// </summary>
        /// <returns>算出した HashCode 。</returns>
        public override int GetHashCode() {
            // This returns the accumulated sum, not a hash of this builder object.
            return _hashCode;
        }
    }
}
