/*
 * Base for interception attributes that resolve their handler from the Unity container instead of
 * constructing it. The handler is looked up by the subclass's CallHandlerType and the attribute's
 * Name. The attribute's Order is then copied onto it, and SetupProperties applies any further
 * settings. CreateHandler is sealed, so subclasses customise only through SetupProperties.
 */
using System;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.Unity;

namespace Ixlazo.Threading
{
    /// <summary>
    /// オブジェクトのメソッド呼出しを制御するコールハンドラに関する属性。
    /// </summary>
    public abstract class CallHandlerAttributeBase : HandlerAttribute
    {
        /// <summary>
        /// コールハンドラの種類を取得する。
        /// </summary>
        protected abstract Type CallHandlerType
        {
            // The resolved object is cast to ICallHandler, so this type must implement it or
            // CreateHandler throws InvalidCastException.
            get;
        }

        /// <summary>
        /// 名前を取得または設定する。
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Unityコンテナからコールハンドラを解決する。
        /// </summary>
        /// <param name="container">Unityコンテナのインスタンス</param>
        /// <returns>コールハンドラのインスタンス</returns>
        public sealed override ICallHandler CreateHandler(IUnityContainer container)
        {
            // 同名で複数のハンドラが指定された場合は例外が発生する。
            ICallHandler handler = (ICallHandler)UnityContainerUtility.Resolve(container, CallHandlerType, Name);

            // 順番を属性値からコピー
            handler.Order = this.Order;

            // 属性の情報をハンドラのインスタンスへセットする。
            SetupProperties(handler);

            return handler;
        }

        /// <summary>
        /// 属性の情報をハンドラのインスタンスへセットする。
        /// </summary>
        /// <param name="handler">ハンドラ</param>
        protected virtual void SetupProperties(ICallHandler handler)
        {
        }
    }
}
