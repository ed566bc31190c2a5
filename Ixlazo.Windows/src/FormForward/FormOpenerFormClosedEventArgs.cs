using System;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 遷移元のフォームが遷移先のフォームから戻ってきた際に発生する
    /// <see cref="FormForwardOpener.BackFormClosed"/>
    /// イベントに対するデータを提供します。
    /// </summary>
    public class FormOpenerFormClosedEventArgs : FormClosedEventArgs
    {
        #region プロパティ
        
        /// <summary>
        /// 戻ってくる (閉じた) 遷移先 フォーム を
        /// 取得する。
        /// </summary>
        public Form ForwardForm
        {
            get;
            private set;
        }

        /// <summary>
        /// 遷移先表示時のフォームの状態を取得する。
        /// </summary>
        public FormState ShowState
        {
            get;
            private set;
        }

        /// <summary>
        /// 遷移先閉じた際のフォームの状態を取得する。
        /// </summary>
        public FormState CloseState
        {
            get;
            private set;
        }

        /// <summary>
        /// <see cref="FormForwardOpener.BackFormClosed"/>が生じた理由を取得する。
        /// </summary>
        public string FormForwardCloseReason
        {
            get;
            private set;
        }


        /// <summary>
        /// <see cref="FormOpenerFormClosedEventArgs"/> クラスの
        /// 新しいインスタンスを初期化する。
        /// プロパティ <see cref="FormOpenerFormClosedEventArgs.ForwardForm"/>、
        /// <see cref="ShowState"/>、
        /// <see cref="CloseState"/>、
        /// <see cref="FormForwardCloseReason"/>、
        /// <see cref="FormClosedEventArgs.CloseReason"/>
        /// はこのコンストラクタの呼び出しにより設定される。
        /// </summary>
        /// <param name="forwardForm">遷移先フォーム。</param>
        /// <param name="showState">遷移先表示時のフォームの状態。</param>
        /// <param name="closeState">遷移先閉じた際のフォームの状態。</param>
        /// <param name="closeReason">
        /// <para><see cref="FormForwardOpener.BackFormClosed"/>
        /// が生じた理由を示す
        /// <see cref="CloseReason"/>値の1つ。</para>
        /// </param>
        /// <param name="formForwardCloseReason">
        /// <para><see cref="FormForwardOpener.BackFormClosed"/>が生じた理由。</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="forwardForm"/>に null 参照が渡された場合。
        /// </exception>
        public FormOpenerFormClosedEventArgs(Form forwardForm, FormState showState,
                                              FormState closeState, CloseReason closeReason, 
                                              string formForwardCloseReason)
            : base(closeReason)
        {
            // The base constructor has already stored closeReason before this check runs.
            // formForwardCloseReason is a separate free-form string and is not checked, so it may
            // be null.
            ArgumentChecker.CheckNotNull("forwardForm", forwardForm);
            
            // The four properties are set only here. Their private setters keep them fixed for
            // every handler of BackFormClosed.
            ForwardForm = forwardForm;
            ShowState = showState;
            CloseState = closeState;
            FormForwardCloseReason = formForwardCloseReason;
        }

        #endregion

    }
}
