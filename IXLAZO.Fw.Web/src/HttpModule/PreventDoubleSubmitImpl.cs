using System;
using System.Web;
using System.Web.UI;
using IXLAZO.Fw.Web.Configuration.Page;

namespace IXLAZO.Fw.Web.HttpModule {
    /// <summary>
    /// 二重登録防止を行うフィルターです。
    /// </summary>
    public class PreventDoubleSubmitImpl : IHttpModule {
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="context">アプリケーションオブジェクト。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="context"/>が<see langword="null"/>の場合。
        /// </exception>
#if CODE_ANALYSIS
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design",
            "CA1062:ValidateArgumentsOfPublicMethods",
            MessageId = "0", Justification = "サードパーティーDLLのため非公開にできない。")]
#endif
        public virtual void Init(HttpApplication context) {
            // 後始末のイベント定義
            context.PreRequestHandlerExecute += new EventHandler(Application_PreRequestHandlerExecute);
        }

        /// <summary>
        /// 後処理を行います。
        /// </summary>
        public virtual void Dispose() { }

        /// <summary>
        /// HTTPリクエストごとの前処理を行います。
        /// </summary>
        /// <param name="sender">呼出元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        protected virtual void Application_PreRequestHandlerExecute(object sender, EventArgs e) {
            // アプリケーション取得
            HttpApplication application = sender as HttpApplication;
            // ページ情報を取得
            Page page = application.Context.Handler as Page;

            // 現在のページパスを取得
            string pageName = WebUtils.GetCurrentPagePath();
            // 対象のページの場合のみ、Javascriptを追加
            if (page != null
                && !PageConfiguration.CheckUnAvailablePage(pageName)) {
                // ページロード時処理登録
                page.Load += new EventHandler(Page_Load);
            }
        }

        /// <summary>
        /// ページロード処理を行います。
        /// </summary>
        /// <param name="sender">呼出元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        protected virtual void Page_Load(object sender, EventArgs e) {
            // ページを取得
            Page htmlPage = sender as Page;
            // クライアントスクリプト取得
            ClientScriptManager cs = htmlPage.ClientScript;
            // JavaScript追加
            cs.RegisterClientScriptResource(GetType(), "IXLAZO.Fw.Web.Scripts.PreventDoubleSubmitImpl.js");
            cs.RegisterHiddenField("__EVENTTARGET", "");
            cs.RegisterOnSubmitStatement(htmlPage.GetType(), "onsubmit", "btnDisabler();");
            htmlPage.Form.Attributes.Add("onclick", "clickHandler()");
        }
    }
}
