using System.Configuration;
using System.Xml;
using IXLAZO.Fw.Common.Configuration;

namespace IXLAZO.Fw.Web.Configuration.Page {
    /// <summary>
    /// 画面設定のセクション定義クラスです。
    /// </summary>
    /// <remarks>
    /// 画面ごとの設定は &lt;files&gt; に列挙した外部設定ファイルに記述します。
    /// </remarks>
    public class PageConfigurationSection : ConfigurationSection {
        /// <summary> 外部設定ファイルのエレメント名。 </summary>
        private const string FILES_ELEMENT_NAME = "files";

        /// <summary>画面設定情報のコレクション(パスの大文字小文字は区別しない)。</summary>
        private readonly ExternalElementCollection<PageElement> _pages
            = new ExternalElementCollection<PageElement>("page", element => element.Path.ToUpperInvariant());

        /// <summary>
        /// 外部設定ファイルのコレクション。
        /// </summary>
        [ConfigurationProperty(FILES_ELEMENT_NAME, IsRequired = true)]
        public FileElementCollection Files {
            get { return (FileElementCollection)base[FILES_ELEMENT_NAME]; }
        }

        /// <summary>
        /// 画面設定情報を取得します。
        /// </summary>
        /// <param name="pagePath">アプリケーションからの相対パス。</param>
        /// <returns>画面設定情報。定義がない場合は<see langword="null"/>。</returns>
        internal PageElement GetPage(string pagePath) {
            return _pages[pagePath.ToUpperInvariant()];
        }

        /// <summary>
        /// 外部設定ファイルから画面設定情報を読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        public void CreatePageElements() {
            foreach (FileElement file in Files) {
                using (XmlReader reader = file.CreateReader()) {
                    _pages.Load(reader);
                }
            }
        }
    }
}
