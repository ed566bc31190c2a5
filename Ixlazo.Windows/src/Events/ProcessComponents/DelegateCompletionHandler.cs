using System;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// 完了時の後始末に必要な処理を
    /// <see cref="EventProcessContext.TargetForm"/>で指定されているフォームが実装する
    /// <see cref="IEventProcCompCompletionHandler"/>に委譲する
    /// 基底クラスを提供します。
    /// </summary>
    public abstract class DelegateCompletionHandler : IEventProcCompCompletionHandler
    {
        #region メソッド

        /// <summary>
        /// イベント処理の完了に必要な処理を実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="result">処理の結果。</param>
        /// <param name="exception">
        /// <para>発生した例外。空の場合は、null 参照。</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/>または<paramref name="result"/>
        /// が null 参照です。</para>
        /// <para><paramref name="context" />の
        /// <see cref="EventProcessContext.TargetForm"/>プロパティまたは
        /// <see cref="EventProcessContext.ProcessInfo"/>プロパティが null 参照です。</para>
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// <para>ターゲットフォームが要求されたインターフェイスを実装していない場合。</para>
        /// </exception>
        public void HandleCompletion(EventProcessContext context, EventProcessResult result, Exception exception)
        {
            // The context checks come first, so a derived GetCompletionHandler may read TargetForm
            // and ProcessInfo. result is required even when the run failed.
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("context.TargetForm", context.TargetForm);
            ArgumentChecker.CheckNotNull("context.ProcessInfo", context.ProcessInfo);
            ArgumentChecker.CheckNotNull("result", result);
            
            // Resolved on every call, not cached, so it follows the context's current TargetForm.
            IEventProcCompCompletionHandler handler = GetCompletionHandler(context);
            
            // exception is passed on unchanged. It is null when the run completed without one.
            handler.HandleCompletion(context, result, exception);
        }

        #endregion

        #region ファクトリ メソッド

        /// <summary>
        /// <see cref="IEventProcCompCompletionHandler"/>を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>完了時の後始末に必要な処理を実行する
        /// <see cref="IEventProcCompCompletionHandler"/>。</returns>
        /// <exception cref="InvalidOperationException">
        /// <para>ターゲットフォームが要求されたインターフェイスを実装していない場合。</para>
        /// </exception>
        protected abstract IEventProcCompCompletionHandler GetCompletionHandler(
            EventProcessContext context);

        #endregion
    }
}
