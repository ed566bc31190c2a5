using System.Collections.Generic;

namespace Ixlazo.ComponentModel
{
    /// <summary>
    /// null を辞書のキーとして扱えるようにするためのキーのラッパーです。
    /// </summary>
    /// <typeparam name="T">キーの型。</typeparam>
    public struct NullableKey<T>
    {
        /// <summary>
        /// キー。
        /// </summary>
        private readonly T _key;

        /// <summary>
        /// キーを指定して、<see cref="NullableKey{T}"/> 構造体の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="key">キー。null を指定できます。</param>
        public NullableKey(T key)
        {
            _key = key;
        }

        /// <summary>
        /// キーを取得します。
        /// </summary>
        public T Key
        {
            get { return _key; }
        }

        /// <summary>
        /// キーが等しいかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト。</param>
        /// <returns>キーが等しい場合は true。</returns>
        public override bool Equals(object obj)
        {
            return obj is NullableKey<T> && EqualityComparer<T>.Default.Equals(_key, ((NullableKey<T>)obj)._key);
        }

        /// <summary>
        /// キーのハッシュコードを取得します。キーが null の場合は 0 です。
        /// </summary>
        /// <returns>ハッシュコード。</returns>
        public override int GetHashCode()
        {
            return _key == null ? 0 : _key.GetHashCode();
        }
    }
}
