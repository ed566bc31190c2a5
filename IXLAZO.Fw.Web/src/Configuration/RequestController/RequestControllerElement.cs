using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.RequestController {
    /// <summary>
    /// 共通コントローラ定義情報のエレメントクラスです。
    /// </summary>
    /// <remarks>
    /// &lt;controller name="..." type="..." /&gt; の形式で記述します。
    /// </remarks>
    public sealed class RequestControllerElement : ConfigurationElement {
        /// <summary> 共通コントローラ名の属性名 </summary>
        private const string NAME_ATTRIBUTE_NAME = "name";
        /// <summary> 共通コントローラの型名の属性名 </summary>
        private const string TYPE_ATTRIBUTE_NAME = "type";

        /// <summary>
        /// 共通コントローラを特定するグローバルに一意なID。
        /// </summary>
        [ConfigurationProperty(NAME_ATTRIBUTE_NAME, IsRequired = true, IsKey = true)]
        public string Name {
            get { return (string)this[NAME_ATTRIBUTE_NAME]; }
        }

        /// <summary>
        /// 共通コントローラの型名。
        /// </summary>
        [ConfigurationProperty(TYPE_ATTRIBUTE_NAME, IsRequired = true)]
        public string Type {
            get { return (string)this[TYPE_ATTRIBUTE_NAME]; }
        }
    }
}
