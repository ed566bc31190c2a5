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
        ///   ルックアップ Resources.ServiceModelBizLogicFailed の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ServiceModelBizLogicFailed {
            get {
                return Manager.GetMessageResource("ServiceModelBizLogicFailed");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ServiceModelUnexpectedError の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ServiceModelUnexpectedError {
            get {
                return Manager.GetMessageResource("ServiceModelUnexpectedError");
            }
        }
        
        /// <summary>
        ///   ルックアップ Resources.ServiceModelValidationFailed の、型指定されたメッセージ リソースを返します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ServiceModelValidationFailed {
            get {
                return Manager.GetMessageResource("ServiceModelValidationFailed");
            }
        }

        private static Ixlazo.Text.MessageResourceManager _manager = new Ixlazo.Text.MessageResourceManager(typeof(DisplayResources));
    }
}
