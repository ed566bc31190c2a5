/*
 * Loads five custom sections from the web configuration by name on first access and caches each
 * one in its own static field. Every property follows the same path: an unlocked null check, the
 * shared lock, a second check, GetSection, a cast to the expected section type, an
 * element-building call (except for the request controller section), publication to the cache, and
 * an optional trace of what was loaded. A missing section returns null without being cached, so
 * later reads repeat the lookup. A section of the wrong type is logged and thrown as
 * ConfigurationErrorsException. All five share _syncRoot, so a first load of one section blocks
 * first loads of the others.
 */
using Resources = IXLAZO.Fw.Web.Properties.Resources;
using System;
using System.Configuration;
using System.Text;
using System.Web.Configuration;
using IXLAZO.Fw.Common.Configuration;
using IXLAZO.Fw.Common.Logging;
using IXLAZO.Fw.Web.Configuration.ExceptionCode;
using IXLAZO.Fw.Web.Configuration.ExceptionTransition;
using IXLAZO.Fw.Web.Configuration.Page;
using IXLAZO.Fw.Web.Configuration.RequestController;
using IXLAZO.Fw.Web.Configuration.Sql;

namespace IXLAZO.Fw.Web.Configuration {
    /// <summary>
    /// Web設定定義クラス。
    /// </summary>
    /// <remarks>
    /// 設定ファイルの内容をメモリにロードします。
    /// </remarks>
    public abstract class IxlazoWebConfiguration :
        global::IXLAZO.Fw.Common.Configuration.IxlazoConfiguration
    {
        /// <summary>ロガー。</summary>
        private static ILog _log = LogFactory.GetLogger(typeof(IxlazoWebConfiguration));
        /// <summary> SQL構成ファイルのセクション名。 </summary>
        private static readonly string SQLCONFIGURAION_SECTION_NAME = "sqlConfiguration";
        /// <summary>SQL構成ファイルの設定情報のキャッシュ。</summary>
        private static SqlConfigurationSection _sqlConfigSection = null;

        /// <summary> 画面設定ファイルのセクション名。 </summary>
        private static readonly string PAGECONFIGURAION_SECTION_NAME = "pageConfiguration";
        /// <summary>画面設定ファイルの設定情報のキャッシュ。</summary>
        private static PageConfigurationSection _pageConfigSection = null;

        /// <summary> 画面遷移設定ファイルのセクション名。 </summary>
        private static readonly string EXCEPTION_TRANSITION_CONFIGURATION_NAME = "exceptionTransitionConfiguration";
        /// <summary>画面遷移設定ファイルの設定情報のキャッシュ。</summary>
        private static ExceptionTransitionConfigurationSection _exceptionTransitConfigSection = null;

        /// <summary> 共通コントローラ定義のセクション名。 </summary>
        private static readonly string REQUEST_CONTROLLER_CONFIGURATION_NAME = "requestControllerConfiguration";
        /// <summary>共通コントローラ定義の設定情報のキャッシュ。</summary>
        private static RequestControllerConfigurationSection _requestControllerConfigSection = null;

        /// <summary> 検査例外・ビジネス例外コード設定ファイルのセクション名。 </summary>
        private static readonly string EXCEPTION_CODE_CONFIGURATION_NAME = "exceptionCodeConfiguration";
        /// <summary>検査例外・ビジネス例外コード設定ファイルの設定情報のキャッシュ。</summary>
        private static ExceptionCodeConfigurationSection _exceptionCodeConfigSection = null;

        /// <summary>指定されたロックオブジェクト。</summary>
        private static object _syncRoot = new object();

        /// <summary>
        /// SQL設定ファイルのセクション定義情報を取得します。
        /// </summary>
        /// <returns>SQL構成ファイルのセクション定義情報。</returns>
        /// <exception cref="ConfigurationErrorsException">
        /// SQL構成ファイルの定義が存在しない場合、またはSQL構成ファイルの定義が不正な場合。</exception>
        /// <exception cref="ConfigurationErrorsException">Global.asaxファイルが存在しない場合。</exception>
        public static SqlConfigurationSection SqlConfigSection {
            get {
                // Double-checked lazy load. Once the cache is set, this unlocked test lets every
                // later call skip the lock entirely.
                if (_sqlConfigSection == null) {
                    lock (_syncRoot) {
                        // Re-checked under the lock because another thread may have completed the
                        // load while this one was waiting on _syncRoot.
                        if (_sqlConfigSection == null) {
                            // 初回アクセス時の処理
                            #region === パラメータ取得 ===
                            object section = WebConfigurationManager.GetSection(SQLCONFIGURAION_SECTION_NAME);
                            if (section == null) {
                                // Returning from inside the lock releases it, and
                                // _sqlConfigSection stays null. An absent section is therefore not
                                // remembered, and every later call runs GetSection again.
                                return null;
                            }
                            // The as cast yields null instead of throwing when the registered
                            // handler produced some other type. That case is handled just below.
                            SqlConfigurationSection sqlConfigSection = section as SqlConfigurationSection;
                            if (sqlConfigSection == null) {
                                // キャストに失敗した場合は、例外を発行する
                                string errorMessage =
                                    string.Format(Resources.E_CONFIGURATION_INVALID_CAST,
                                                   "SqlConfiguration",
                                                   section.GetType().FullName);
                                // The exception is built before logging so that one and the same
                                // instance is both logged and thrown.
                                ConfigurationErrorsException ex =
                                    new ConfigurationErrorsException(errorMessage);
                                // Logging depends on the error level, but the throw happens
                                // regardless of it.
                                if (_log.IsErrorEnabled) {
                                    _log.Error(errorMessage, ex);
                                }
                                // Nothing is cached on this path, so every later access repeats
                                // the lookup and throws again until the configuration is
                                // corrected.
                                throw ex;
                            }
                            // Elements are built before the section is stored in the cache. Other
                            // threads read the cache without the lock, so storing it first could
                            // expose a section whose elements are not built yet. If this call
                            // throws, the cache stays null and the next access retries the whole
                            // load.
                            sqlConfigSection.CreateSqlElements();
                            _sqlConfigSection = sqlConfigSection;
                            // The trace runs only after publication and only at trace level, so
                            // the message costs nothing otherwise.
                            if (_log.IsTraceEnabled) {
                                StringBuilder builder = new StringBuilder();
                                // The header line names the section and its files list; the lines
                                // after it hold one entry per file.
                                builder.AppendLine(
                                    string.Format(Resources.T_CONFIGURATION_LOAD_PARAMETER,
                                                   "SqlConfiguration",
                                                   "files"));
                                // Each file element adds one line, formatted with the label path
                                // and that file's Path.
                                foreach (FileElement file in sqlConfigSection.Files) {
                                    builder.AppendLine(
                                        string.Format(Resources.T_CONFIGURATION_LOAD_KEY,
                                                       "path",
                                                       file.Path));
                                }
                                // Trim removes the trailing newline left by the last AppendLine.
                                _log.Trace(builder.ToString().Trim());
                            }
                            #endregion
                        }
                    }
                }
                // Both the first loader and all later callers return the same cached instance.
                return _sqlConfigSection;
            }
        }

        /// <summary>
        /// 画面の設定ファイルのセクション定義を取得します。
        /// </summary>
        /// <returns>設定ファイルのセクション定義情報。</returns>
        /// <exception cref="ConfigurationErrorsException">
        /// 設定ファイルの定義が存在しない場合、または設定ファイルの定義が不正な場合。</exception>
        /// <exception cref="ConfigurationErrorsException">Global.asaxファイルが存在しない場合。</exception>
        public static PageConfigurationSection PageConfigSection {
            get {
                // Same double-checked load as SqlConfigSection, keyed by pageConfiguration and
                // cached in _pageConfigSection.
                if (_pageConfigSection == null) {
                    lock (_syncRoot) {
                        if (_pageConfigSection == null) {
                            // 初回アクセス時の処理
                            #region === パラメータ取得 ===
                            object section = WebConfigurationManager.GetSection(PAGECONFIGURAION_SECTION_NAME);
                            if (section == null) {
                                // A missing page section is returned as null and not cached, so
                                // the lookup is retried on every later read.
                                return null;
                            }
                            // A handler producing any other type leads to the logged
                            // ConfigurationErrorsException below, labelled PageConfiguration.
                            PageConfigurationSection pageConfigSection = section as PageConfigurationSection;
                            if (pageConfigSection == null) {
                                // キャストに失敗した場合は、例外を発行する
                                string errorMessage =
                                    string.Format(Resources.E_CONFIGURATION_INVALID_CAST,
                                                   "PageConfiguration",
                                                   section.GetType().FullName);
                                ConfigurationErrorsException ex =
                                    new ConfigurationErrorsException(errorMessage);
                                if (_log.IsErrorEnabled) {
                                    _log.Error(errorMessage, ex);
                                }
                                throw ex;
                            }
                            // CreatePageElements runs before the cache assignment for the same
                            // reason as in the SQL section. A failure here leaves the cache empty
                            // for a retry.
                            pageConfigSection.CreatePageElements();
                            _pageConfigSection = pageConfigSection;
                            if (_log.IsTraceEnabled) {
                                StringBuilder builder = new StringBuilder();
                                builder.AppendLine(
                                    string.Format(Resources.T_CONFIGURATION_LOAD_PARAMETER,
                                                   "PageConfiguration",
                                                   "files"));
                                // The trace lists the path of every configured page file.
                                foreach (FileElement file in pageConfigSection.Files) {
                                    builder.AppendLine(
                                        string.Format(Resources.T_CONFIGURATION_LOAD_KEY,
                                                       "path",
                                                       file.Path));
                                }
                                _log.Trace(builder.ToString().Trim());
                            }
                            #endregion
                        }
                    }
                }
                // Returns the cached page section, or null only on the early return above.
                return _pageConfigSection;
            }
        }

        /// <summary>
        /// 画面遷移設定ファイルのセクション定義を取得します。
        /// </summary>
        /// <returns>設定ファイルのセクション定義情報。</returns>
        /// <exception cref="ConfigurationErrorsException">
        /// 設定ファイルの定義が存在しない場合、または設定ファイルの定義が不正な場合。</exception>
        /// <exception cref="ConfigurationErrorsException">Global.asaxファイルが存在しない場合。</exception>
        public static ExceptionTransitionConfigurationSection ExceptionTransitionConfigSection {
            get {
                // Same pattern again, for the exceptionTransitionConfiguration section and
                // _exceptionTransitConfigSection.
                if (_exceptionTransitConfigSection == null) {
                    lock (_syncRoot) {
                        if (_exceptionTransitConfigSection == null) {
                            // 初回アクセス時の処理
                            #region === パラメータ取得 ===
                            object section = WebConfigurationManager.GetSection(EXCEPTION_TRANSITION_CONFIGURATION_NAME);
                            if (section == null) {
                                // An absent section gives null to the caller and is looked up
                                // again next time.
                                return null;
                            }
                            // A failed cast is reported with the label
                            // ExceptionTransitionConfiguration and the actual type's full name.
                            ExceptionTransitionConfigurationSection exceptionTransitConfigSection = section as ExceptionTransitionConfigurationSection;
                            if (exceptionTransitConfigSection == null) {
                                // キャストに失敗した場合は、例外を発行する
                                string errorMessage =
                                    string.Format(Resources.E_CONFIGURATION_INVALID_CAST,
                                                   "ExceptionTransitionConfiguration",
                                                   section.GetType().FullName);
                                ConfigurationErrorsException ex =
                                    new ConfigurationErrorsException(errorMessage);
                                if (_log.IsErrorEnabled) {
                                    _log.Error(errorMessage, ex);
                                }
                                throw ex;
                            }
                            // The transition elements are built while the lock is still held and
                            // before publication, so no reader sees the section half-prepared.
                            exceptionTransitConfigSection.CreateExceptionTransitionElements();
                            _exceptionTransitConfigSection = exceptionTransitConfigSection;
                            if (_log.IsTraceEnabled) {
                                StringBuilder builder = new StringBuilder();
                                builder.AppendLine(
                                    string.Format(Resources.T_CONFIGURATION_LOAD_PARAMETER,
                                                   "ExceptionTransitionConfiguration",
                                                   "files"));
                                // One trace line per transition file path.
                                foreach (FileElement file in exceptionTransitConfigSection.Files) {
                                    builder.AppendLine(
                                        string.Format(Resources.T_CONFIGURATION_LOAD_KEY,
                                                       "path",
                                                       file.Path));
                                }
                                _log.Trace(builder.ToString().Trim());
                            }
                            #endregion
                        }
                    }
                }
                // Returns the shared cached instance.
                return _exceptionTransitConfigSection;
            }
        }

        /// <summary>
        /// 共通コントローラ定義ファイルのセクション定義を取得します。
        /// </summary>
        /// <returns>設定ファイルのセクション定義情報。</returns>
        /// <exception cref="ConfigurationErrorsException">
        /// 設定ファイルの定義が存在しない場合、または設定ファイルの定義が不正な場合。</exception>
        /// <exception cref="ConfigurationErrorsException">Global.asaxファイルが存在しない場合。</exception>
        public static RequestControllerConfigurationSection RequestControllerConfigSection {
            get {
                // Same double-checked load, for requestControllerConfiguration.
                if (_requestControllerConfigSection == null) {
                    lock (_syncRoot) {
                        if (_requestControllerConfigSection == null) {
                            // 初回アクセス時の処理
                            #region === パラメータ取得 ===
                            object section = WebConfigurationManager.GetSection(REQUEST_CONTROLLER_CONFIGURATION_NAME);
                            if (section == null) {
                                // A missing controller section returns null.
                                // RequestControllerConfiguration treats this the same as an
                                // unknown controller name.
                                return null;
                            }
                            // The cast target determines which collection type the controllers are
                            // read into.
                            RequestControllerConfigurationSection requestControllerConfigSection
                                = section as RequestControllerConfigurationSection;
                            if (requestControllerConfigSection == null) {
                                // キャストに失敗した場合は、例外を発行する
                                string errorMessage =
                                    string.Format(Resources.E_CONFIGURATION_INVALID_CAST,
                                                   "RequestControllerConfiguration",
                                                   section.GetType().FullName);
                                ConfigurationErrorsException ex =
                                    new ConfigurationErrorsException(errorMessage);
                                if (_log.IsErrorEnabled) {
                                    _log.Error(errorMessage, ex);
                                }
                                throw ex;
                            }
                            // Unlike the other four sections, no element-building step runs here.
                            // The section is cached as soon as the cast succeeds, and its
                            // controllers come straight from the configuration collection.
                            _requestControllerConfigSection
                                = requestControllerConfigSection;
                            // The trace differs from the other sections: the header names the
                            // controllers list instead of files.
                            if (_log.IsTraceEnabled) {
                                StringBuilder builder = new StringBuilder();
                                builder.AppendLine(
                                    string.Format(Resources.T_CONFIGURATION_LOAD_PARAMETER,
                                                   "RequestControllerConfiguration",
                                                   "controllers"));
                                // Each line uses the controller's Name as the label and its Type
                                // as the value, for example a Name of main with its configured
                                // type name.
                                foreach (RequestControllerElement controller in requestControllerConfigSection.Controllers) {
                                    builder.AppendLine(
                                        string.Format(Resources.T_CONFIGURATION_LOAD_KEY,
                                                       controller.Name,
                                                       controller.Type));
                                }
                                _log.Trace(builder.ToString().Trim());
                            }
                            #endregion
                        }
                    }
                }
                // Returns the cached controller section.
                return _requestControllerConfigSection;
            }
        }

        /// <summary>
        /// 検査例外・ビジネス例外コード設定ファイルのセクション定義を取得します。
        /// </summary>
        /// <returns>設定ファイルのセクション定義情報。</returns>
        /// <exception cref="ConfigurationErrorsException">
        /// 設定ファイルの定義が存在しない場合、または設定ファイルの定義が不正な場合。</exception>
        /// <exception cref="ConfigurationErrorsException">Global.asaxファイルが存在しない場合。</exception>
        public static ExceptionCodeConfigurationSection ExceptionCodeConfigSection {
            get {
                // Same double-checked load, for exceptionCodeConfiguration and
                // _exceptionCodeConfigSection.
                if (_exceptionCodeConfigSection == null) {
                    lock (_syncRoot) {
                        if (_exceptionCodeConfigSection == null) {
                            // 初回アクセス時の処理
                            #region === パラメータ取得 ===
                            object section = WebConfigurationManager.GetSection(EXCEPTION_CODE_CONFIGURATION_NAME);
                            if (section == null) {
                                // A missing exception code section is returned as null and not
                                // cached.
                                return null;
                            }
                            // Any other handler type ends in the logged
                            // ConfigurationErrorsException labelled ExceptionCodeConfiguration.
                            ExceptionCodeConfigurationSection exceptionCodeConfigSection = section as ExceptionCodeConfigurationSection;
                            if (exceptionCodeConfigSection == null) {
                                // キャストに失敗した場合は、例外を発行する
                                string errorMessage =
                                    string.Format(Resources.E_CONFIGURATION_INVALID_CAST,
                                                   "ExceptionCodeConfiguration",
                                                   section.GetType().FullName);
                                ConfigurationErrorsException ex =
                                    new ConfigurationErrorsException(errorMessage);
                                if (_log.IsErrorEnabled) {
                                    _log.Error(errorMessage, ex);
                                }
                                throw ex;
                            }
                            // The code elements are built before publication, and a failure leaves
                            // the cache null for a retry.
                            exceptionCodeConfigSection.CreateExceptionCodeElements();
                            _exceptionCodeConfigSection = exceptionCodeConfigSection;
                            if (_log.IsTraceEnabled) {
                                StringBuilder builder = new StringBuilder();
                                builder.AppendLine(
                                    string.Format(Resources.T_CONFIGURATION_LOAD_PARAMETER,
                                                   "ExceptionCodeConfiguration",
                                                   "files"));
                                // One trace line per exception code file path.
                                foreach (FileElement file in exceptionCodeConfigSection.Files) {
                                    builder.AppendLine(
                                        string.Format(Resources.T_CONFIGURATION_LOAD_KEY,
                                                       "path",
                                                       file.Path));
                                }
                                _log.Trace(builder.ToString().Trim());
                            }
                            #endregion
                        }
                    }
                }
                // Returns the cached exception code section, shared by all callers.
                return _exceptionCodeConfigSection;
            }
        }

        /// <summary>コンストラクタ。外部での生成は禁止。</summary>
        protected IxlazoWebConfiguration() { }
    }
}
