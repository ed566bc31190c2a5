namespace Ixlazo.Server.ServiceModel.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して、自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、次に /str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Terasolna.Tools.MessageResourcesBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class MessageResources {
        
        /// <summary>
        /// このクラスが使用するキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResourceManager Manager {
            get {
                return _manager;
            }
        }

        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelBaseAddressesNotSupported の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelBaseAddressesNotSupported {
            get {
                return Manager.GetMessageResource("ErrorServiceModelBaseAddressesNotSupported");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelBindingConfigurationNotFound の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelBindingConfigurationNotFound {
            get {
                return Manager.GetMessageResource("ErrorServiceModelBindingConfigurationNotFound");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelBindingNotFound の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelBindingNotFound {
            get {
                return Manager.GetMessageResource("ErrorServiceModelBindingNotFound");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelBizLogicFailed の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelBizLogicFailed {
            get {
                return Manager.GetMessageResource("ErrorServiceModelBizLogicFailed");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelEndpointBehaviorNotFound の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelEndpointBehaviorNotFound {
            get {
                return Manager.GetMessageResource("ErrorServiceModelEndpointBehaviorNotFound");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelExtensionSetupFailed の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelExtensionSetupFailed {
            get {
                return Manager.GetMessageResource("ErrorServiceModelExtensionSetupFailed");
            }
        }

        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelInvalidBindingType の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelInvalidBindingType {
            get {
                return Manager.GetMessageResource("ErrorServiceModelInvalidBindingType");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelInvalidEndpointBehaviorType の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelInvalidEndpointBehaviorType {
            get {
                return Manager.GetMessageResource("ErrorServiceModelInvalidEndpointBehaviorType");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelInvalidServiceBehaviorType の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelInvalidServiceBehaviorType {
            get {
                return Manager.GetMessageResource("ErrorServiceModelInvalidServiceBehaviorType");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelReflectionInvocationFailed の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelReflectionInvocationFailed {
            get {
                return Manager.GetMessageResource("ErrorServiceModelReflectionInvocationFailed");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelServiceBehaviorNotFound の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelServiceBehaviorNotFound {
            get {
                return Manager.GetMessageResource("ErrorServiceModelServiceBehaviorNotFound");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelServiceContractDuplicated の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelServiceContractDuplicated {
            get {
                return Manager.GetMessageResource("ErrorServiceModelServiceContractDuplicated");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelServiceContractNotFound の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelServiceContractNotFound {
            get {
                return Manager.GetMessageResource("ErrorServiceModelServiceContractNotFound");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelUnexpectedError の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelUnexpectedError {
            get {
                return Manager.GetMessageResource("ErrorServiceModelUnexpectedError");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ErrorServiceModelValidationFailed の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorServiceModelValidationFailed {
            get {
                return Manager.GetMessageResource("ErrorServiceModelValidationFailed");
            }
        }

        /// <summary>
        ///   ルックアップ Resources.ServiceModelBaseAddressesNotFound の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ServiceModelBaseAddressesNotFound {
            get {
                return Manager.GetMessageResource("ServiceModelBaseAddressesNotFound");
            }
        }

        private static Ixlazo.Text.MessageResourceManager _manager = new Ixlazo.Text.MessageResourceManager(typeof(Resources));
    }
}
