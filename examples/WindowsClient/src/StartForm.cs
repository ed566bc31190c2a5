/*
 * Start form that works through one validatable ViewData. The name box writes to ViewData.Name on
 * every change, and each write raises PropertyChanged, which refreshes the ErrorProvider from the
 * validation errors. The greet button runs GreetingLogic.Greet through greetWorker, using the
 * lock, completion and progress members that this form implements. The service button calls the
 * WCF contract synchronously. The forward button opens the "Second" form modally and, when it
 * closes, shows the Message that was copied back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using Ixlazo.BizLogic;
using Ixlazo.ExceptionHandling;
using Ixlazo.ServiceModel;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms;
using Ixlazo.Windows.Forms.Controls;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.Events.ProcessComponents;
using Ixlazo.Windows.Forms.FormForward;
using Ixlazo.Windows.ViewModel.Validation;

namespace WindowsClient
{
    /// <summary>
    /// 起動時に表示するフォームです。コンボボックスとリストボックスの選択肢を
    /// <see cref="SelectableValuesProvider"/> が選択値カテゴリ "Fruits" から設定します。
    /// 挨拶ボタンは <see cref="EventProcessWorker"/> でクライアント側のビジネスロジックを、
    /// サービスボタンは "WcfChannel" 実行器で examples/ServiceHost の挨拶サービスを呼び出し、
    /// 次の画面ボタンは <see cref="FormForwarder"/> で画面ID "Second" へ遷移します。
    /// 名前の検証エラーは入力のたびに <see cref="ErrorProvider"/> で表示し、挨拶ボタンでは検証エラーがあると実行しません。
    /// </summary>
    public class StartForm : Form, IEventProcCompFormLocker, IEventProcCompCompletionHandler,
        IEventProcCompProgressChangedHandler
    {
        private IContainer components;
        private Label fruitLabel;
        private ComboBox fruitComboBox;
        private ListBox fruitListBox;
        private SelectableValuesProvider selectableValuesProvider;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Button greetButton;
        private Button serviceButton;
        private Button forwardButton;
        private Label messageLabel;
        private ProgressBar progressBar;
        private EventProcessWorker greetWorker;
        private FormForwarder formForwarder;
        private ErrorProvider errorProvider;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public StartForm()
        {
            // ViewData must exist before InitializeComponent, which binds nameTextBox to
            // this.ViewData. It comes from CreateViewData rather than new, so that property sets
            // are validated.
            ViewData = ValidatableViewDataManager.CreateViewData<GreetingViewData>();
            InitializeComponent();
            // The handler is attached after InitializeComponent, once errorProvider and
            // nameTextBox exist.
            ViewData.PropertyChanged += new PropertyChangedEventHandler(this.ViewData_PropertyChanged);
        }

        /// <summary>
        /// ビュー データを取得します。
        /// </summary>
        public GreetingViewData ViewData { get; private set; }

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
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.greetButton = new Button();
            this.serviceButton = new Button();
            this.forwardButton = new Button();
            this.messageLabel = new Label();
            this.progressBar = new ProgressBar();
            this.greetWorker = new EventProcessWorker(this.components);
            this.formForwarder = new FormForwarder(this.components);
            this.errorProvider = new ErrorProvider(this.components);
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
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 135);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "名前";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(60, 132);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(200, 20);
            this.nameTextBox.DataBindings.Add("Text", this.ViewData, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            // 
            // greetButton
            // 
            this.greetButton.Location = new System.Drawing.Point(12, 160);
            this.greetButton.Name = "greetButton";
            this.greetButton.Size = new System.Drawing.Size(80, 23);
            this.greetButton.Text = "挨拶";
            this.greetButton.Click += new EventHandler(this.greetButton_Click);
            // 
            // serviceButton
            // 
            this.serviceButton.Location = new System.Drawing.Point(98, 160);
            this.serviceButton.Name = "serviceButton";
            this.serviceButton.Size = new System.Drawing.Size(80, 23);
            this.serviceButton.Text = "サービス";
            this.serviceButton.Click += new EventHandler(this.serviceButton_Click);
            // 
            // forwardButton
            // 
            this.forwardButton.Location = new System.Drawing.Point(184, 160);
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.Size = new System.Drawing.Size(80, 23);
            this.forwardButton.Text = "次の画面";
            this.forwardButton.Click += new EventHandler(this.forwardButton_Click);
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(12, 192);
            this.messageLabel.Name = "messageLabel";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 214);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(252, 12);
            // 
            // greetWorker
            // 
            this.greetWorker.TargetControl = this;
            this.greetWorker.BizLogicExecution = new BizLogicExecutionInfo(
                new BizLogicInfo("ClientBizLogic", typeof(GreetingLogic), null, "Greet"));
            // 
            // formForwarder
            // 
            this.formForwarder.TargetControl = this;
            this.formForwarder.ForwardFormClosed += new EventHandler<ForwardFormClosedEventArgs>(this.formForwarder_ForwardFormClosed);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            // 
            // StartForm
            // 
            this.ClientSize = new System.Drawing.Size(280, 238);
            this.Controls.Add(this.fruitLabel);
            this.Controls.Add(this.fruitComboBox);
            this.Controls.Add(this.fruitListBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.greetButton);
            this.Controls.Add(this.serviceButton);
            this.Controls.Add(this.forwardButton);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.progressBar);
            this.Name = "StartForm";
            this.Text = "Ixlazo Windows Client";
            ((ISupportInitialize)this.selectableValuesProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 名前が設定されたときに、その検証エラーのメッセージを表示します。検証エラーがなければ消去します。
        /// </summary>
        private void ViewData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
                // All errors for Name are joined with newlines. With no errors the string is
                // empty, which clears the icon. For example, 7 hiragana take 21 UTF-8 bytes, which
                // is over the 20-byte limit, so one message is shown.
                this.errorProvider.SetError(this.nameTextBox, string.Join(Environment.NewLine,
                    ViewData.ValidationErrors.Where(error => error.PropertyName == "Name").Select(error => error.Message)));
            }
        }

        /// <summary>
        /// クライアント側のビジネスロジックで挨拶文を作成します。
        /// </summary>
        private void greetButton_Click(object sender, EventArgs e)
        {
            // This returns at once. The message is shown later in HandleCompletion.
            this.greetWorker.RunWorkerAsync();
        }

        /// <summary>
        /// examples/ServiceHost の挨拶サービスを "WcfChannel" 実行器で呼び出します。
        /// 業務エラーはサービスからの <see cref="IxlazoSoapFault"/> のメッセージを表示し、
        /// 通信エラー(サービスが起動していない場合など)はイベント処理と同じ例外処理ポリシーで通知します。
        /// </summary>
        private void serviceButton_Click(object sender, EventArgs e)
        {
            // "GreetingService" names the client endpoint, and ViewData.Name is passed as the
            // single argument of Greet.
            BizLogicInfo info = new BizLogicInfo("WcfChannel", typeof(IGreetingService), "GreetingService", "Greet");
            try
            {
                // The call blocks the UI thread and does not go through LockForm.
                ViewData.Message = (string)BizLogicManager.ExecuteBizLogic(
                    UnityManager.GetApplicationContainer(FormUtility.GetFormAssemblyName(this)), info, ViewData.Name);
            }
            catch (FaultException<IxlazoSoapFault> ex)
            {
                // Only the first error message of the fault is shown.
                ViewData.Message = ex.Detail.ErrorMessages[0].Message;
            }
            catch (CommunicationException ex)
            {
                ExceptionManager.HandleException(ex, DefaultErrorHandler.ExceptionPolicyName);
                // Returning leaves the label unchanged after a communication error.
                return;
            }
            this.messageLabel.Text = ViewData.Message;
        }

        /// <summary>
        /// 画面ID "Second" の画面へ、ビュー データをプロパティ名で対応付けて遷移します。
        /// </summary>
        private void forwardButton_Click(object sender, EventArgs e)
        {
            this.formForwarder.Forward("Second", FormForwardType.ShowWindowModal, null);
        }

        /// <summary>
        /// 遷移先から戻ったときに、コピーされたメッセージを表示します。
        /// </summary>
        private void formForwarder_ForwardFormClosed(object sender, ForwardFormClosedEventArgs e)
        {
            // By now Message holds the value set by SecondForm's back button.
            this.messageLabel.Text = ViewData.Message;
        }

        #region IEventProcComp* メンバー

        /// <summary>
        /// イベント処理の間、フォームをロックします。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        public void LockForm(EventProcessContext context)
        {
            // Disabling the whole form while the worker runs blocks repeated clicks.
            Enabled = false;
        }

        /// <summary>
        /// フォームのロックを解除します。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        public void UnlockForm(EventProcessContext context)
        {
            Enabled = true;
        }

        /// <summary>
        /// 応答データが反映されたメッセージを表示します。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="result">イベント処理の結果。</param>
        /// <param name="exception">処理中に発生した例外。発生しなかった場合は null。</param>
        public void HandleCompletion(EventProcessContext context, EventProcessResult result, Exception exception)
        {
            // The exception is not inspected, so after a failure the label shows whatever Message
            // holds, which may be the previous value.
            this.messageLabel.Text = ViewData.Message;
        }

        /// <summary>
        /// 進捗状況を表示します。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="eventArgs">進捗状況の変化に関する情報。</param>
        public void HandleProgressChanged(EventProcessContext context, ProgressChangedEventArgs eventArgs)
        {
            // The value must lie within the bar's default range of 0 to 100, or the assignment
            // throws.
            this.progressBar.Value = eventArgs.ProgressPercentage;
        }

        #endregion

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
