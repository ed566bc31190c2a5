namespace Ixlazo.Windows.Forms.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DisplayResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DisplayResources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ixlazo.Windows.Forms.Properties.DisplayResources", typeof(DisplayResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   システムエラーによるイベント処理(Events)エラーダイアログのキャプション を調査します。
        /// </summary>
        internal static string EventsBizLogicErrorDialogCaption {
            get {
                return ResourceManager.GetString("EventsBizLogicErrorDialogCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   イベント処理実行の確認(Events)確認ダイアログのキャプション を調査します。
        /// </summary>
        internal static string EventsCancelConfirmationDialogCaption {
            get {
                return ResourceManager.GetString("EventsCancelConfirmationDialogCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセルしますか？ (Events)確認ダイアログのメッセージ を調査します。
        /// </summary>
        internal static string EventsCancelConfirmationDialogMessage {
            get {
                return ResourceManager.GetString("EventsCancelConfirmationDialogMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理が中断されました。 情報ダイアログのメッセージ を調査します。
        /// </summary>
        internal static string EventsCanceledDialogMessage {
            get {
                return ResourceManager.GetString("EventsCanceledDialogMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーバへの接続に失敗しました。クライアントアプリケーションの処理を継続できません。(ExceptionHandling)サーバ接続エラーメッセージ を調査します。
        /// </summary>
        internal static string ExceptionHandlingCommunicationFailed {
            get {
                return ResourceManager.GetString("ExceptionHandlingCommunicationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーバとの通信がタイムアウトしました。クライアントアプリケーションの処理を継続できません。(ExceptionHandling)タイムアウトエラーメッセージ を調査します。
        /// </summary>
        internal static string ExceptionHandlingCommunicationTimedOut {
            get {
                return ResourceManager.GetString("ExceptionHandlingCommunicationTimedOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   予期せぬエラーが発生しました。 (ExceptionHandling)システムエラーダイアログのメッセージ (処理中に例外の実装クラスが見つからなかった場合に表示するメッセージを記述します。) を調査します。
        /// </summary>
        internal static string ExceptionHandlingInitializationFailed {
            get {
                return ResourceManager.GetString("ExceptionHandlingInitializationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   予期せぬエラーが発生しました。 (ExceptionHandling)システムエラーダイアログのメッセージ (回復不能なエラーのメッセージを記述します。) を調査します。
        /// </summary>
        internal static string ExceptionHandlingUnexpectedError {
            get {
                return ResourceManager.GetString("ExceptionHandlingUnexpectedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   予期せぬサーバから例外が送出されました。 (ExceptionHandling)システムエラーダイアログのメッセージ (ビジネスロジックからサーバ側で管轄している回復不能な非同期呼び出し中の例外を送出された場合に表示します。) を調査します。
        /// </summary>
        internal static string ExceptionHandlingUnexpectedServerError {
            get {
                return ResourceManager.GetString("ExceptionHandlingUnexpectedServerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   予期せぬサーバから例外が送出されました。 (ExceptionHandling)システムエラーダイアログのメッセージ を調査します。
        /// </summary>
        internal static string ExceptionHandlingUnexpectedServerErrorWithDetail {
            get {
                return ResourceManager.GetString("ExceptionHandlingUnexpectedServerErrorWithDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中止(&amp;A) (MessageDialog)確認ダイアログのボタン名 を調査します。
        /// </summary>
        internal static string MessageDialogButtonAbort {
            get {
                return ResourceManager.GetString("MessageDialogButtonAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル (MessageDialog)確認ダイアログのボタン名 を調査します。
        /// </summary>
        internal static string MessageDialogButtonCancel {
            get {
                return ResourceManager.GetString("MessageDialogButtonCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無視(&amp;I) (MessageDialog)確認ダイアログのボタン名 を調査します。
        /// </summary>
        internal static string MessageDialogButtonIgnore {
            get {
                return ResourceManager.GetString("MessageDialogButtonIgnore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   いいえ(&amp;N) (MessageDialog)確認ダイアログのボタン名 を調査します。
        /// </summary>
        internal static string MessageDialogButtonNo {
            get {
                return ResourceManager.GetString("MessageDialogButtonNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK (MessageDialog)情報ダイアログのボタン名 を調査します。
        /// </summary>
        internal static string MessageDialogButtonOK {
            get {
                return ResourceManager.GetString("MessageDialogButtonOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再試行(&amp;R) (MessageDialog)確認ダイアログのボタン名 を調査します。
        /// </summary>
        internal static string MessageDialogButtonRetry {
            get {
                return ResourceManager.GetString("MessageDialogButtonRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はい(&amp;Y) (MessageDialog)確認ダイアログのボタン名 を調査します。
        /// </summary>
        internal static string MessageDialogButtonYes {
            get {
                return ResourceManager.GetString("MessageDialogButtonYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   確認 (MessageDialog)確認ダイアログのキャプション を調査します。
        /// </summary>
        internal static string MessageDialogCaptionConfirm {
            get {
                return ResourceManager.GetString("MessageDialogCaptionConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー (MessageDialog)確認ダイアログのキャプション を調査します。
        /// </summary>
        internal static string MessageDialogCaptionError {
            get {
                return ResourceManager.GetString("MessageDialogCaptionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報 (MessageDialog)確認ダイアログのキャプション を調査します。
        /// </summary>
        internal static string MessageDialogCaptionInformation {
            get {
                return ResourceManager.GetString("MessageDialogCaptionInformation", resourceCulture);
            }
        }
    }
}
