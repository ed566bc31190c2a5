/*
 * Helpers for request paths and URLs under ASP.NET. They give the current page path relative to
 * the application, check whether the current request is one of the customErrors pages, and append
 * an encoded query parameter to a URL. The error-page check reads the customErrors section and
 * compares its default redirect, then each status redirect, with the request's file path through
 * IsSamePage.
 */
using System;
using System.Web;
using System.Web.Configuration;

namespace IXLAZO.Fw.Web {
    /// <summary>
    /// Webアプリケーションのユーティリティクラスです。
    /// </summary>
    public static class WebUtils {
        /// <summary>
        /// 現在のリクエストのページパスを、アプリケーションからの相対パス("/"始まり)で取得します。
        /// </summary>
        /// <returns>ページパス(例: "/Form.aspx")。</returns>
        public static string GetCurrentPagePath() {
            // "~/Form.aspx" → "/Form.aspx"
            return HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.Substring(1);
        }

        /// <summary>
        /// 現在のリクエストが customErrors に定義されたエラーページかどうかを判定します。
        /// </summary>
        /// <returns>エラーページの場合は<see langword="true"/>。</returns>
        public static bool IsInCustomErrorPages() {
            CustomErrorsSection section =
                (CustomErrorsSection)WebConfigurationManager.GetSection("system.web/customErrors");
            if (section == null) {
                return false;
            }
            string filePath = HttpContext.Current.Request.FilePath;
            if (IsSamePage(section.DefaultRedirect, filePath)) {
                return true;
            }
            foreach (CustomError error in section.Errors) {
                if (IsSamePage(error.Redirect, filePath)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// URLにクエリパラメータを追加します。
        /// </summary>
        /// <param name="url">URL。</param>
        /// <param name="name">パラメータ名。</param>
        /// <param name="value">パラメータ値。</param>
        /// <returns>パラメータを追加したURL。</returns>
        public static string AppendParameter(string url, string name, string value) {
            // A '?' already in the URL means a query exists, so '&' is used instead. For example,
            // ("/Form.aspx?a=1", "t", "x y") gives "/Form.aspx?a=1&t=x+y".
            return url + (url.IndexOf('?') < 0 ? "?" : "&")
                + HttpUtility.UrlEncode(name) + "=" + HttpUtility.UrlEncode(value);
        }

        /// <summary>
        /// エラーページの定義が指定したページを指しているかどうかを判定します。
        /// </summary>
        /// <param name="redirect">エラーページの定義("~/"始まり、"/"始まり、またはアプリケーションからの相対パス)。</param>
        /// <param name="filePath">ページの仮想パス。</param>
        /// <returns>同じページの場合は<see langword="true"/>。</returns>
        private static bool IsSamePage(string redirect, string filePath) {
            // Empty entries and external URLs can never match a page of this application.
            if (string.IsNullOrEmpty(redirect) || redirect.IndexOf("://", StringComparison.Ordinal) >= 0) {
                return false;
            }
            int query = redirect.IndexOf('?');
            if (query >= 0) {
                redirect = redirect.Substring(0, query);
            }
            // Bare relative entries are taken from the application root. With the application at
            // "/app", "Error.aspx" becomes "~/Error.aspx" and then "/app/Error.aspx", which is
            // compared case-insensitively with Request.FilePath.
            if (!redirect.StartsWith("/") && !redirect.StartsWith("~")) {
                redirect = "~/" + redirect;
            }
            return string.Equals(VirtualPathUtility.ToAbsolute(redirect), filePath,
                                 StringComparison.OrdinalIgnoreCase);
        }
    }
}
