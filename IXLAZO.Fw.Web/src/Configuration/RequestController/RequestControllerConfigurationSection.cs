/*
 * Declares the section whose required controllers element holds the controller map, and exposes it
 * as a typed RequestControllerCollection.
 */
using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.RequestController {
    /// <summary>
    /// 共通コントローラ定義情報のセクション定義クラスです。
    /// </summary>
    public class RequestControllerConfigurationSection : ConfigurationSection {

        /// <summary> 共通コントローラのエレメント名。 </summary>
        private const string CONTROLLERS_ELEMENT_NAME = "controllers";

        /// <summary>
        /// 共通コントローラ定義情報のセクション定義クラスです。
        /// </summary>
        public RequestControllerConfigurationSection() { }
        /// <summary>
        /// 共通コントローラ定義情報のセクション
        /// </summary>
        [ConfigurationProperty(CONTROLLERS_ELEMENT_NAME,
            IsDefaultCollection=false, IsRequired = true)]
        public RequestControllerCollection Controllers {
            // The base indexer returns the collection that the configuration system created from
            // this property's declared type, so the cast matches it. Because of IsRequired, a
            // section without a controllers element fails to load.
            get {
                RequestControllerCollection controllers
                            = (RequestControllerCollection)base[CONTROLLERS_ELEMENT_NAME];
                return controllers;
            }
        }
    }
}
