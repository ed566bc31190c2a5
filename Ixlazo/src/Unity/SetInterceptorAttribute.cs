using System;

namespace Ixlazo.Unity
{
    /// <summary>
    /// オブジェクトの生成時に、登録名を指定してインターセプターを設定する属性。
    /// </summary>
    /// <seealso cref="SetDefaultInterceptorAttribute"/>
    /// <seealso cref="SetInterceptorExtension"/>
    [AttributeUsage(AttributeTargets.Class,
        Inherited = true, AllowMultiple = true)]
    public sealed class SetInterceptorAttribute : Attribute
    {
        /// <summary>
        /// インターセプターの種類を取得する。
        /// </summary>
        public Type InterceptorType
        {
            get;
            private set;
        }

        /// <summary>
        /// インターセプターを設定する対象の種類を取得または設定する。
        /// null の場合は属性を設定した型が対象となる。
        /// </summary>
        public Type TypeToIntercept
        {
            get;
            set;
        }

        /// <summary>
        /// インターセプターを設定する登録名を取得または設定する。
        /// null の場合は名前の無い登録が対象となる。
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// インターセプター情報を指定して<see cref="SetInterceptorAttribute"/>クラスの新しいインスタンスを生成する。
        /// </summary>
        /// <param name="interceptorType">インターセプターの種類</param>
        public SetInterceptorAttribute(Type interceptorType)
        {
            InterceptorType = interceptorType;
        }
    }
}
