using System;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// 画面機能に対してフォームのロック・アンロックを委譲する実装クラスです。
    /// </summary>
    public class DelegateToFormFormLocker : IEventProcCompFormLocker
    {
        #region メソッド

        /// <summary>
        /// フォームをロックする。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/>が null 参照です。</para>
        /// <para><paramref name="context" />の
        /// <see cref="EventProcessContext.TargetForm"/>プロパティまたは
        /// <see cref="EventProcessContext.ProcessInfo"/>プロパティが null 参照です。</para>
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// <para>ターゲットフォームが要求されたインターフェイスを実装していない場合。</para>
        /// </exception>
        public void LockForm(EventProcessContext context)
        {
            GetFormLocker(context).LockForm(context);
        }

        /// <summary>
        /// フォームをアンロックする。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/>が null 参照です。</para>
        /// <para><paramref name="context" />の
        /// <see cref="EventProcessContext.TargetForm"/>プロパティまたは
        /// <see cref="EventProcessContext.ProcessInfo"/>プロパティが null 参照です。</para>
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// <para>ターゲットフォームが要求されたインターフェイスを実装していない場合。</para>
        /// </exception>
        public void UnlockForm(EventProcessContext context)
        {
            GetFormLocker(context).UnlockForm(context);
        }

        #endregion

        #region ファクトリ メソッド

        /// <summary>
        /// <see cref="EventProcessContext.TargetForm"/>から
        /// <see cref="IEventProcCompFormLocker"/>を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>ターゲットフォームに設定されている
        /// <see cref="IEventProcCompFormLocker"/>。</returns>
        protected virtual IEventProcCompFormLocker GetFormLocker(EventProcessContext context)
        {
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("context.TargetForm", context.TargetForm);
            ArgumentChecker.CheckNotNull("context.ProcessInfo", context.ProcessInfo);

            IEventProcCompFormLocker handler = context.TargetForm as IEventProcCompFormLocker;
            if (handler == null)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorEventsInvalidPropertyNotSupportedType.GetMessage(
                        typeof(EventProcessContext),
                        "TargetForm",
                        typeof(IEventProcCompFormLocker),
                        context.TargetForm.GetType(),
                        context.ProcessInfo.EventId,
                        context.ProcessInfo.EventProcessName,
                        context.TargetForm.GetType()));
            }

            return handler;
        }

        #endregion
    }
}
