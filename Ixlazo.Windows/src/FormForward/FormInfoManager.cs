/*
 * Tracks each form's display state in a FormInfo attached to the form through FormInfoUtility;
 * GetFormInfo creates that FormInfo on first access. The four Show methods fix the opener, clear
 * the close reason, and set LastShownState, ShowingState and State to the same mode. Hide marks
 * the form hidden but keeps its FormInfo, so Reshow can replay LastShownState. Close clears the
 * FormInfo and detaches it, so the next access starts from a new one. An opener, once set, must
 * match on every later show.
 */
using System;
using System.Windows.Forms;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// フォームの情報を管理するクラスです。
    /// </summary>
    public class FormInfoManager : IFormInfoManager
    {
        /// <summary>
        /// スレッドを切り替えないモードレスでフォームを表示します。
        /// </summary>
        /// <param name="form">表示対象のフォーム</param>
        /// <param name="opener">表示元のフォーム</param>
        public void ShowModeless(Form form, Form opener)
        {
            ArgumentChecker.CheckNotNull("form", form);
            // Creates and attaches a FormInfo if the form has none yet.
            FormInfo info = GetFormInfo(form);
            // Modeless is the only mode that accepts a null opener. Once an opener is recorded, a
            // later show with null or with a different form throws.
            SetOpenerForm(info, opener);
            info.CloseReason = null;
            // LastShownState is the mode that Reshow replays after a Hide.
            info.LastShownState = FormState.ShowingModeless;

            info.ShowingState = FormState.ShowingModeless;
            info.State = FormState.ShowingModeless;
        }

        /// <summary>
        /// 子フォームとしてフォームを表示します。
        /// </summary>
        /// <param name="form">表示対象のフォーム</param>
        /// <param name="opener">表示元のフォーム</param>
        public void ShowAsChild(Form form, Form opener)
        {
            ArgumentChecker.CheckNotNull("form", form);
            // Child and modal modes require an opener.
            ArgumentChecker.CheckNotNull("opener", opener);
            FormInfo info = GetFormInfo(form);
            SetOpenerForm(info, opener);
            info.CloseReason = null;
            info.LastShownState = FormState.ShowingAsChild;

            info.ShowingState = FormState.ShowingAsChild;
            info.State = FormState.ShowingAsChild;
        }

        /// <summary>
        /// ウィンドウ単位のモーダルでフォームを表示します。
        /// </summary>
        /// <param name="form">表示対象のフォーム</param>
        /// <param name="opener">表示元のフォーム</param>
        public void ShowWindowModal(Form form, Form opener)
        {
            ArgumentChecker.CheckNotNull("form", form);
            ArgumentChecker.CheckNotNull("opener", opener);
            FormInfo info = GetFormInfo(form);
            SetOpenerForm(info, opener);
            info.CloseReason = null;
            info.LastShownState = FormState.ShowingWindowModal;

            info.ShowingState = FormState.ShowingWindowModal;
            info.State = FormState.ShowingWindowModal;
        }

        /// <summary>
        /// アプリケーション全体のモーダルでフォームを表示します。
        /// </summary>
        /// <param name="form">表示対象のフォーム</param>
        /// <param name="opener">表示元のフォーム</param>
        public void ShowApplicationModal(Form form, Form opener)
        {
            ArgumentChecker.CheckNotNull("form", form);
            ArgumentChecker.CheckNotNull("opener", opener);
            FormInfo info = GetFormInfo(form);
            SetOpenerForm(info, opener);
            info.CloseReason = null;
            info.LastShownState = FormState.ShowingApplicationModal;

            info.ShowingState = FormState.ShowingApplicationModal;
            info.State = FormState.ShowingApplicationModal;
        }

        /// <summary>
        /// 以前に表示したフォームと同じモードで再表示を行います。
        /// </summary>
        /// <param name="form">表示対象のフォーム</param>
        public void Reshow(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            FormInfo info = GetFormInfo(form);
            info.CloseReason = null;
            // Example: a form shown window-modal and then hidden has State Hidden but
            // LastShownState ShowingWindowModal, so this switch restores both state fields to
            // ShowingWindowModal.
            switch (info.LastShownState)
            {
                case FormState.ShowingModeless:
                    info.ShowingState = FormState.ShowingModeless;
                    info.State = FormState.ShowingModeless;
                    break;
                case FormState.ShowingAsChild:
                    info.ShowingState = FormState.ShowingAsChild;
                    info.State = FormState.ShowingAsChild;
                    break;
                case FormState.ShowingWindowModal:
                    info.ShowingState = FormState.ShowingWindowModal;
                    info.State = FormState.ShowingWindowModal;
                    break;
                case FormState.ShowingApplicationModal:
                    info.ShowingState = FormState.ShowingApplicationModal;
                    info.State = FormState.ShowingApplicationModal;
                    break;
                // For Unknown the state fields stay as they are, but the close reason has already
                // been cleared above.
                case FormState.Unknown:
                    break;
                // Hidden or an unlisted value throws the exception built by ArgumentChecker; the
                // close reason is already cleared by then.
                case FormState.Hidden:
                default:
                    throw ArgumentChecker.CreateInvalidEnumArgumentException("info.LastShownState", info.LastShownState);
            }
        }

        /// <summary>
        /// フォームを閉める処理を行います。
        /// </summary>
        /// <param name="form">対象のフォーム</param>
        public void Close(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            FormInfo info = GetFormInfo(form);
            // The fields are cleared before detaching, so any code still holding this FormInfo
            // sees it as closed.
            info.ShowingState = FormState.Unknown;
            info.State = FormState.Closed;
            info.ClosedHandler = null;
            info.OpenerForm = null;
            // After removal, GetFormInfo creates a new FormInfo, so the opener and last shown mode
            // do not carry over to a later show.
            FormInfoUtility.RemoveFormInfo(form);
        }

        /// <summary>
        /// フォームを隠す処理を行います。
        /// </summary>
        /// <param name="form">対象のフォーム</param>
        public void Hide(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            FormInfo info = GetFormInfo(form);
            // Unlike Close, Hide keeps the opener, LastShownState and the attachment.
            info.ShowingState = FormState.Unknown;
            info.State = FormState.Hidden;
        }

        /// <summary>
        /// フォームの情報を取得します。
        /// </summary>
        /// <param name="form">対象のフォーム</param>
        /// <returns>対象のフォーム情報</returns>
        public FormInfo GetFormInfo(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            FormInfo info = FormInfoUtility.GetFormInfo(form);
            // Lazy creation means that this method, and every caller of it, attaches a FormInfo to
            // any form passed in.
            if (info == null)
            {
                info = this.CreateFormInfo(form);
                FormInfoUtility.SetFormInfo(form, info);
            }
            return info;
        }

        /// <summary>
        /// 呼び出し元のフォームの情報を取得します。
        /// </summary>
        /// <param name="form">対象のフォーム</param>
        /// <returns>対象のフォーム情報</returns>
        public FormInfo GetOpenerFormInfo(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            FormInfo info = GetFormInfo(form);
            if (info == null)
            {
                return null;
            }
            Form openerForm = info.OpenerForm;
            if (openerForm == null)
            {
                return null;
            }
            // Uses GetFormInfo, so the opener gets a FormInfo attached if it had none.
            return this.GetFormInfo(openerForm);
        }

        /// <summary>
        /// フォームの情報のインスタンスを作成します。
        /// </summary>
        /// <param name="form">対象のフォーム</param>
        /// <returns>フォームの情報のインスタンス</returns>
        protected virtual FormInfo CreateFormInfo(Form form)
        {
            // Override to supply a FormInfo subclass; GetFormInfo attaches whatever this returns.
            return new FormInfo(form);
        }

        /// <summary>
        /// 呼び出し元のフォームを設定します。
        /// </summary>
        /// <param name="info">フォーム情報</param>
        /// <param name="opener">呼び出し元のフォーム</param>
        protected virtual void SetOpenerForm(FormInfo info, Form opener)
        {
            // The first show with an opener fixes it; a first modeless show with null leaves the
            // opener unset.
            if (info.OpenerForm == null)
            {
                info.OpenerForm = opener;
            }
            else
            {
                // Compares by reference. Example: a form first shown from form A and then from
                // form B throws, and the message names the types of the form, A and B (null if
                // there is no new opener).
                if (!object.ReferenceEquals(info.OpenerForm, opener))
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorFormForwardInvalidOpener.GetMessage(
                        info.Form.GetType(),
                        info.OpenerForm.GetType(),
                        (opener == null) ? null : opener.GetType()));
                }
            }
        }
    }
}
