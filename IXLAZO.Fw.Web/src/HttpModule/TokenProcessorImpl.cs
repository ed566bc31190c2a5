using ExResources = IXLAZO.Fw.Web.Properties.Resources;
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using IXLAZO.Fw.Common.Logging;
using IXLAZO.Fw.Web.Configuration.Page;

namespace IXLAZO.Fw.Web.HttpModule {
    /// <summary>
    /// 不正なリクエストをチェックするモジュールです。
    /// </summary>
    public class TokenProcessorImpl : IHttpModule
    {
        /// <summary>ロガー。</summary>
        private static ILog _log
            = LogFactory.GetLogger(typeof(TokenProcessorImpl));

        /// <summary>トークン生成用の乱数ジェネレータ。</summary>
        private static readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();

        /// <summary> トークン名 </summary>
        protected static readonly string TOKEN_NAME = "IXLAZO_Token";
        /// <summary> トークン名(クエリストリング) </summary>
        protected static readonly string QUERY_TOKEN_NAME = "__Token";
        /// <summary> セッション内のトークン名(クエリストリング) </summary>
        protected static readonly string CURRENT_TOKEN_NAME = "IXLAZO_Current_Token";

        /// <summary>
        /// 後処理を行います。
        /// </summary>
        public virtual void Dispose() { }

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
            // ページが呼ばれる前のイベント定義
            context.PreRequestHandlerExecute += new EventHandler(context_PreRequestHandlerExecute);
            // 返却値出力直前イベント定義
            context.EndRequest += new EventHandler(context_EndRequest);
        }

        /// <summary>
        /// 画面処理実行前処理。
        /// </summary>
        /// <param name="sender">呼出元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        protected virtual void context_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            // アプリケーション取得
            HttpApplication application = (HttpApplication)sender;
            // 現在のページ情報を取得
            Page page = application.Context.Handler as Page;

