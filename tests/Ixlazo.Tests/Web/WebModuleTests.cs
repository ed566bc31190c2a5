/*
 * Drives the shared WebSite fixture over HTTP to check the double-submit script injection and the
 * transition-token check of the framework's web modules. Each test uses its own CookieContainer as
 * one user's session. The token test chains a GET, a POST that redirects with __Token, the target
 * GET and two POSTs of the same form, so the server-side token state depends on that order.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlazo.Tests.Web
{
    /// <summary>
    /// The two HTTP modules of IXLAZO.Fw.Web, registered in Config/Web/site/web.config and run by
    /// the example web host (pages: Start.aspx unchecked, Form.aspx token-checked, Plain.aspx
    /// without double-submit prevention).
    /// </summary>
    public class WebModuleTests : IClassFixture<WebSite>
    {
        private readonly WebSite _site;

        public WebModuleTests(WebSite site)
        {
            _site = site;
        }

        [Fact]
        public void PagesGetTheDoubleSubmitScriptExceptUnavailableOnes()
        {
            // A page with prevention gets the inline click handler, a btnDisabler call, an empty
            // __EVENTTARGET hidden field and a script reference to WebResource.axd.
            WebSite.Response page = _site.Get(new CookieContainer(), "/Start.aspx");
            Assert.Contains("onclick=\"clickHandler()\"", page.Body);
            Assert.Contains("btnDisabler();", page.Body);
            Assert.Equal("", page.Hidden("__EVENTTARGET"));
            // The script URL is HTML-encoded in the page, so &amp; is turned back into & before it
            // is requested.
            string script = Regex.Match(page.Body, "src=\"(/WebResource.axd[^\"]*)\"").Groups[1].Value.Replace("&amp;", "&");
            string js = _site.Get(new CookieContainer(), script).Body;
            Assert.Contains("function btnDisabler()", js);
            Assert.Contains("function clickHandler()", js);

            // Plain.aspx answers normally but carries none of the injected markup, not even the
            // __EVENTTARGET field.
            WebSite.Response plain = _site.Get(new CookieContainer(), "/Plain.aspx");
            Assert.Equal(200, plain.Status);
            Assert.DoesNotContain("clickHandler", plain.Body);
            Assert.DoesNotContain("btnDisabler", plain.Body);
            Assert.DoesNotContain("WebResource.axd", plain.Body);
            Assert.Null(plain.Hidden("__EVENTTARGET"));
        }

        [Fact]
        public void TokenLetsTheCurrentPostThroughAndRejectsItsRepost()
        {
            CookieContainer cookies = new CookieContainer();
            WebSite.Response start = _site.Get(cookies, "/Start.aspx");
            // Start.aspx is unchecked and gets no token field.
            Assert.Null(start.Hidden("IXLAZO_Token"));

            WebSite.Response redirect = _site.Post(cookies, "/Start.aspx", start, "Go");
            Assert.Equal(302, redirect.Status);
            // The redirect carries a 32-digit lowercase hex token in the query string, and the
            // checked form page reads it there.
            Assert.Matches("^/Form.aspx\\?__Token=[0-9a-f]{32}$", redirect.Location);

            WebSite.Response form = _site.Get(cookies, redirect.Location);
            Assert.Equal(200, form.Status);
            string token = form.Hidden("IXLAZO_Token");
            Assert.Matches("^[0-9a-f]{32}$", token);

            // Posting the form with its current token goes through, and the response holds a fresh
            // token that differs from the one just used.
            WebSite.Response saved = _site.Post(cookies, "/Form.aspx", form, "Save");
            Assert.Contains("SAVED", saved.Body);
            Assert.Matches("^[0-9a-f]{32}$", saved.Hidden("IXLAZO_Token"));
            Assert.NotEqual(token, saved.Hidden("IXLAZO_Token"));

            // Reposting the old page resends the consumed token, which is rejected with
            // InvalidTransitionException, and the page does not produce SAVED.
            WebSite.Response repost = _site.Post(cookies, "/Form.aspx", form, "Save");
            Assert.Equal(500, repost.Status);
            Assert.Contains("IXLAZO.Fw.Web.InvalidTransitionException", repost.Body);
            Assert.DoesNotContain("SAVED", repost.Body);
        }

        [Fact]
        public void CheckedPageWithoutSessionOrTokenIsRejected()
        {
            // A fresh cookie jar has no session, so the checked page fails with
            // SessionTimeoutException.
            WebSite.Response noSession = _site.Get(new CookieContainer(), "/Form.aspx");
            Assert.Equal(500, noSession.Status);
            Assert.Contains("IXLAZO.Fw.Web.SessionTimeoutException", noSession.Body);

            CookieContainer cookies = new CookieContainer();
            // Visiting Start.aspx creates the session, but requesting Form.aspx directly without
            // __Token counts as an invalid transition.
            _site.Get(cookies, "/Start.aspx");
            WebSite.Response noToken = _site.Get(cookies, "/Form.aspx");
            Assert.Equal(500, noToken.Status);
            Assert.Contains("IXLAZO.Fw.Web.InvalidTransitionException", noToken.Body);
        }
    }
}
