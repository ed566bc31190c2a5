/*
 * Extends InvocationContext with a target form, used to tell whether the current thread can touch
 * that form directly.
 */
using System.Windows.Forms;
using Ixlazo.Threading;
using Ixlazo.Unity;

namespace Ixlazo.Windows.Forms.Threading
{
    /// <summary>
    /// UIスレッド用呼び出し文脈を表すクラスです。
    /// </summary>
    public class UIInvocationContext : InvocationContext
    {
        /// <summary>
        /// 呼び出し対象のフォームを取得または設定します。
        /// </summary>
        public Form TargetForm { get; set; }

        /// <summary>
        /// 現在処理を行っているスレッドがUIスレッドかどうかを取得します。
        /// </summary>
        public bool IsUIThread
        {
            // Negates InvokeRequired on the form, so TargetForm must be set before this is read; a
            // null form throws NullReferenceException.
            get { return !this.TargetForm.InvokeRequired; }
        }

        /// <summary>
        /// <see cref="UIInvocationContext"/>のインスタンスを初期化します。
        /// </summary>
        public UIInvocationContext()
        {
        }
    }
}
