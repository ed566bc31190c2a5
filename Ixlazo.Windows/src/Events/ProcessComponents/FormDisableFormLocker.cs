using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// <see cref="Control.Enabled"/>プロパティによって
    /// フォームのロック・アンロックを実現する実装クラスです。
    /// </summary>
    public class FormDisableFormLocker : IEventProcCompFormLocker
    {
        #region メソッド

        /// <summary>
        /// フォームをロックする。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/>が null 参照です。</para>
        /// <para>
        /// <paramref name="context" />の<see cref="EventProcessContext.TargetForm"/>プロパティが
        /// null 参照です。
        /// </para>
        /// </exception>
        public void LockForm(EventProcessContext context)
        {
            ArgumentChecker.CheckNotNull("context", context);
            // Both checks run before Enabled changes, so an invalid context leaves the form as it
            // was.
            ArgumentChecker.CheckNotNull("context.TargetForm", context.TargetForm);
            
            // Disabling the form also blocks input to all of its child controls. Locks do not
            // nest: a single UnlockForm re-enables the form however many LockForm calls came
            // before.
            context.TargetForm.Enabled = false;
        }

        /// <summary>
        /// フォームをアンロックする。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/>が null 参照です。</para>
        /// <para>
        /// <paramref name="context" />の<see cref="EventProcessContext.TargetForm"/>プロパティが
        /// null 参照です。
        /// </para>
        /// </exception>
        public void UnlockForm(EventProcessContext context)
        {
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("context.TargetForm", context.TargetForm);
            
            // Sets Enabled to true unconditionally, so a form that was disabled before LockForm
            // ends up enabled.
            context.TargetForm.Enabled = true;
        }

        #endregion
    }
}
