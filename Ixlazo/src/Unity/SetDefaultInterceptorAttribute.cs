/*
 * Class-level attribute, inherited by subclasses and allowed once per class, that records an
 * interceptor type fixed at construction and an optional target type. It only stores the two
 * values, without checking them, and leaves their use to the code that reads the attribute.
 */
using System;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Ixlazo.Unity
{
    /// <summary>
    /// オブジェクトの生成時に他のオブジェクトから既定で参照されるインターセプター
    /// を設定する属性。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, 
        Inherited=true, AllowMultiple=false)]
    public sealed class SetDefaultInterceptorAttribute : Attribute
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
        /// </summary>
        public Type TypeToIntercept
        {
            get;
            set;
        }


        /// <summary>
        /// インターセプター情報を指定して<see cref="SetDefaultInterceptorAttribute"/>クラスの新しいインスタンスを生成する。
        /// </summary>
        /// <param name="interceptorType">インターセプター情報</param>
        public SetDefaultInterceptorAttribute(Type interceptorType)
        {
            InterceptorType = interceptorType;
        }
    }
}
