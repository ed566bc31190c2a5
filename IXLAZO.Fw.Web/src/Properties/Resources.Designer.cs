#pragma warning disable 1591

namespace IXLAZO.Fw.Web.Properties {
    /// <summary>
    ///   Class to retrieve string from resource
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXLAZO.Fw.Web.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        ///   Looks up a localized string similar to リダイレクト先 {0} にトークン {1} を付加しました。
        /// </summary>
        internal static string D_SET_TOKEN {
            get {
                return ResourceManager.GetString("D_SET_TOKEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 画面 {0} のトークンを {1} に更新しました。
        /// </summary>
        internal static string D_UPDATE_TOKEN {
            get {
                return ResourceManager.GetString("D_UPDATE_TOKEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} のセクションの型が不正です。型: {1}
        /// </summary>
        internal static string E_CONFIGURATION_INVALID_CAST {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_INVALID_CAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 引数 {0} が空文字列です。
        /// </summary>
        internal static string E_EMPTY_STRING {
            get {
                return ResourceManager.GetString("E_EMPTY_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 不正な画面遷移です。URL: {0}
        /// </summary>
        internal static string E_INVALID_TRANSITION {
            get {
                return ResourceManager.GetString("E_INVALID_TRANSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 引数 {0} の型が不正です。
        /// </summary>
        internal static string E_INVALID_TYPE {
            get {
                return ResourceManager.GetString("E_INVALID_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 引数 {0} が null です。
        /// </summary>
        internal static string E_NULL_ARGUMENT {
            get {
                return ResourceManager.GetString("E_NULL_ARGUMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to セッションがタイムアウトしました。
        /// </summary>
        internal static string E_SESSION_TIMEOUT {
            get {
                return ResourceManager.GetString("E_SESSION_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL {0} が見つかりません。
        /// </summary>
        internal static string E_SQL_STATEMENT_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_SQL_STATEMENT_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} = {1}
        /// </summary>
        internal static string T_CONFIGURATION_LOAD_KEY {
            get {
                return ResourceManager.GetString("T_CONFIGURATION_LOAD_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} の {1} を読み込みました。
        /// </summary>
        internal static string T_CONFIGURATION_LOAD_PARAMETER {
            get {
                return ResourceManager.GetString("T_CONFIGURATION_LOAD_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 共通コントローラ {0} の型 {1} を取得しました。
        /// </summary>
        internal static string T_REQUEST_CONTROLLER_CONFIGURATION_LOAF_PARAMETER {
            get {
                return ResourceManager.GetString("T_REQUEST_CONTROLLER_CONFIGURATION_LOAF_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 共通コントローラ {0} の定義がありません。
        /// </summary>
        internal static string T_REQUEST_CONTROLLER_CONFIGURATION_NOT_LOAF_PARAMETER {
            get {
                return ResourceManager.GetString("T_REQUEST_CONTROLLER_CONFIGURATION_NOT_LOAF_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL {0} を取得しました: {1}
        /// </summary>
        internal static string T_SQL_CONFIGURATION_LOAD_SQL {
            get {
                return ResourceManager.GetString("T_SQL_CONFIGURATION_LOAD_SQL", resourceCulture);
            }
        }
    }
}
