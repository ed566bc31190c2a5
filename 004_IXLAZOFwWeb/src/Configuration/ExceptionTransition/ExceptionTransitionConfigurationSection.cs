using System.Configuration;
using System.Xml;
using IXLAZO.Fw.Common.Configuration;

namespace IXLAZO.Fw.Web.Configuration.ExceptionTransition {
    /// <summary>
    /// 画面遷移設定のセクション定義クラスです。
    /// </summary>
    /// <remarks>
    /// 例外ごとの遷移先は &lt;files&gt; に列挙した外部設定ファイルに記述します。
    /// </remarks>
    public class ExceptionTransitionConfigurationSection : ConfigurationSection {
        /// <summary> 外部設定ファイルのエレメント名。 </summary>
        private const string FILES_ELEMENT_NAME = "files";

        /// <summary>画面遷移情報のコレクション。</summary>
        private readonly ExternalElementCollection<ExceptionTransitionElement> _exceptionTransitions
            = new ExternalElementCollection<ExceptionTransitionElement>("exceptionTransition", element => element.ExceptionType);

        /// <summary>
        /// 外部設定ファイルのコレクション。
        /// </summary>
        [ConfigurationProperty(FILES_ELEMENT_NAME, IsRequired = true)]
        public FileElementCollection Files {
            get { return (FileElementCollection)base[FILES_ELEMENT_NAME]; }
        }

        /// <summary>
        /// 画面遷移情報のコレクション。
        /// </summary>
        public ExternalElementCollection<ExceptionTransitionElement> ExceptionTransitions {
            get { return _exceptionTransitions; }
        }

        /// <summary>
        /// 外部設定ファイルから画面遷移情報を読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        public void CreateExceptionTransitionElements() {
            foreach (FileElement file in Files) {
                using (XmlReader reader = file.CreateReader()) {
                    _exceptionTransitions.Load(reader);
                }
            }
        }
    }
}
