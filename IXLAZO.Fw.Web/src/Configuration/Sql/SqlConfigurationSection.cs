using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.Sql {
    /// <summary>
    /// SQL設定のセクション定義クラスです。
    /// </summary>
    /// <remarks>
    /// SQL文は &lt;files&gt; に列挙した外部設定ファイルに記述します。
    /// </remarks>
    public class SqlConfigurationSection : ExternalConfigurationSection<SqlElement> {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SqlConfigurationSection() : base("sql", element => element.Name) { }

        /// <summary>
        /// SQL定義情報のコレクション。
        /// </summary>
        public ExternalElementCollection<SqlElement> Sqls {
            get { return Elements; }
        }

        /// <summary>
        /// 外部設定ファイルからSQL定義情報を読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        public void CreateSqlElements() {
            LoadElements();
        }
    }
}
