using System.Configuration;
using System.Xml;
using IXLAZO.Fw.Common.Configuration;

namespace IXLAZO.Fw.Web.Configuration.ExceptionCode {
    /// <summary>
    /// 検査例外・ビジネス例外コード設定のセクション定義クラスです。
    /// </summary>
    /// <remarks>
    /// 例外ごとのコードは &lt;files&gt; に列挙した外部設定ファイルに
    /// &lt;exceptionCode exceptionType="..." code="..." /&gt; の形式で記述します。
    /// </remarks>
    public class ExceptionCodeConfigurationSection : ConfigurationSection {
        /// <summary> 外部設定ファイルのエレメント名。 </summary>
        private const string FILES_ELEMENT_NAME = "files";

        /// <summary>検査例外・ビジネス例外コードマッピング情報のコレクション。</summary>
        private readonly ExternalElementCollection<ExceptionCodeElement> _exceptionCodes
            = new ExternalElementCollection<ExceptionCodeElement>("exceptionCode", element => element.ExceptionType);

        /// <summary>
        /// 外部設定ファイルのコレクション。
        /// </summary>
        [ConfigurationProperty(FILES_ELEMENT_NAME, IsRequired = true)]
        public FileElementCollection Files {
            get { return (FileElementCollection)base[FILES_ELEMENT_NAME]; }
        }

        /// <summary>
        /// 検査例外・ビジネス例外コードマッピング情報のコレクション。
        /// </summary>
        public ExternalElementCollection<ExceptionCodeElement> ExceptionCodes {
            get { return _exceptionCodes; }
        }

        /// <summary>
        /// 外部設定ファイルから検査例外・ビジネス例外コードマッピング情報を読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        public void CreateExceptionCodeElements() {
            foreach (FileElement file in Files) {
                using (XmlReader reader = file.CreateReader()) {
                    _exceptionCodes.Load(reader);
                }
            }
        }
    }
}
