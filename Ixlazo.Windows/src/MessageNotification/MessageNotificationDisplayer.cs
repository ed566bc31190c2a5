using System.Windows.Forms;
using Ixlazo.Unity;
using Microsoft.Practices.Unity;

namespace Ixlazo.Windows.Forms.MessageNotification
{
    /// <summary>
    /// <see cref="MessageDialog"/> でメッセージを表示する、<see cref="IMessageNotificationDisplayer"/> の標準実装です。
    /// </summary>
    public class MessageNotificationDisplayer : IMessageNotificationDisplayer
    {
        /// <summary>
        /// 名前付きのダイアログを取得するコンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// 確認メッセージを「はい」「いいえ」のボタンで表示します。
        /// </summary>
        /// <param name="owner">ダイアログの親ウィンドウ。</param>
        /// <param name="message">メッセージ。</param>
        /// <param name="caption">キャプション。</param>
        /// <returns>「はい」が選択された場合は true。</returns>
        public bool ShowConfirmMessage(IWin32Window owner, string message, string caption)
        {
            return Show(owner, message, caption, DialogResult.Yes, DialogResult.No) == DialogResult.Yes;
        }

        /// <summary>
        /// 情報メッセージを表示します。
        /// </summary>
        /// <param name="owner">ダイアログの親ウィンドウ。</param>
        /// <param name="message">メッセージ。</param>
        /// <param name="caption">キャプション。</param>
        public void ShowInformationMessage(IWin32Window owner, string message, string caption)
        {
            Show(owner, message, caption, DialogResult.OK);
        }

        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="owner">ダイアログの親ウィンドウ。</param>
        /// <param name="message">メッセージ。</param>
        /// <param name="caption">キャプション。</param>
        public void ShowErrorMessage(IWin32Window owner, string message, string caption)
        {
            Show(owner, message, caption, DialogResult.OK);
        }

        /// <summary>
        /// コンテナに <paramref name="dialogName"/> の名前で登録された <see cref="IMessageDialog"/> のフォームでメッセージを表示します。
        /// </summary>
        /// <param name="dialogName">ダイアログの登録名。</param>
        /// <param name="owner">ダイアログの親ウィンドウ。</param>
        /// <param name="message">メッセージ。</param>
        /// <param name="caption">キャプション。</param>
        /// <returns>利用者が選択したボタン。</returns>
        public DialogResult ShowMessage(string dialogName, IWin32Window owner, string message, string caption)
        {
            IMessageDialog dialog = UnityContainerUtility.Resolve<IMessageDialog>(this.Container, dialogName);
            return ShowDialog((Form)dialog, dialog, owner, message, caption);
        }

        /// <summary>
        /// 指定したボタンを持つ <see cref="MessageDialog"/> でメッセージを表示します。
        /// </summary>
        private static DialogResult Show(IWin32Window owner, string message, string caption, params DialogResult[] buttons)
        {
            MessageDialog dialog = new MessageDialog();
            dialog.SetButtons(buttons);
            return ShowDialog(dialog, dialog, owner, message, caption);
        }

        /// <summary>
        /// ダイアログにメッセージとキャプションを設定してモーダルで表示し、閉じた後に破棄します。
        /// </summary>
        private static DialogResult ShowDialog(Form form, IMessageDialog dialog, IWin32Window owner, string message, string caption)
        {
            using (form)
            {
                dialog.Message = message;
                form.Text = caption;
                return form.ShowDialog(owner);
            }
        }
    }
}
