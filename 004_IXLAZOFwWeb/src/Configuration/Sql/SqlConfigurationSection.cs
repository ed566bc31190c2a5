using System.Configuration;
using System.Xml;
using IXLAZO.Fw.Common.Configuration;

namespace IXLAZO.Fw.Web.Configuration.Sql {
    /// <summary>
    /// SQL設定のセクション定義クラスです。
    /// </summary>
    /// <remarks>
    /// SQL文は &lt;files&gt; に列挙した外部設定ファイルに記述します。
    /// </remarks>
    public class SqlConfigurationSection : ConfigurationSection {
        /// <summary> 外部設定ファイルのエレメント名。 </summary>
        private const string FILES_ELEMENT_NAME = "files";

        /// <summary>SQL定義情報のコレクション。</summary>
        private readonly ExternalElementCollection<SqlElement> _sqls
            = new ExternalElementCollection<SqlElement>("sql", element => element.Name);

        /// <summary>
        /// 外部設定ファイルのコレクション。
        /// </summary>
        [ConfigurationProperty(FILES_ELEMENT_NAME, IsRequired = true)]
        public FileElementCollection Files {
            get { return (FileElementCollection)base[FILES_ELEMENT_NAME]; }
        }

        /// <summary>
        /// SQL定義情報のコレクション。
        /// </summary>
        public ExternalElementCollection<SqlElement> Sqls {
            get { return _sqls; }
        }

        /// <summary>
        /// 外部設定ファイルからSQL定義情報を読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        public void CreateSqlElements() {
            foreach (FileElement file in Files) {
                using (XmlReader reader = file.CreateReader()) {
                    _sqls.Load(reader);
                }
            }
        }
    }
}
