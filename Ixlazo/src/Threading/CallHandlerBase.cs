using Microsoft.Practices.Unity.InterceptionExtension;

namespace Ixlazo.Threading
{
    /// <summary>
    /// <see cref="ICallHandler"/> 機能を持つクラスの基底クラスです。
    /// 各処理のインターセプトで共通の機能を提供するクラスを実装する場合には、
    /// このクラスを継承し使用を推奨します。
    /// </summary>
    public abstract class CallHandlerBase : ICallHandler
    {
        /// <summary>
        /// Delegate shape matching InternalInvoke, so a subclass can pass the pass-through call
        /// around.
        /// </summary>
        protected delegate IMethodReturn InternalInvoker(IMethodInvocation input,
                                                         GetNextHandlerDelegate getNext);

        /// <summary>
        /// ハンドラの実行順序を取得または設定します。
        /// </summary>
        public int Order { get; set;	}

        #region ICallHandler メンバー

        /// <summary>
        /// この <see cref="CallHandlerBase"/> が持つ機能を実行します。
        /// </summary>
        /// <param name="input">
        /// パイプラインへの入力項目を表す <see cref="IMethodInvocation"/>。
        /// ハンドラに受け渡す入力情報が含まれています。
        /// </param>
        /// <param name="getNext">
        /// 次のハンドラへのポインタを返す <see cref="GetNextHandlerDelegate"/>。
        /// </param>
        /// <returns>処理の戻り値。</returns>
        public abstract IMethodReturn Invoke(IMethodInvocation input,
                                             GetNextHandlerDelegate getNext);

        #endregion

        protected IMethodReturn InternalInvoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            // Passes the call on to the next handler unchanged. A subclass that does not call this
            // skips the rest of the pipeline and the target method.
            return getNext().Invoke(input, getNext);
        }
    }
}
