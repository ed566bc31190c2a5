using System.ComponentModel;
using System.Windows.Forms;
using Ixlazo.Windows.Forms.Controls;

namespace WindowsClient
{
    /// <summary>
    /// 起動時に表示するフォームです。コンボボックスとリストボックスの選択肢を
    /// <see cref="SelectableValuesProvider"/> が選択値カテゴリ "Fruits" から設定します。
    /// </summary>
    public class StartForm : Form
    {
        private IContainer components;
        private Label fruitLabel;
        private ComboBox fruitComboBox;
        private ListBox fruitListBox;
        private SelectableValuesProvider selectableValuesProvider;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public StartForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームのレイアウトを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.fruitLabel = new Label();
            this.fruitComboBox = new ComboBox();
            this.fruitListBox = new ListBox();
            this.selectableValuesProvider = new SelectableValuesProvider(this.components);
            ((ISupportInitialize)this.selectableValuesProvider).BeginInit();
            this.SuspendLayout();
            // 
            // fruitLabel
            // 
            this.fruitLabel.AutoSize = true;
            this.fruitLabel.Location = new System.Drawing.Point(12, 15);
            this.fruitLabel.Name = "fruitLabel";
            this.fruitLabel.Text = "果物";
            // 
            // fruitComboBox
            // 
            this.fruitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fruitComboBox.Location = new System.Drawing.Point(60, 12);
            this.fruitComboBox.Name = "fruitComboBox";
            this.fruitComboBox.Size = new System.Drawing.Size(200, 20);
            this.selectableValuesProvider.SetSelectableCategoryName(this.fruitComboBox, "Fruits");
            // 
            // fruitListBox
            // 
            this.fruitListBox.Location = new System.Drawing.Point(60, 44);
            this.fruitListBox.Name = "fruitListBox";
            this.fruitListBox.Size = new System.Drawing.Size(200, 80);
            this.selectableValuesProvider.SetSelectableCategoryName(this.fruitListBox, "Fruits");
            // 
            // selectableValuesProvider
            // 
            this.selectableValuesProvider.TargetControl = this;
            // 
            // StartForm
            // 
            this.ClientSize = new System.Drawing.Size(280, 140);
            this.Controls.Add(this.fruitLabel);
            this.Controls.Add(this.fruitComboBox);
            this.Controls.Add(this.fruitListBox);
            this.Name = "StartForm";
            this.Text = "Ixlazo Windows Client";
            ((ISupportInitialize)this.selectableValuesProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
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
