using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixlazo.ExceptionHandling;
using Ixlazo.Initialization;
using Ixlazo.Unity;

using Microsoft.Practices.Unity;


namespace Ixlazo.Windows.Forms
{
    /// <summary>
    /// A form that initializes the platform and shows the initial form.
    /// This form only should be used at startup.
    /// </summary>
    public class IxlazoStartupForm : Form
    {
        #region 変数定義

        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region フォーム処理

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public IxlazoStartupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームのレイアウトを初期化する。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IxlazoStartupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(120, 0);
            this.ControlBox = false;
            this.Location = new System.Drawing.Point(-128, -27);
            this.Name = "IxlazoStartupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Ixlazo Startup";
            this.Load += new System.EventHandler(this.IxlazoStartupForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// フォームの読込処理
        /// </summary>
        /// <param name="sender">
        /// イベント送信者。
        /// </param>
        /// <param name="e">
        /// イベント引数。
        /// </param>
        private void IxlazoStartupForm_Load(object sender, EventArgs e)
        {
            // Skips the hiding and the framework startup when the form is opened in the designer.
            if (this.DesignMode == false)
            {
                // 非表示にして初期画面を表示する
                this.BeginInvoke(new MethodInvoker(this.Hide));
                // Both calls are queued, so they run in this order after Load returns.
                // ShowStartForm then runs on the UI thread once this form has finished loading.
                this.BeginInvoke(new MethodInvoker(ShowStartForm));
            }
        }

        #endregion

        #region フォームユーザー処理

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        /// <param name="disposing">
        /// dispose すべき場合は true。
        /// それ以外の場合は false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 起動時に画面を表示する機能
        /// </summary>
        private void ShowStartForm()
        {
            // The exit handler is registered before Run, so IxlazoFramework.Exit is called at
            // application exit even when a later step fails.
            try
            {
                // アプリケーション終了イベントにハンドラを登録
                Application.ApplicationExit += new EventHandler(this.Application_ApplicationExit);

                // 初期化
                IxlazoFramework.IsLazyInitialization = true;
                IxlazoFramework.Run();

                // 初期画面の取得
                IUnityContainer container = UnityManager.GetBootstrapContainer();
                // The type registered as "StartFormType" must derive from Form and have a public
                // parameterless constructor. Otherwise the "as Form" cast gives null and the next
                // call throws, which is caught below.
                Type startFormType = UnityContainerUtility.Resolve<Type>(container, "StartFormType");

                // 初期画面の作成
                Form startupForm = Activator.CreateInstance(startFormType) as Form;

                // 起動画面表示後のイベントを登録する
                startupForm.Shown += new EventHandler(StartFormShown);

                // 画面がクローズされた時に、本フォームをクローズして完了する
                startupForm.FormClosed += new FormClosedEventHandler(StartFormClosed);

                // 初期画面を表示
                startupForm.Show();
            }
            catch (Exception ex)
            {
                // On failure no start form is shown, and this hidden form stays open.
                ExceptionManager.HandleException(ex, "InitializationFailure");
            }
        }

        /// <summary>
        /// 起動時画面表示後に初期化処理をバックグラウンドで実行するイベント
        /// </summary>
        /// <param name="sender">
        /// イベント送信者。
        /// </param>
        /// <param name="e">
        /// イベント引数。
        /// </param>
        private void StartFormShown(object sender, EventArgs e)
        {
            // 起動時画面表示後、初期化処理を呼び出す
            MethodInvoker invoker = new MethodInvoker(InitializationManager.Initialize);
            // Runs Initialize on a thread-pool thread. The delegate is passed as the async state
            // so the callback can call EndInvoke on it.
            invoker.BeginInvoke(this.CallbackInitialize, invoker);
        }

        /// <summary>
        /// 起動時の処理を非同期で実行するメソッドからの戻りイベント
        /// </summary>
        /// <param name="ar">
        /// 戻りイベント引数。
        /// </param>
        private void CallbackInitialize(IAsyncResult ar)
        {
            MethodInvoker invoker = ar.AsyncState as MethodInvoker;
            try
            {
                // Rethrows any exception from Initialize, so failures reach the handler below
                // instead of being lost.
                invoker.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                // Runs on the background thread, not the UI thread.
                ExceptionManager.HandleException(ex, "InitializationFailure");
            }
        }

        /// <summary>
        /// アプリケーション終了イベント
        /// </summary>
        /// <param name="sender">
        /// イベント送信者。
        /// </param>
        /// <param name="e">
        /// イベント引数。
        /// </param>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            // フレームワークを終了
            IxlazoFramework.Exit();
        }

        /// <summary>
        /// 起動画面クローズ後のイベント処理
        /// 起動時に表示するアプリケーションフォームに登録し、
        /// その画面が終了したら、本画面も終了する
        /// </summary>
        /// <param name="sender">イベント送信者。</param>
        /// <param name="e">イベント引数。</param>
        private void StartFormClosed(object sender, FormClosedEventArgs e)
        {
            // 終了
            this.Close();
        }
        #endregion
    }
}
