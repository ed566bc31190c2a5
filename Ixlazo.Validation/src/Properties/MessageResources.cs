using Ixlazo.Text;

namespace Ixlazo.Validation.Properties
{
    /// <summary>
    ///   ローカライズされた文字列などを検索する、厳密に型指定されたリソース クラス。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Ixritra.Tools.MessageResourcesBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class MessageResources
    {
        private static MessageResourceManager _manager = new MessageResourceManager(typeof(Resources));

        /// <summary>
        /// Gets the _manager
        /// </summary>
        public static MessageResourceManager Manager { get { return _manager; } }

        /// <summary>
        ///   ErrorInvalidArgumentNotGreaterThan メッセージリソースを取得します。
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1643:AvoidPropertiesWhereIndexersBetter", Justification = "for compatible with a former version")]
        public static MessageResource ErrorInvalidArgumentNotGreaterThan
        {
            get
            {
                return Manager.GetMessageResource("ErrorInvalidArgumentNotGreaterThan");
            }
        }

        /// <summary>
        ///   ErrorInvalidArgumentNotGreaterThanAndEqual メッセージリソースを取得します。
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1643:AvoidPropertiesWhereIndexersBetter", Justification = "for compatible with a former version")]
        public static MessageResource ErrorInvalidArgumentNotGreaterThanAndEqual
        {
            get
            {
                return Manager.GetMessageResource("ErrorInvalidArgumentNotGreaterThanAndEqual");
            }
        }

        /// <summary>
        ///   ErrorInvalidArgumentNotSupportedEncoding メッセージリソースを取得します。
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1643:AvoidPropertiesWhereIndexersBetter", Justification = "for compatible with a former version")]
        public static MessageResource ErrorInvalidArgumentNotSupportedEncoding
        {
            get
            {
                return Manager.GetMessageResource("ErrorInvalidArgumentNotSupportedEncoding");
            }
        }

        /// <summary>
        ///   ErrorInvalidPropertyDateFormat メッセージリソースを取得します。
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1643:AvoidPropertiesWhereIndexersBetter", Justification = "for compatible with a former version")]
        public static MessageResource ErrorInvalidPropertyDateFormat
        {
            get
            {
                return Manager.GetMessageResource("ErrorInvalidPropertyDateFormat");
            }
        }

        /// <summary>
        ///   ErrorInvalidPropertyNumberFormat メッセージリソースを取得します。
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1643:AvoidPropertiesWhereIndexersBetter", Justification = "for compatible with a former version")]
        public static MessageResource ErrorInvalidPropertyNumberFormat
        {
            get
            {
                return Manager.GetMessageResource("ErrorInvalidPropertyNumberFormat");
            }
        }
    }
}
