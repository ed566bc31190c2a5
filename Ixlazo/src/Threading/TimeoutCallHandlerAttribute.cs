/*
 * Declares TimeoutCallHandler as its handler type and, in SetupProperties, copies onto that
 * handler only the millisecond timeouts that were set to a value other than IgnoreTimeout.
 */
using System;
using Microsoft.Practices.Unity.ObjectBuilder;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.ComponentModel;

namespace Ixlazo.Threading
{
    /// <summary>
    /// <see cref="TimeoutCallHandler"/>を生成するための属性クラスです。<see cref="PerCallControllableCallHandlerAttributeBase"/>の実装です。
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TimeoutCallHandlerAttribute : PerCallControllableCallHandlerAttributeBase
    {
        /// <summary>
        /// タイムアウト値を無視することを表す値です。
        /// </summary>
        public const int IgnoreTimeout = -1;

        /// <summary>
        /// メソッド呼び出しの合計タイムアウト値をミリ秒単位で取得・設定します。
        /// </summary>
        public int TotalTimeout { get; set; }

        /// <summary>
        /// 各メソッド呼び出しのタイムアウト値をミリ秒単位で取得・設定します。
        /// </summary>
        public int EachInvocationTimeout { get; set; }

        /// <summary>
        /// 初期化します。
        /// </summary>
        public TimeoutCallHandlerAttribute()
        {
            // Both timeouts start at the IgnoreTimeout sentinel (-1), which means the value was
            // not given on the attribute.
            TotalTimeout = IgnoreTimeout;
            EachInvocationTimeout = IgnoreTimeout;

        }

        /// <summary>
        /// 呼出ハンドラのタイプを取得します。
        /// </summary>
        /// <value>呼出ハンドラのタイプ。</value>
        protected override Type CallHandlerType
        {
            get { return typeof(TimeoutCallHandler); }
        }

        /// <summary>
        /// 作成した<see cref="ICallHandler"/>にプロパティ値を設定します。
        /// </summary>
        /// <param name="handler">作成した<see cref="ICallHandler"/>インスタンス。</param>
        protected override void SetupProperties(ICallHandler handler)
        {
            // The base setup runs first, and the timeout values are applied after it.
            base.SetupProperties(handler);
            var timeoutCallHandler = handler as TimeoutCallHandler;
            // Only values other than -1 are copied, so otherwise the handler keeps its own values.
            // For example, TotalTimeout = 5000 with EachInvocationTimeout left unset sets only the
            // handler's TotalTimeout, to 5000. A value of -1 can therefore never be passed
            // through.
            if (TotalTimeout != IgnoreTimeout)
            {
                timeoutCallHandler.TotalTimeout = TotalTimeout;
            }
            if (EachInvocationTimeout != IgnoreTimeout)
            {
                timeoutCallHandler.EachInvocationTimeout = EachInvocationTimeout;
            }
        }
    }
}
