/*
 * Builds a fixed-size message dialog in code: a one-column table holds the message label in row 0
 * and a right-to-left button panel in row 1, and the form sizes itself to fit. Message reads and
 * writes the label text. SetButtons replaces the buttons and picks the accept and cancel buttons.
 * A caller shows the form modally and reads the DialogResult of the clicked button.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.MessageNotification
{
    /// <summary>
    /// メッセージとボタンだけを持つ、標準のメッセージダイアログです。
    /// </summary>
    public class MessageDialog : Form, IMessageDialog
    {
        /// <summary>
        /// メッセージを表示するラベル。
        /// </summary>
        private readonly Label _messageLabel;

        /// <summary>
        /// ボタンを配置するパネル。
        /// </summary>
        private readonly FlowLayoutPanel _buttonPanel;

        /// <summary>
        /// 「OK」ボタンだけを持つ <see cref="MessageDialog"/> のインスタンスを初期化します。
        /// </summary>
        public MessageDialog()
        {
            // Layout stays suspended until ResumeLayout(true) at the end, so all controls are laid
            // out once.
            this.SuspendLayout();
            _messageLabel = new Label();
            _messageLabel.AutoSize = true;
            // Width is capped at 480 pixels and height 0 means no limit, so long messages wrap
            // instead of widening the dialog.
            _messageLabel.MaximumSize = new Size(480, 0);
            _messageLabel.Margin = new Padding(0, 0, 0, 12);

            // 右から左に並べるため、ボタンは逆順に追加する
            _buttonPanel = new FlowLayoutPanel();
            _buttonPanel.AutoSize = true;
            _buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            _buttonPanel.Anchor = AnchorStyles.Right;
            _buttonPanel.Margin = Padding.Empty;

            TableLayoutPanel layout = new TableLayoutPanel();
            layout.AutoSize = true;
            layout.ColumnCount = 1;
            layout.Padding = new Padding(12);
            layout.Controls.Add(_messageLabel, 0, 0);
            layout.Controls.Add(_buttonPanel, 0, 1);

            this.Controls.Add(layout);
            this.AutoSize = true;
            // GrowAndShrink makes the form fit the table exactly and stops the user from resizing
            // it.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // A dialog used without calling SetButtons still has an OK button that closes it.
            this.SetButtons(DialogResult.OK);
            this.ResumeLayout(true);
        }

        /// <summary>
        /// 表示するメッセージを取得または設定します。
        /// </summary>
        public string Message
        {
            get { return _messageLabel.Text; }
            set { _messageLabel.Text = value; }
        }

        /// <summary>
        /// 表示するボタンを設定します。
        /// 最初のボタンが既定のボタン、最後のボタンがキャンセル時のボタンになります。
        /// </summary>
        /// <param name="results">ボタンが返す <see cref="DialogResult"/> の並び。</param>
        public void SetButtons(params DialogResult[] results)
        {
            _buttonPanel.Controls.Clear();
            // Adding from last to first in a right-to-left flow puts the buttons in array order
            // from left to right. For (Yes, No), No is added first and sits rightmost, Enter picks
            // Yes and Esc picks No. With a single button, i is both 0 and Length-1, so it is both
            // the accept and the cancel button.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                button.Text = GetButtonText(results[i]);
                button.DialogResult = results[i];
                _buttonPanel.Controls.Add(button);
                if (i == 0)
                {
                    this.AcceptButton = button;
                }
                if (i == results.Length - 1)
                {
                    this.CancelButton = button;
                }
            }
        }

        /// <summary>
        /// ボタンの表示名を取得します。
        /// </summary>
        /// <param name="result">ボタンが返す <see cref="DialogResult"/>。</param>
        /// <returns>ボタンの表示名。</returns>
        private static string GetButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Abort:
                    return DisplayResources.MessageDialogButtonAbort;
                case DialogResult.Cancel:
                    return DisplayResources.MessageDialogButtonCancel;
                case DialogResult.Ignore:
                    return DisplayResources.MessageDialogButtonIgnore;
                case DialogResult.No:
                    return DisplayResources.MessageDialogButtonNo;
                case DialogResult.Retry:
                    return DisplayResources.MessageDialogButtonRetry;
                case DialogResult.Yes:
                    return DisplayResources.MessageDialogButtonYes;
                // OK, None and any other value not listed show the OK text. The button still
                // returns its own DialogResult.
                default:
                    return DisplayResources.MessageDialogButtonOK;
            }
        }
    }
}
