using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// BackgroundWorkerのバックグラウンド処理の進捗の変更に必要な処理を
    /// <see cref="EventProcessContext.TargetForm"/>で指定されているフォームが実装する
    /// <see cref="IEventProcCompProgressChangedHandler"/>に委譲する
    /// 基底クラスを提供します。
    /// </summary>
    public abstract class DelegateProgressChangedHandler : IEventProcCompProgressChangedHandler
    {
        #region メソッド

        /// <summary>
        /// BackgroundWorkerのバックグラウンド処理の進捗の変更を示します。
        /// </summary>
        /// <param name="context">イベント処理の進行状態と結果。</param>
        /// <param name="eventArgs">バックグラウンド作業の進捗の変更に関する情報。</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/>が null 参照です。</para>
        /// <para><paramref name="context"/>の
        /// <see cref="EventProcessContext.TargetForm"/>プロパティまたは
        /// <see cref="EventProcessContext.ProcessInfo"/>プロパティが null 参照です。</para>
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// <para>ターゲットフォームが要求されたインターフェイスを実装していない場合。</para>
        /// </exception>
        public void HandleProgressChanged(EventProcessContext context, ProgressChangedEventArgs eventArgs)
        {
            // These checks run before GetProgressChangedHandler, so derived lookups may read
            // TargetForm and ProcessInfo. eventArgs is not checked and is passed on unchanged,
            // null included.
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("context.TargetForm", context.TargetForm);
            ArgumentChecker.CheckNotNull("context.ProcessInfo", context.ProcessInfo);
            
            // Resolved on every call, not cached, so it follows the context's current TargetForm.
            IEventProcCompProgressChangedHandler handler = GetProgressChangedHandler(context);
            
            handler.HandleProgressChanged(context, eventArgs);
        }

        #endregion

        #region ファクトリ メソッド

        /// <summary>
        /// <see cref="IEventProcCompProgressChangedHandler"/>を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>BackgroundWorkerのバックグラウンド処理の進捗の変更に必要な処理を実行する
        /// <see cref="IEventProcCompProgressChangedHandler"/>。</returns>
        /// <exception cref="InvalidOperationException">
        /// <para>ターゲットフォームが要求されたインターフェイスを実装していない場合。</para>
        /// </exception>
        protected abstract IEventProcCompProgressChangedHandler GetProgressChangedHandler(
            EventProcessContext context);

        #endregion
    }
}
