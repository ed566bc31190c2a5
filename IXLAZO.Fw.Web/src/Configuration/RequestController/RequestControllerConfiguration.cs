/*
 * Resolves a controller name to the type name configured for it, reading the controller map
 * through the section cached by IxlazoWebConfiguration. A null name throws. A missing section and
 * an unknown name both yield null rather than an error. At trace level, each lookup is logged as
 * found or not found.
 */
using ExResources = IXLAZO.Fw.Web.Properties.Resources;
using System;
using System.Configuration;
using IXLAZO.Fw.Common.Logging;

namespace IXLAZO.Fw.Web.Configuration.RequestController {
    /// <summary>
    /// 共通コントローラ定義を提供する機能を定義します。
    /// </summary>
    /// <remarks>"web.config"に定義された、共通コントローラ定義を
    /// 提供する機能を定義します。
    /// </remarks>
    public static class RequestControllerConfiguration {
        /// <summary>ロガー。</summary>
        private static ILog _log = LogFactory.GetLogger(typeof(RequestControllerConfiguration));

        /// <summary>
        /// web.config の共通コントローラ定義から指定した名前の型名を取得します。
        /// </summary>
        /// <param name="reqCtrlName">共通コントローラ名。</param>
        /// <returns>web.config から読み込んだ共通コントローラの型名。
        /// 指定した共通コントローラが見つからない場合は、<c>null</c>を返却します。</returns>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="reqCtrlName"/><c>== null</c>.</exception>
        /// <exception cref="ConfigurationErrorsException">
        ///     web.configの共通コントローラ定義の種別が不正な場合。</exception>
        public static string GetRequestControllerType(string reqCtrlName){
            // Null is rejected before the section is touched; an empty name is not rejected and
            // goes on to the lookup.
            if(reqCtrlName == null){
                ArgumentNullException exceptionEne =
                    new ArgumentNullException("name");
                if(_log.IsErrorEnabled){
                    _log.Error(string.Format(ExResources.E_NULL_ARGUMENT, "name"),
                               exceptionEne);
                }
                throw exceptionEne;
            }
            // Stays null unless both the section and a matching entry exist, so null covers every
            // not-found case.
            string className = null;
            // コンフィグレーション取得
            RequestControllerConfigurationSection requestControllerConfiguration
                = IxlazoWebConfiguration.RequestControllerConfigSection;
            // The section property returns null when the section is absent, and that simply skips
            // the lookup.
            if(requestControllerConfiguration != null){
                // 一致するエレメントを取得
                RequestControllerElement elem = requestControllerConfiguration
                    .Controllers[reqCtrlName];
                // The collection's string indexer returns null for an unknown name.
                if (elem != null) {
                    className = elem.Type;
                }
            }

            // Both trace messages include the requested name. The found message also includes the
            // resolved type name.
            if(_log.IsTraceEnabled){
                if(className == null){
                    _log.Trace(string.Format(ExResources.T_REQUEST_CONTROLLER_CONFIGURATION_NOT_LOAF_PARAMETER,
                               reqCtrlName));
                }
                else{
                    _log.Trace(string.Format(ExResources.T_REQUEST_CONTROLLER_CONFIGURATION_LOAF_PARAMETER,
                               reqCtrlName, className));
                }
            }
            // Callers must handle null; no exception signals an unknown controller.
            return className;
        }
    }
}
