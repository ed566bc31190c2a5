using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.ExceptionTransition {
    /// <summary>
    /// 画面遷移設定のセクション定義クラスです。
    /// </summary>
    /// <remarks>
    /// 例外ごとの遷移先は &lt;files&gt; に列挙した外部設定ファイルに記述します。
    /// </remarks>
    public class ExceptionTransitionConfigurationSection : ExternalConfigurationSection<ExceptionTransitionElement> {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ExceptionTransitionConfigurationSection() : base("exceptionTransition", element => element.ExceptionType) { }

        /// <summary>
        /// 外部設定ファイルから画面遷移情報を読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        public void CreateExceptionTransitionElements() {
            LoadElements();
        }
    }
}
