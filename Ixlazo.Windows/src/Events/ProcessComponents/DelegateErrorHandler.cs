using System;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// イベント処理における例外処理を
    /// <see cref="EventProcessContext.TargetForm"/>で指定されているフォームなどが実装する
    /// <see cref="IEventProcCompErrorHandler"/>に委譲する
    /// 基底クラスを提供します。
    /// </summary>
    public abstract class DelegateErrorHandler : IEventProcCompErrorHandler
    {
        #region メソッド

        /// <summary>
        /// 例外の処理を実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="result">例外発生前のイベント処理結果。</param>
        /// <param name="exception">処理中に発生した例外。</param>
        /// <returns>例外を処理した場合は true。</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/>または<paramref name="exception"/>が null 参照です。</para>
        /// <para><paramref name="context" />の
        /// <see cref="EventProcessContext.TargetForm"/>プロパティまたは
        /// <see cref="EventProcessContext.ProcessInfo"/>プロパティが null 参照です。</para>
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// <para>ターゲットフォームが要求されたインターフェイスを実装していない場合。</para>
        /// </exception>
        public bool HandleException(EventProcessContext context, EventProcessResult result, Exception exception)
        {
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("context.TargetForm", context.TargetForm);
            ArgumentChecker.CheckNotNull("context.ProcessInfo", context.ProcessInfo);
            ArgumentChecker.CheckNotNull("exception", exception);

            IEventProcCompErrorHandler handler = GetErrorHandler(context);

            return handler.HandleException(context, result, exception);
        }

        #endregion

        #region ファクトリ メソッド

        /// <summary>
        /// <see cref="IEventProcCompErrorHandler"/>を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>例外の処理を実行する<see cref="IEventProcCompErrorHandler"/>。</returns>
        /// <exception cref="InvalidOperationException">
        /// <para>ターゲットフォームが要求されたインターフェイスを実装していない場合。</para>
        /// </exception>
        protected abstract IEventProcCompErrorHandler GetErrorHandler(EventProcessContext context);

        #endregion
    }
}
