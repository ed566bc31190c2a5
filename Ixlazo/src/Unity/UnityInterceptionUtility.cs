using System;

namespace Ixlazo.Unity
{
    /// <summary>
    /// Unity のインターセプトに関するユーティリティクラスです。
    /// </summary>
    public static class UnityInterceptionUtility
    {
        /// <summary>
        /// インターセプトのために生成された型 (プロキシ型) から、元の型を取得します。
        /// </summary>
        /// <param name="type">型。</param>
        /// <returns>プロキシ型の場合は元の型、それ以外の場合は <paramref name="type"/> 自身。</returns>
        /// <remarks>
        /// プロキシ型は実行時に動的アセンブリ内に元の型の派生クラスとして生成されるため、
        /// 動的アセンブリに属さない基本クラスまで遡ります。
        /// </remarks>
        public static Type GetOriginalType(Type type)
        {
            ArgumentChecker.CheckNotNull("type", type);
            Type current = type;
            while (current.Assembly.IsDynamic && current.BaseType != null)
            {
                current = current.BaseType;
            }
            return current;
        }
    }
}
