/*
 * Event data for the moment before the forward form is shown: wraps one form-forward context and
 * exposes its target form.
 */
using System;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 遷移先のフォームを表示する直前に発生するイベントに関するデータを提供します。
    /// </summary>
    public class ForwardFormLoadingEventArgs : EventArgs
    {
        /// <summary>
        /// 画面遷移のコンテキスト情報を指定して、
        /// <see cref="ForwardFormLoadingEventArgs"/> のインスタンスを生成します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報です。</param>
        public ForwardFormLoadingEventArgs(FormForwardContext context)
        {
            // A null context is rejected here because ForwardForm reads through it.
            ArgumentChecker.CheckNotNull("context", context);

            Context = context;
        }

        /// <summary>
        /// 画面遷移のコンテキスト情報を取得します。
        /// </summary>
        public FormForwardContext Context { get; private set; }

        /// <summary>
        /// 表示する遷移先のフォームを取得します。
        /// </summary>
        public Form ForwardForm
        {
            // Read from the context on each access, so it reflects any later change to
            // Context.ForwardForm rather than the value at construction.
            get { return Context.ForwardForm; }
        }
    }
}
