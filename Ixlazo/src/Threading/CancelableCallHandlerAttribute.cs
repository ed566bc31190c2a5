/*
 * Attribute that has CancelableCallHandler resolved for a class, method or property. On top of the
 * base settings, it copies two millisecond timeouts onto the handler. Both start at IgnoreTimeout,
 * and SetupProperties copies only a value that differs from it, so a property left unset keeps
 * whatever the resolved handler already holds.
 */
using System;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.Unity;

namespace Ixlazo.Threading
{
    /// <summary>
    /// 取り消し可能なコールハンドラについての属性。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | 
        AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class CancelableCallHandlerAttribute : PerCallControllableCallHandlerAttributeBase
    {
        /// <summary>
        /// コールハンドラの種類を取得する。
        /// </summary>
        protected override Type CallHandlerType
        {
            get { return typeof(CancelableCallHandler); }
        }

        /// <summary>
        /// タイムアウト時間を指定しないことを表す値（-1）。
        /// </summary>
        public const int IgnoreTimeout = -1;

        /// <summary>
        /// 呼出しルート全体での最大実行時間（ミリ秒単位）を取得または設定する。
        /// -1（c#:-1、VB.NET:-1）を設定することで、この呼出しルートで
        /// 最大実行時間（ミリ秒単位）での制御を行わなくなる。
        /// </summary>
        public int TotalTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// 実際のメソッド呼出しごとのタイムアウト時間を取得または設定する
        /// （ミリ秒単位）
        /// -1（c#:-1、VB.NET:-1）を設定することで、個別呼出し時間での
        /// 制御を行わなくなる。
        /// </summary>
        public int EachInvocationTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// 新しいインスタンスを生成する。
        /// 呼出しルート全体での最大実行時間と、
        /// 実際のメソッド呼出しごとの最大実行時間を
        /// <see cref="IgnoreTimeout"/>で初期化する。
        /// </summary>
        public CancelableCallHandlerAttribute()
        {
            TotalTimeout = IgnoreTimeout;
            EachInvocationTimeout = IgnoreTimeout;
        }

        /// <summary>
        /// 属性の情報をハンドラのインスタンスへセットする。
        /// </summary>
        /// <param name="handler">ハンドラ</param>
        protected override void SetupProperties(ICallHandler handler)
        {
            // The base call applies ThrowOnSpecialError before the timeouts are copied.
            base.SetupProperties(handler);

            CancelableCallHandler cancelableHandler =
                handler as CancelableCallHandler;

            // Only -1 counts as unset; any other value, including 0 or another negative number, is
            // copied as it is. Example: TotalTimeout set to 5000 with EachInvocationTimeout left
            // at -1 sets only the handler's TotalTimeout, to 5000.
            if (this.TotalTimeout != IgnoreTimeout)
            {
                cancelableHandler.TotalTimeout = this.TotalTimeout;
            }

            if (this.EachInvocationTimeout != IgnoreTimeout)
            {
                cancelableHandler.EachInvocationTimeout = this.EachInvocationTimeout;
            }
        }
    }
}