            bool withoutCheckTokenDef = false;
            // ページの場合のみ処理実行
            if (page != null) {
                // 各種パラメータ
                HttpRequest request = application.Request;
                // セッション情報
                HttpSessionState session = application.Session;
                // HTTPコンテキスト(画面間で使用する情報格納用)
                HttpContext httpContext = application.Context;

                // トークン取得
                Hashtable tokenMap = (Hashtable)session[TOKEN_NAME];
                if (tokenMap == null) {
                    // 初回処理
                    tokenMap = new Hashtable();
                }
                // セッションに記録されている値
                string oldToken = (string)tokenMap[CURRENT_TOKEN_NAME];
                string pageOldToken = (string)tokenMap[request.CurrentExecutionFilePath];

                // 新しいトークンを生成
                string newToken;
                if (request.Params["__VIEWSTATE"] != null
                    && !PageConfiguration.IsUpdateTokenEnabled(WebUtils.GetCurrentPagePath())) {
                    // ポストバックでトークンを更新しない場合は、現在のトークンを使用
                    newToken = oldToken;
                    withoutCheckTokenDef = true;
                } else {
                    // トークンを更新する場合
                    newToken = CreateNewToken(oldToken);
                    tokenMap[request.CurrentExecutionFilePath] = newToken;
                    tokenMap[CURRENT_TOKEN_NAME] = newToken;
                    // セッションへ格納
                    session[TOKEN_NAME] = tokenMap;
                    if (_log.IsDebugEnabled) {
                        _log.Debug(string.Format(ExResources.D_UPDATE_TOKEN,
                            request.CurrentExecutionFilePath,
                            newToken));
                    }
                }
                // リクエストスコープに登録
                httpContext.Items[TOKEN_NAME] = newToken;

                // ==== ここから先はユーザ領域なので通常の場合は処理しない。 ====
                if (WebUtils.IsInCustomErrorPages()) {
                    return;
                }

                // ページ単位でTOKENチェックの必要性をチェック
                if (PageConfiguration.IsCheckTokenEnabled(WebUtils.GetCurrentPagePath())) {

                    // 新規セッションかどうかを確認
                    if (session.IsNewSession) {
                        // セッションタイムアウトの場合はエラー
                        SessionTimeoutException se = new SessionTimeoutException(ExResources.E_SESSION_TIMEOUT);
                        if (_log.IsErrorEnabled) {
                            _log.Error(se.Message, se);
                        }
                        throw se;
                    }

                    // リクエスト情報を取得
                    // クエリーストリングおよびフォームのトークン一致をチェックする
                    string requestToken = request.Form[TOKEN_NAME];
                    if (requestToken == null) {
                        requestToken = request.QueryString[QUERY_TOKEN_NAME];
                    }

                    // 認可エラーチェック
                    CheckToken(requestToken,
                        oldToken, pageOldToken);

                    // トークンをHiddenにセットしてAspxにレンダリング
                    ClientScriptManager cs = page.ClientScript;
                    if (!withoutCheckTokenDef) {
                        // 新しいトークンをセットする
                        cs.RegisterHiddenField(TOKEN_NAME, newToken);
                    } else {
                        // ページのトークンをセットする
                        cs.RegisterHiddenField(TOKEN_NAME, pageOldToken);
                    }
                }
            }
        }

        /// <summary>
        /// 画面処理完了後前処理。
        /// </summary>
        /// <param name="sender">呼出元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage",
            "CA2234:PassSystemUriObjectsInsteadOfStrings",
            Justification = "チェック対象外。")]
        protected virtual void context_EndRequest(object sender, EventArgs e)
        {
            // アプリケーション取得
            HttpApplication application = (HttpApplication)sender;
            // コンテキスト取得
            HttpContext context = application.Context;
            // ページ情報を取得
            Page page = context.Handler as Page;

            if (page != null)
            {
                // レスポンス
                HttpResponse response = context.Response;
                // リダイレクト先取得
                string location = response.RedirectLocation;
                // 遷移する必要がない場合は、飛ばす。
                if (location == null) {
                    return;
                }
                // エラー遷移フラグ取得
                bool errorTransition = false;
                // エラー遷移フラグがコンテキストに存在する場合のみ取る
                if (context.Items.Contains("IXLAZO_ErrorTransition")) {
                    bool.TryParse(context.Items["IXLAZO_ErrorTransition"].ToString(), out errorTransition);
                }
                // チェック有無設定
                bool isCheckToken = false;
                // リクエスト情報取得
                HttpRequest request = context.Request;
                // アプリケーションの基底パス取得
                string applicationPath = request.ApplicationPath;
                // 当アプリケーション内のURLの場合のみ(ページ単位のチェック判定に使用)
                if (location.StartsWith(applicationPath)) {
                    // クエリ部を分離
                    int prmStart = location.IndexOf('?');
                    string locationUrl = null;
                    if (prmStart < 0) {
                        locationUrl = location;
                    } else {
                        locationUrl = location.Substring(0, prmStart);
                    }
                    if (!"/".Equals(applicationPath)) {
                        // ページ単位のチェック判定のため、アプリケーションの基底パスを除去
                        locationUrl = locationUrl.Substring(applicationPath.Length);
                    }
                    // URLチェック
                    isCheckToken =
                        PageConfiguration.IsCheckTokenEnabled(locationUrl);
                }
                // エラー遷移でない場合、かつ「リダイレクト先がTokenチェック対象の場合のみ」
                if (!errorTransition) {
                    if (isCheckToken) {
                        // トークン取得
                        string token = (string)context.Items[TOKEN_NAME];
                        if (_log.IsDebugEnabled) {
                            _log.Debug(string.Format(ExResources.D_SET_TOKEN,
                                location,
                                token));
                        }

                        // リダイレクト先の生成
                        response.RedirectLocation
                            = WebUtils.AppendParameter(location, "__Token", token);
                    }
                }
            }
        }

        /// <summary>
        /// リクエストパラメータとセッション情報の認可チェックを行います。
        /// </summary>
        /// <remarks>
        ///   <para>TOKENチェックにパスした場合はtrueを返却し、TOKENチェックに
        ///     失敗した場合はExceptionを発行します。</para>
        /// </remarks>
        /// <param name="requestToken">リクエストTOKEN。</param>
        /// <param name="currentSessionToken">現在のセッション情報に登録されているToken。</param>
        /// <param name="pageSessionToken">指定されたPageのセッション情報に登録されているToken。</param>
        /// <exception cref="InvalidTransitionException">認可エラーの場合</exception>
        protected static void CheckToken(string requestToken, string currentSessionToken,
                         string pageSessionToken) {
            // 現在のセッション情報にトークンが存在しない場合
            if (currentSessionToken == null) {
                InvalidTransitionException ite =
                    new InvalidTransitionException(
                        string.Format(ExResources.E_INVALID_TRANSITION,
                            HttpContext.Current.Request.Url.AbsoluteUri));
                if (_log.IsErrorEnabled) {
                    _log.Error(ite.Message, ite);
                }
                throw ite;
            }
            // リクエストTOKENには必ず何らかの値が設定されているはず。
            if (requestToken == null) {
                // リクエストパラメータに不正な値が存在するためExceptionを発行する
                InvalidTransitionException ite =
                    new InvalidTransitionException(
                        string.Format(ExResources.E_INVALID_TRANSITION,
                            HttpContext.Current.Request.Url.AbsoluteUri));
                if (_log.IsErrorEnabled) {
                    _log.Error(ite.Message, ite);
                }
                throw ite;
            }

            // 等しくない場合
            if (!requestToken.Equals(currentSessionToken)) {
                if (pageSessionToken == null) {
                    InvalidTransitionException ite =
                        new InvalidTransitionException(
                            string.Format(ExResources.E_INVALID_TRANSITION,
                                HttpContext.Current.Request.Url.AbsoluteUri));
                    if (_log.IsErrorEnabled) {
                        _log.Error(ite.Message, ite);
                    }
                    throw ite;
                }
                // 指定されたPageのセッション情報を取得(pageSessionTokenがnullなら必ず不正となる)
                if (!requestToken.Equals(pageSessionToken)) {
                    // 画面遷移の順序に不備があるためExceptionを発行する
                    InvalidTransitionException ite =
                        new InvalidTransitionException(
                            string.Format(ExResources.E_INVALID_TRANSITION,
                                HttpContext.Current.Request.Url.AbsoluteUri));
                    if (_log.IsErrorEnabled) {
                        _log.Error(ite.Message, ite);
                    }
                    throw ite;
                }
            }
        }

        /// <summary>
        /// 新しいセッション値を作成します。
        /// </summary>
        /// <remarks>直前のセッション値と異なる値を作成できるまで、繰り返します。</remarks>
        /// <param name="oldToken">直前のセッション値</param>
        /// <returns>新しいセッション値</returns>
        protected static string CreateNewToken(string oldToken) {
            string result;
            result = GenerateRandomToken();
            while (oldToken == result) {
                result = GenerateRandomToken();
            }
            return result;
        }

        /// <summary>
        /// 暗号論的乱数から32桁の16進文字列を生成します。
        /// </summary>
        /// <returns>生成した文字列。</returns>
        private static string GenerateRandomToken() {
            byte[] bytes = new byte[16];
            _random.GetBytes(bytes);
            return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
        }
    }
}
