namespace IXLAZO.Fw.Web.Configuration.Page {
    /// <summary>
    /// 画面ごとの設定を提供する機能を定義します。
    /// </summary>
    /// <remarks>
    /// 画面設定に定義のない画面(または画面設定のセクションがない場合)は、二重登録防止あり、
    /// トークンチェックなし、ポストバック時のトークン更新ありとして扱います。
    /// </remarks>
    public static class PageConfiguration {
        /// <summary>
        /// 二重登録防止の対象外の画面かどうかを判定します。
        /// </summary>
        /// <param name="pagePath">アプリケーションからの相対パス。</param>
        /// <returns>対象外の場合は<see langword="true"/>。</returns>
        public static bool CheckUnAvailablePage(string pagePath) {
            PageElement page = GetPage(pagePath);
            return page != null && !page.PreventDoubleSubmit;
        }

        /// <summary>
        /// ポストバック時にトークンを更新する画面かどうかを判定します。
        /// </summary>
        /// <param name="pagePath">アプリケーションからの相対パス。</param>
        /// <returns>更新する場合は<see langword="true"/>。</returns>
        public static bool IsUpdateTokenEnabled(string pagePath) {
            PageElement page = GetPage(pagePath);
            return page == null || page.UpdateToken;
        }

        /// <summary>
        /// トークンをチェックする画面かどうかを判定します。
        /// </summary>
        /// <param name="pagePath">アプリケーションからの相対パス。</param>
        /// <returns>チェックする場合は<see langword="true"/>。</returns>
        public static bool IsCheckTokenEnabled(string pagePath) {
            PageElement page = GetPage(pagePath);
            return page != null && page.CheckToken;
        }

        /// <summary>
        /// 画面設定情報を取得します。
        /// </summary>
        /// <param name="pagePath">アプリケーションからの相対パス。</param>
        /// <returns>画面設定情報。定義がない場合は<see langword="null"/>。</returns>
        private static PageElement GetPage(string pagePath) {
            PageConfigurationSection section = IxlazoWebConfiguration.PageConfigSection;
            return section == null ? null : section.GetPage(pagePath);
        }
    }
}
