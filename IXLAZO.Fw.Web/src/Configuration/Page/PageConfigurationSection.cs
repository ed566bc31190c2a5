using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.Page {
    /// <summary>
    /// 画面設定のセクション定義クラスです。
    /// </summary>
    /// <remarks>
    /// 画面ごとの設定は &lt;files&gt; に列挙した外部設定ファイルに記述します。
    /// </remarks>
    public class PageConfigurationSection : ExternalConfigurationSection<PageElement> {
        /// <summary>
        /// コンストラクタ。画面設定情報はパスの大文字小文字を区別しません。
        /// </summary>
        public PageConfigurationSection() : base("page", element => element.Path.ToUpperInvariant()) { }

        /// <summary>
        /// 画面設定情報を取得します。
        /// </summary>
        /// <param name="pagePath">アプリケーションからの相対パス。</param>
        /// <returns>画面設定情報。定義がない場合は<see langword="null"/>。</returns>
        internal PageElement GetPage(string pagePath) {
            return Elements[pagePath.ToUpperInvariant()];
        }

        /// <summary>
        /// 外部設定ファイルから画面設定情報を読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        public void CreatePageElements() {
            LoadElements();
        }
    }
}
