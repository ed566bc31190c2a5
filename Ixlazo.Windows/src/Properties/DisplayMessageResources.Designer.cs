namespace Ixlazo.Windows.Forms.Properties {
    /// <summary>
    ///   表示用メッセージリソース (<see cref="DisplayResources"/>) に、型指定されたメッセージ リソースとしてアクセスするためのクラスです。
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DisplayMessageResources {
        
        /// <summary>
        /// このクラスが使用するキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResourceManager Manager {
            get {
                return _manager;
            }
        }

        /// <summary>
        ///   ルックアップ DisplayResources.ExceptionHandlingCommunicationFailed の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ExceptionHandlingCommunicationFailed {
            get {
                return Manager.GetMessageResource("ExceptionHandlingCommunicationFailed");
            }
        }

        /// <summary>
        ///   ルックアップ DisplayResources.ExceptionHandlingCommunicationTimedOut の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ExceptionHandlingCommunicationTimedOut {
            get {
                return Manager.GetMessageResource("ExceptionHandlingCommunicationTimedOut");
            }
        }

        /// <summary>
        ///   ルックアップ DisplayResources.ExceptionHandlingUnexpectedError の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ExceptionHandlingUnexpectedError {
            get {
                return Manager.GetMessageResource("ExceptionHandlingUnexpectedError");
            }
        }

        /// <summary>
        ///   ルックアップ DisplayResources.ExceptionHandlingUnexpectedServerError の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ExceptionHandlingUnexpectedServerError {
            get {
                return Manager.GetMessageResource("ExceptionHandlingUnexpectedServerError");
            }
        }

        /// <summary>
        ///   ルックアップ DisplayResources.ExceptionHandlingUnexpectedServerErrorWithDetail の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ExceptionHandlingUnexpectedServerErrorWithDetail {
            get {
                return Manager.GetMessageResource("ExceptionHandlingUnexpectedServerErrorWithDetail");
            }
        }

        private static Ixlazo.Text.MessageResourceManager _manager = new Ixlazo.Text.MessageResourceManager(typeof(DisplayResources));
    }
}
