using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.ExceptionCode {
    /// <summary>
    /// 検査例外・ビジネス例外コード設定のセクション定義クラスです。
    /// </summary>
    /// <remarks>
    /// 例外ごとのコードは &lt;files&gt; に列挙した外部設定ファイルに
    /// &lt;exceptionCode exceptionType="..." code="..." /&gt; の形式で記述します。
    /// </remarks>
    public class ExceptionCodeConfigurationSection : ExternalConfigurationSection<ExceptionCodeElement> {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ExceptionCodeConfigurationSection() : base("exceptionCode", element => element.ExceptionType) { }

        /// <summary>
        /// 外部設定ファイルから検査例外・ビジネス例外コードマッピング情報を読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        public void CreateExceptionCodeElements() {
            LoadElements();
        }
    }
}
