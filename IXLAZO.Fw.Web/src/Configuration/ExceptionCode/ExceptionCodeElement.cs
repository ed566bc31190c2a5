/*
 * Describes one configuration entry that maps an exception type name to a code, held in the
 * required attributes exceptionType and code. The type attribute is marked as the element key, so
 * a collection of these entries can index them by it. The parameterless constructor is what the
 * configuration system uses when it reads entries. The two-argument constructor lets code build an
 * entry directly by writing both attributes through the ConfigurationElement indexer.
 */
using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.ExceptionCode {
    /// <summary>
    /// 検査例外・ビジネス例外コードマッピング情報のエレメントクラスです。
    /// </summary>
    public sealed class ExceptionCodeElement
        : ConfigurationElement {

        // ==== 定数 ====
        /// <summary> 検査例外・ビジネス例外クラスの属性名 </summary>
        private const string EXCEPTION_TYPE_ATTRIBUTE_NAME = "exceptionType";
        /// <summary> 検査例外・ビジネス例外コードの属性名 </summary>
        private const string CODE_ATTRIBUTE_NAME = "code";

        // ==== コンストラクタ ====

        /// <summary>
        /// 検査例外・ビジネス例外コードマッピング情報のエレメント
        /// </summary>
        public ExceptionCodeElement() { }

        /// <summary>
        /// 検査例外・ビジネス例外コードマッピング情報のエレメント生成
        /// </summary>
        /// <param name="exceptionType">検査例外・ビジネス例外のクラスの型</param>
        /// <param name="code">検査例外・ビジネス例外のエラーコード</param>
        public ExceptionCodeElement(string exceptionType, string code) {
            // Both properties are get-only, so values go in through the base indexer. The
            // attribute names used here must be the same constants declared on the properties
            // below, or the values would not land on those properties.
            this[EXCEPTION_TYPE_ATTRIBUTE_NAME] = exceptionType;
            this[CODE_ATTRIBUTE_NAME]           = code;
        }

        // ==== インスタンスプロパティ ====

        /// <summary>
        /// 対象の検査例外・ビジネス例外クラス。
        /// </summary>
        [ConfigurationProperty(EXCEPTION_TYPE_ATTRIBUTE_NAME,
            IsRequired = true, IsKey = true)]
        public string ExceptionType {
            // The direct cast matches the string type of the declared property.
            get { return (string)this[EXCEPTION_TYPE_ATTRIBUTE_NAME]; }
        }

        /// <summary>
        /// 検査例外・ビジネス例外コード。
        /// </summary>
        /// <remarks>
        /// エラーコード入力規約について {半角数字[0-9],半角大文字アルファベット[A-Z],半角スペース} 
        /// </remarks>
        [ConfigurationProperty(CODE_ATTRIBUTE_NAME,
            IsRequired = true)]
        public string Code {
            // Returns the code exactly as configured; the character rule in the remarks is not
            // enforced anywhere in this class.
            get { return (string)this[CODE_ATTRIBUTE_NAME]; }
        }
    }
}
