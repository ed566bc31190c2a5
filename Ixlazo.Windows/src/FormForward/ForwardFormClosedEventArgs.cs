/*
 * Event data for the closing of a form opened by a forward. It combines the forward context and
 * the view data passed to that form with the underlying FormOpenerFormClosedEventArgs. Most
 * properties read through to the original args on each access, so they show that object's current
 * values rather than a snapshot. DialogResult is read from the forward form itself.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.Utilities;
using Ixlazo.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 遷移先のフォームが閉じたときに発生するイベントに関するデータを提供します。
    /// </summary>
    public class ForwardFormClosedEventArgs : EventArgs
    {
        /// <summary>
        /// 画面遷移のコンテキスト情報を取得します。
        /// </summary>
        public FormForwardContext Context { get; private set; }

        /// <summary>
        /// 遷移先のフォームを取得します。
        /// </summary>
        public Form ForwardForm
        {
            // Read from OriginalEventArgs each time; nothing is cached here.
            get { return this.OriginalEventArgs.ForwardForm; }
        }

        /// <summary>
        /// フォームを閉じる理性の原因を表す値を取得します。
        /// </summary>
        public CloseReason CloseReason
        {
            get { return this.OriginalEventArgs.CloseReason; }
        }

        /// <summary>
        /// フォームが表示されたときの状態を取得します。
        /// </summary>
        public FormState ShowState
        {
            get { return this.OriginalEventArgs.ShowState; }
        }

        /// <summary>
        /// フォームが閉じたときの状態を取得します。
        /// </summary>
        public FormState CloseState
        {
            get { return this.OriginalEventArgs.CloseState; }
        }

        /// <summary>
        /// 遷移先フォームが閉じたときに設定された値を取得します。
        /// </summary>
        public string FormForwardCloseReason
        {
            get { return this.OriginalEventArgs.FormForwardCloseReason; }
        }

        /// <summary>
        /// 遷移先フォームをモーダルで表示して戻ってきたとき、遷移先フォームが返す
        /// <see cref="DialogResult"/>列挙値を表す1つの値を取得します。
        /// </summary>
        public DialogResult DialogResult
        {
            // Goes through ForwardForm, so it is the forward form's own DialogResult as it stands
            // when read.
            get { return this.ForwardForm.DialogResult; }
        }

        /// <summary>
        /// 画面遷移先フォームに引き渡した入力データを取得します。
        /// </summary>
        public object ViewData { get; private set; }

        /// <summary>
        /// 元となる <see cref="FormOpenerFormClosedEventArgs"/> を取得します。
        /// </summary>
        public FormOpenerFormClosedEventArgs OriginalEventArgs { get; private set; }

        /// <summary>
        /// 画面遷移のコンテキスト情報や、遷移先に入力データが提供された場合のみデータ、
        /// 元となる <see cref="FormOpenerFormClosedEventArgs"/> を指定して、
        /// <see cref="ForwardFormClosedEventArgs"/> のインスタンスを生成します。
        /// </summary>
        /// <param name="context">画面遷移のコンテキスト情報です。</param>
        /// <param name="viewData">入力データです。</param>
        /// <param name="originalEventArgs">元となる <see cref="FormOpenerFormClosedEventArgs"/> です。</param>
        public ForwardFormClosedEventArgs(
            FormForwardContext context,
            object viewData,
            FormOpenerFormClosedEventArgs originalEventArgs)
        {
            // context and originalEventArgs are required because the getters dereference
            // OriginalEventArgs. viewData is not checked and may be null.
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("originalEventArgs", originalEventArgs);

            this.Context = context;
            this.ViewData = viewData;
            this.OriginalEventArgs = originalEventArgs;
        }
    }
}
