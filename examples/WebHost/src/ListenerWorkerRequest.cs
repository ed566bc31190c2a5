/*
 * Adapts an HttpListener request to ASP.NET's HttpWorkerRequest contract. The constructor maps the
 * URL to a page path and query, the Get methods read from the listener request, and the Send
 * methods write status, headers and body to the listener response, which EndOfRequest closes.
 */
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace Ixlazo.Examples.WebHost {
    /// <summary>
    /// <see cref="HttpListenerContext"/> の要求と応答を ASP.NET に渡します。
    /// </summary>
    /// <remarks>サイトのルート("/")への要求は Default.aspx への要求として扱います。</remarks>
    internal sealed class ListenerWorkerRequest : SimpleWorkerRequest {
        /// <summary>要求と応答。</summary>
        private readonly HttpListenerContext _context;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="context">要求と応答。</param>
        internal ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath == "/" ? "Default.aspx" : context.Request.Url.AbsolutePath.TrimStart('/'),
                   context.Request.Url.Query.TrimStart('?'), TextWriter.Null) {
            // The base class receives TextWriter.Null because all output goes through the
            // overridden Send methods. For example, /orders/list.aspx?id=5 gives page
            // orders/list.aspx and query id=5.
            _context = context;
        }

        public override string GetHttpVerbName() { return _context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + _context.Request.ProtocolVersion; }
        public override string GetRawUrl() { return _context.Request.RawUrl; }
        public override string GetRemoteAddress() { return _context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return _context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return _context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return _context.Request.LocalEndPoint.Port; }

        public override string GetKnownRequestHeader(int index) {
            return _context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name) {
            return _context.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders() {
            var headers = new System.Collections.Generic.List<string[]>();
            foreach (string name in _context.Request.Headers.AllKeys) {
                // Headers that ASP.NET already fetches by index through GetKnownRequestHeader are
                // left out, so each header is reported once.
                if (GetKnownRequestHeaderIndex(name) < 0) {
                    headers.Add(new[] { name, _context.Request.Headers[name] });
                }
            }
            return headers.ToArray();
        }

        /// <summary>
        /// With no preloaded body, ASP.NET pulls the whole request body through ReadEntityBody.
        /// </summary>
        public override byte[] GetPreloadedEntityBody() { return null; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }

        public override int ReadEntityBody(byte[] buffer, int size) {
            // Reads up to size bytes into the start of the buffer; a return of 0 signals the end
            // of the body.
            return _context.Request.InputStream.Read(buffer, 0, size);
        }

        public override void SendStatus(int statusCode, string statusDescription) {
            _context.Response.StatusCode = statusCode;
            _context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) {
            // Known headers are turned into their names and then take the same path as any other
            // header.
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value) {
            // HttpListener が自分で出力するヘッダーはプロパティで渡す
            if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase)) {
                // long.Parse throws if ASP.NET passes a non-numeric length.
                _context.Response.ContentLength64 = long.Parse(value);
            } else if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase)) {
                _context.Response.ContentType = value;
            } else if (!string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase)
                       && !string.Equals(name, "Connection", StringComparison.OrdinalIgnoreCase)
                       && !string.Equals(name, "Keep-Alive", StringComparison.OrdinalIgnoreCase)) {
                // Transfer-Encoding, Connection and Keep-Alive are dropped and left to
                // HttpListener; every other header is added as given.
                _context.Response.Headers.Add(name, value);
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length) {
            _context.Response.OutputStream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length) {
            using (FileStream file = File.OpenRead(filename)) {
                SendResponseFromStream(file, offset, length);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length) {
            // ownsHandle is false, so disposing this stream leaves the caller's handle open.
            using (FileStream file = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read)) {
                SendResponseFromStream(file, offset, length);
            }
        }

        public override void FlushResponse(bool finalFlush) {
            _context.Response.OutputStream.Flush();
        }

        public override void EndOfRequest() {
            // Closing the response completes the exchange with the client.
            _context.Response.Close();
        }

        /// <summary>ファイルの指定範囲を応答に書き込みます。</summary>
        private void SendResponseFromStream(Stream stream, long offset, long length) {
            // A negative length means "to the end of the file": a 10000-byte file read from offset
            // 2000 sends 8000 bytes.
            if (length < 0) {
                length = stream.Length - offset;
            }
            stream.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[8192];
            int read;
            // Copies in chunks of at most 8192 bytes, so 20000 bytes go out as 8192, 8192 and
            // 3616. A Read of 0 ends the loop early if the file is shorter than requested, and the
            // cast is safe because the value never exceeds 8192.
            while (length > 0 && (read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, length))) > 0) {
                _context.Response.OutputStream.Write(buffer, 0, read);
                length -= read;
            }
        }
    }
}
