using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.Sql {
    /// <summary>
    /// SQL定義情報のエレメントクラスです。
    /// </summary>
    /// <remarks>
    /// 外部設定ファイルに &lt;sql name="..." statement="..." /&gt; の形式で記述します。
    /// </remarks>
    public sealed class SqlElement : ConfigurationElement {
        /// <summary> SQL名の属性名 </summary>
        private const string NAME_ATTRIBUTE_NAME = "name";
        /// <summary> SQL文の属性名 </summary>
        private const string STATEMENT_ATTRIBUTE_NAME = "statement";

        /// <summary>
        /// SQL文を識別するグローバルに一意なキー。
        /// </summary>
        [ConfigurationProperty(NAME_ATTRIBUTE_NAME, IsRequired = true, IsKey = true)]
        public string Name {
            get { return (string)this[NAME_ATTRIBUTE_NAME]; }
        }

        /// <summary>
        /// SQL文。
        /// </summary>
        [ConfigurationProperty(STATEMENT_ATTRIBUTE_NAME, IsRequired = true)]
        public string Statement {
            get { return (string)this[STATEMENT_ATTRIBUTE_NAME]; }
        }
    }
}
