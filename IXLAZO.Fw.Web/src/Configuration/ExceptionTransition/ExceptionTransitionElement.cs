using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.ExceptionTransition {
    /// <summary>
    /// 例外発生時の画面遷移情報のエレメントクラスです。
    /// </summary>
    /// <remarks>
    /// 外部設定ファイルに &lt;exceptionTransition exceptionType="..." path="..." /&gt; の形式で記述します。
    /// </remarks>
    public sealed class ExceptionTransitionElement : ConfigurationElement {
        /// <summary> 例外クラスの属性名 </summary>
        private const string EXCEPTION_TYPE_ATTRIBUTE_NAME = "exceptionType";
        /// <summary> 遷移先画面の属性名 </summary>
        private const string PATH_ATTRIBUTE_NAME = "path";

        /// <summary>
        /// 対象の例外クラス。
        /// </summary>
        [ConfigurationProperty(EXCEPTION_TYPE_ATTRIBUTE_NAME, IsRequired = true, IsKey = true)]
        public string ExceptionType {
            get { return (string)this[EXCEPTION_TYPE_ATTRIBUTE_NAME]; }
        }

        /// <summary>
        /// 遷移先画面のパス。
        /// </summary>
        [ConfigurationProperty(PATH_ATTRIBUTE_NAME, IsRequired = true)]
        public string Path {
            get { return (string)this[PATH_ATTRIBUTE_NAME]; }
        }
    }
}
