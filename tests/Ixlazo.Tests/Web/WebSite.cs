/*
 * Hosts the site folder with the example WebServer on a loopback port and gives tests a small HTTP
 * client over it. Get and Post both go through Send, which keeps cookies in the caller's
 * CookieContainer and never follows redirects. Send also returns error statuses as a Response
 * instead of throwing, so tests can assert on 302 and 500 replies. Post rebuilds a form submission
 * from the hidden fields of an earlier Response.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Ixlazo.Examples.WebHost;

namespace Ixlazo.Tests.Web
{
    /// <summary>
    /// Serves Config/Web/site through the example web host on a free 127.0.0.1 port, and sends
    /// requests to it with a cookie jar per user.
    /// </summary>
    public sealed class WebSite : IDisposable
    {
        private readonly WebServer _server;
        private readonly string _baseUri;

        public WebSite()
        {
            // Binding port 0 lets the OS pick a free port, and the listener is stopped right away
            // so the server can bind that port itself.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = WebServer.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Web", "site"), port);
            _baseUri = "http://127.0.0.1:" + port;
        }

        public void Dispose()
        {
            _server.Stop();
        }

        public sealed class Response
        {
            public int Status;
            public string Location;
            public string Body;

            /// <summary>The value of the hidden field, or null.</summary>
            public string Hidden(string name)
            {
                // The pattern expects the attributes in the order type, name, id, value, as the
                // pages render them; a field written in another order yields null.
                Match m = Regex.Match(Body, "<input type=\"hidden\" name=\"" + name + "\" id=\"[^\"]*\" value=\"([^\"]*)\"");
                return m.Success ? m.Groups[1].Value : null;
            }
        }

        public Response Get(CookieContainer cookies, string path)
        {
            return Send(cookies, path, null);
        }

        /// <summary>Posts the hidden fields of <paramref name="page"/> plus the pressed button.</summary>
        public Response Post(CookieContainer cookies, string path, Response page, string button)
        {
            // The pressed button is sent as name=name so the page sees which button raised the
            // postback; the hidden fields follow, each prefixed with &.
            StringBuilder form = new StringBuilder(button + "=" + button);
            foreach (Match m in Regex.Matches(page.Body, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                // Values are URL-escaped because view state and tokens can hold characters such as
                // +, / and =, while names are appended as matched.
                form.Append('&').Append(m.Groups[1].Value).Append('=').Append(Uri.EscapeDataString(m.Groups[2].Value));
            }
            return Send(cookies, path, form.ToString());
        }

        private Response Send(CookieContainer cookies, string path, string form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_baseUri + path);
            request.CookieContainer = cookies;
            // Redirects are not followed so that tests see the 302 status and its Location header.
            request.AllowAutoRedirect = false;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.ASCII.GetBytes(form);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // GetResponse throws for 4xx and 5xx statuses, and the response attached to the
                // exception is read like a normal one. Exceptions without a response, such as
                // connection failures, still propagate.
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                // Location is null when the reply has no such header.
                return new Response { Status = (int)response.StatusCode, Location = response.Headers["Location"], Body = reader.ReadToEnd() };
            }
        }
    }
}
