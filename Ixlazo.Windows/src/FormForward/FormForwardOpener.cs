/*
 * Shows, reshows, hides and closes forms, and records each step through the injected InfoManager.
 * It calls the handler given at show time when the form closes or is hidden. Each Show method
 * records the mode first, then stores the handler on the form's FormInfo and subscribes to
 * FormClosed, and only then displays the form. Window-modal display disables the opener.
 * EnableOpener turns it back on when the form is hidden, closes or is closed by force.
 * CloseForcibly unsubscribes first, so its close reaches no handler.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.Unity;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// フォームの表示、再表示、隠す処理、閉じる処理を行い、その状態を<see cref="IFormInfoManager"/>に記録するクラスです。
    /// 表示したフォームが閉じたとき、または隠れたときに、表示時に渡されたハンドラを呼び出します。
    /// </summary>
    public class FormForwardOpener : IFormOpener
    {
        /// <summary>
        /// フォーム情報を管理するオブジェクトを取得または設定します。
        /// </summary>
        [Dependency]
        public IFormInfoManager InfoManager { get; set; }

        /// <summary>
        /// フォームをモードレスで表示します。
        /// </summary>
        /// <param name="target">表示するフォーム。</param>
        /// <param name="opener">呼び出し元のフォーム。</param>
        /// <param name="closedHandler">フォームが閉じたときに呼び出すハンドラ。</param>
        public void ShowModelessForm(Form target, Form opener,
                                     EventHandler<FormOpenerFormClosedEventArgs> closedHandler)
        {
            InfoManager.ShowModeless(target, opener);
            AttachClosedHandler(target, closedHandler);
            target.Show();
        }

        /// <summary>
        /// フォームを呼び出し元が所有する子フォームとして表示します。
        /// </summary>
        /// <param name="target">表示するフォーム。</param>
        /// <param name="opener">呼び出し元のフォーム。</param>
        /// <param name="closedHandler">フォームが閉じたときに呼び出すハンドラ。</param>
        public void ShowAsChildForm(Form target, Form opener,
                                    EventHandler<FormOpenerFormClosedEventArgs> closedHandler)
        {
            // Show(opener) makes the opener the owner, so WinForms keeps the child in front of it
            // and minimizes and closes it along with it.
            InfoManager.ShowAsChild(target, opener);
            AttachClosedHandler(target, closedHandler);
            target.Show(opener);
        }

        /// <summary>
        /// フォームを呼び出し元のウィンドウに対してモーダルで表示します。
        /// 表示中は呼び出し元のフォームを使用不可にします。
        /// </summary>
        /// <param name="target">表示するフォーム。</param>
        /// <param name="opener">呼び出し元のフォーム。</param>
        /// <param name="closedHandler">フォームが閉じたときに呼び出すハンドラ。</param>
        public void ShowWindowModalForm(Form target, Form opener,
                                        EventHandler<FormOpenerFormClosedEventArgs> closedHandler)
        {
            InfoManager.ShowWindowModal(target, opener);
            AttachClosedHandler(target, closedHandler);
            // Show(opener) does not block the caller here; the modal effect comes only from
            // disabling the opener. EnableOpener undoes this only while ShowingState is
            // ShowingWindowModal.
            opener.Enabled = false;
            target.Show(opener);
        }

        /// <summary>
        /// フォームをアプリケーション全体に対してモーダルで表示します。フォームが閉じるまで戻りません。
        /// </summary>
        /// <param name="target">表示するフォーム。</param>
        /// <param name="opener">呼び出し元のフォーム。</param>
        /// <param name="closedHandler">フォームが閉じたときに呼び出すハンドラ。</param>
        public void ShowApplicationModalForm(Form target, Form opener,
                                             EventHandler<FormOpenerFormClosedEventArgs> closedHandler)
        {
            InfoManager.ShowApplicationModal(target, opener);
            AttachClosedHandler(target, closedHandler);
            // ShowDialog blocks until the form closes. OnFormClosed is already subscribed, so the
            // handler runs before this call returns.
            target.ShowDialog(opener);
        }

        /// <summary>
        /// 隠したフォームを、以前と同じモードで再表示します。
        /// </summary>
        /// <param name="target">再表示するフォーム。</param>
        public void ReshowForm(Form target)
        {
            // The mode is read after InfoManager.Reshow has run, so the branch follows the
            // ShowingState that Reshow leaves.
            InfoManager.Reshow(target);
            FormInfo info = InfoManager.GetFormInfo(target);
            switch (info.ShowingState)
            {
                case FormState.ShowingApplicationModal:
                    target.ShowDialog(info.OpenerForm);
                    break;
                case FormState.ShowingWindowModal:
                    // The opener is disabled again to restore window modality; this call returns
                    // at once, as on first display.
                    info.OpenerForm.Enabled = false;
                    target.Show();
                    break;
                // Every other state, modeless included, is shown again with a plain Show().
                default:
                    target.Show();
                    break;
            }
        }

        /// <summary>
        /// フォームを閉じます。閉じた後、表示時に渡されたハンドラが呼び出されます。
        /// </summary>
        /// <param name="target">閉じるフォーム。</param>
        /// <param name="closeReason">閉じる理由。</param>
        public void Close(Form target, string closeReason)
        {
            // OnFormClosed reads the reason back from the FormInfo and passes it to the handler.
            // If a FormClosing handler cancels the close, the stored reason stays set.
            InfoManager.GetFormInfo(target).CloseReason = closeReason;
            target.Close();
        }

        /// <summary>
        /// フォームを隠します。表示時に渡されたハンドラが、閉じた状態<see cref="FormState.Hidden"/>で呼び出されます。
        /// </summary>
        /// <param name="target">隠すフォーム。</param>
        /// <param name="closeReason">隠す理由。</param>
        public void Hide(Form target, string closeReason)
        {
            FormInfo info = InfoManager.GetFormInfo(target);
            info.CloseReason = closeReason;
            target.Hide();
            // The opener is re-enabled before InfoManager.Hide, so EnableOpener still sees the
            // mode the form was shown in.
            EnableOpener(info);
            InfoManager.Hide(target);

            // Hiding raises no FormClosed, so the handler is called here directly, with WinForms
            // CloseReason.None. The handler and the subscription stay in place, so a later reshow
            // and close reach it again.
            EventHandler<FormOpenerFormClosedEventArgs> handler = info.ClosedHandler;
            if (handler != null)
            {
                handler(this, new FormOpenerFormClosedEventArgs(
                    target, info.LastShownState, FormState.Hidden, CloseReason.None, closeReason));
            }
        }

        /// <summary>
        /// ハンドラを呼び出さずにフォームを破棄して閉じます。
        /// </summary>
        /// <param name="target">閉じるフォーム。</param>
        public void CloseForcibly(Form target)
        {
            // Unsubscribing first means no handler runs from this form's close or disposal.
            target.FormClosed -= OnFormClosed;
            EnableOpener(InfoManager.GetFormInfo(target));
            InfoManager.Close(target);
            target.Dispose();
        }

        /// <summary>
        /// フォームが閉じたときのハンドラを設定します。
        /// </summary>
        /// <param name="target">表示するフォーム。</param>
        /// <param name="closedHandler">フォームが閉じたときに呼び出すハンドラ。</param>
        private void AttachClosedHandler(Form target, EventHandler<FormOpenerFormClosedEventArgs> closedHandler)
        {
            InfoManager.GetFormInfo(target).ClosedHandler = closedHandler;
            // Removing before adding keeps a single subscription when the same form is shown
            // again, so the handler never runs twice for one close.
            target.FormClosed -= OnFormClosed;
            target.FormClosed += OnFormClosed;
        }

        /// <summary>
        /// ウィンドウ単位のモーダルで表示中の場合、呼び出し元のフォームを使用可能に戻します。
        /// </summary>
        /// <param name="info">表示中のフォームの情報。</param>
        private static void EnableOpener(FormInfo info)
        {
            // Other modes leave the opener untouched. A missing opener is skipped.
            if (info.ShowingState == FormState.ShowingWindowModal && info.OpenerForm != null)
            {
                info.OpenerForm.Enabled = true;
            }
        }

        /// <summary>
        /// 表示したフォームが閉じたときに、状態を記録してハンドラを呼び出します。
        /// </summary>
        /// <param name="sender">閉じたフォーム。</param>
        /// <param name="e">イベント データ。</param>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            Form target = (Form)sender;
            // A form shown with ShowDialog is not disposed and can be shown again.
            // AttachClosedHandler will subscribe it anew.
            target.FormClosed -= OnFormClosed;

            FormInfo info = InfoManager.GetFormInfo(target);
            // Close で消える前に、表示時の状態・理由・ハンドラを取り出す。
            FormState showState = info.LastShownState;
            string closeReason = info.CloseReason;
            EventHandler<FormOpenerFormClosedEventArgs> handler = info.ClosedHandler;
            EnableOpener(info);
            InfoManager.Close(target);

            if (handler != null)
            {
                // e.CloseReason is the WinForms reason. closeReason is the string last stored on
                // the FormInfo, which may be null or left over from an earlier Hide if the form
                // was closed without Close.
                handler(this, new FormOpenerFormClosedEventArgs(
                    target, showState, FormState.Closed, e.CloseReason, closeReason));
            }
        }
    }
}
