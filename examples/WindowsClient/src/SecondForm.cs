/*
 * Second screen, opened with screen ID "Second". It shows the Name in ViewData when loaded and,
 * when the back button is clicked, writes a Message into ViewData before closing, so the caller
 * can display it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixlazo.Windows.Forms.FormForward;

namespace WindowsClient
{
    /// <summary>
    /// 起動時のフォームから画面ID "Second" で遷移する 2 番目のフォームです。
    /// ビュー データは遷移するときに遷移元からコピーされ、閉じるときに遷移元へコピーされます。
    /// </summary>
    [ScreenId("Second")]
    public class SecondForm : Form
    {
        private IContainer components;
        private Label nameLabel;
        private Button backButton;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SecondForm()
        {
            // ViewData exists from construction, so it can be filled before the form is shown.
            // Until then Name is null.
            ViewData = new SecondViewData();
            InitializeComponent();
        }

        /// <summary>
        /// ビュー データを取得します。
        /// </summary>
        public SecondViewData ViewData { get; private set; }

        /// <summary>
        /// フォームのレイアウトを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.nameLabel = new Label();
            this.backButton = new Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(12, 44);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(80, 23);
            this.backButton.Text = "戻る";
            this.backButton.Click += new EventHandler(this.backButton_Click);
            // 
            // SecondForm
            // 
            this.ClientSize = new System.Drawing.Size(280, 80);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.backButton);
            this.Name = "SecondForm";
            this.Text = "Second";
            this.Load += new EventHandler(this.SecondForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 遷移元からコピーされた名前を表示します。
        /// </summary>
        private void SecondForm_Load(object sender, EventArgs e)
        {
            // This runs at Load rather than in the constructor, because Name is only set after
            // construction. A null Name shows as "名前: ".
            this.nameLabel.Text = "名前: " + ViewData.Name;
        }

        /// <summary>
        /// 遷移元へ返すメッセージを設定して閉じます。
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            // Message must be set before Close so that it is in ViewData when the data is copied
            // back. For example, Name "Taro" gives "Taro さんが戻りました".
            ViewData.Message = ViewData.Name + " さんが戻りました";
            Close();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
