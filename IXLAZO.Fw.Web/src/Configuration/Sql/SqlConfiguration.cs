/*
 * Looks up an SQL statement by name in the cached SQL section and returns its text. The name is
 * validated first, null and then empty, so the section is only read for a non-empty name. Every
 * failure is logged at error level before it is thrown.
 */
using Resources = IXLAZO.Fw.Web.Properties.Resources;
using System;
using System.Configuration;
using IXLAZO.Fw.Common.Logging;

namespace IXLAZO.Fw.Web.Configuration.Sql {
    /// <summary>
    /// SQL設定定義クラス。
    /// </summary>
    public abstract class SqlConfiguration {
        /// <summary>ロガー。</summary>
        private static ILog _log = LogFactory.GetLogger(typeof(SqlConfiguration));

        /// <summary>コンストラクタ。外部での生成は禁止。</summary>
        protected SqlConfiguration() { }

        /// <summary>
        /// 指定したSQL文をSQLボディに読み込んだ設定情報を取得します。
        /// </summary>
        /// <returns>SQLボディに読み込んだSQL文。</returns>
        /// <param name="name">SQL文を識別するグローバルに一意なキー。</param>
        /// <exception cref="ArgumentNullException">
        /// 引数<paramref name="name"/>が<see langword="null"/>の場合。</exception>
        /// <exception cref="ArgumentException">
        /// 引数<paramref name="name"/>が<see cref="System.String.Length"/>が0の場合。</exception>
        /// <exception cref="ConfigurationErrorsException">
        /// 引数<paramref name="name"/>に一致するSQLが存在しない場合。</exception>
        /// <exception cref="ConfigurationErrorsException">
        /// SqlConfiguration読み込みに失敗した場合。</exception>
        public static string GetSql(string name) {
            #region === パラメータチェック ===
            // パラメータnameがnullの場合は、ArgumentNullExceptionを発行する
            if (name == null) {
                // Null is checked before Length so that the empty check below never dereferences
                // null.
                ArgumentNullException ane = new ArgumentNullException("name");
                if (_log.IsErrorEnabled) {
                    _log.Error(string.Format(Resources.E_NULL_ARGUMENT, "name"),
                                ane);
                }
                throw ane;
            }
            // パラメータnameがString.Emptyの場合は、ArgumentExceptionを発行する
            if (name.Length == 0) {
                // The message is formatted with the parameter label name.
                string errorMessage = string.Format(Resources.E_EMPTY_STRING, "name");
                ArgumentException ae = new ArgumentException(errorMessage);
                if (_log.IsErrorEnabled) {
                    _log.Error(errorMessage,
                                ae);
                }
                // An empty name throws before any configuration access.
                throw ae;
            }
            // nameから、読み込むべき文を取得する。取得できない場合は、
            // ConfigurationErrorExeptionを発行する
            SqlConfigurationSection sqlConfigSection = IxlazoWebConfiguration.SqlConfigSection;
            // A missing section is folded into the same null as an unknown name, so both reach the
            // single not-found error below.
            SqlElement sqlElement
                        = sqlConfigSection == null ? null : sqlConfigSection.Sqls[name];
            // An unknown name (or a missing section) is reported as a configuration error, never returned as null.
            if (sqlElement == null) {
                // The message carries the requested name, so the log shows which key was missing.
                string errorMessage = string.Format(Resources.E_SQL_STATEMENT_NOT_FOUND, name);
                ConfigurationErrorsException ex =
                    new ConfigurationErrorsException(errorMessage);
                if (_log.IsErrorEnabled) {
                    _log.Error(errorMessage,
                                ex);
                }
                throw ex;
            }
            // At trace level, the full statement text is logged together with its name.
            if (_log.IsTraceEnabled) {
                _log.Trace(string.Format(Resources.T_SQL_CONFIGURATION_LOAD_SQL, name, sqlElement.Statement));
            }
            #endregion

            #region === SQL設定取得 ===
            // Returns the element's Statement as stored, with no trimming or change applied here.
            return sqlElement.Statement;
            #endregion
        }
    }
}
