using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using IXLAZO.Fw.Web.HttpModule;

namespace Ixlazo.Examples.WebHost {
    /// <summary>
    /// ASP.NET サーバーの代わり(xsp4 は Mono 6.8 で起動しない)。サイトのアプリケーションドメインで
    /// <see cref="HttpListener"/> を開き、リクエストを <see cref="HttpRuntime"/> で処理します。
    /// </summary>
    public sealed class WebServer : MarshalByRefObject {
        /// <summary>リクエストを受け付けるリスナー。</summary>
        private HttpListener _listener;

        /// <summary>
        /// サイトを 127.0.0.1 の指定ポートで公開します。
        /// </summary>
        /// <param name="siteDirectory">サイトのフォルダ(web.config のあるフォルダ)。</param>
        /// <param name="port">ポート番号。</param>
        /// <returns>サイトのアプリケーションドメインで動くサーバー。</returns>
        public static WebServer Start(string siteDirectory, int port) {
            // The returned object is a remoting proxy to an instance in the site's domain, so the
            // cast and the calls on it cross the domain boundary.
            WebServer server = (WebServer)CreateHost(typeof(WebServer), siteDirectory);
            // Listening is started through the proxy so that HttpRuntime.ProcessRequest runs in
            // the site's domain, not the default one.
            server.Listen(port);
            return server;
        }

        /// <summary>
        /// サイトのアプリケーションドメインを作成し、その中に指定した型のオブジェクトを生成します。
        /// </summary>
        /// <remarks>
        /// ASP.NET はサイトの bin フォルダからアセンブリを読み込むため、型のアセンブリ、
        /// IXLAZO.Fw.Web と、それらが参照する同じフォルダのアセンブリ(IXLAZO.Fw.Common など)を
        /// bin にコピーしてから作成します。
        /// </remarks>
        /// <param name="hostType">生成する型(<see cref="MarshalByRefObject"/>)。</param>
        /// <param name="siteDirectory">サイトのフォルダ(web.config のあるフォルダ)。</param>
        /// <returns>サイトのアプリケーションドメインのオブジェクト。</returns>
        public static object CreateHost(Type hostType, string siteDirectory) {
            string bin = Path.Combine(siteDirectory, "bin");
            Directory.CreateDirectory(bin);
            // One set is shared by both CopyToBin calls, so an assembly referenced by both is
            // copied only once.
            HashSet<string> copied = new HashSet<string>();
            CopyToBin(hostType.Assembly, bin, copied);
            // web.config が型名で登録するモジュールのアセンブリ
            CopyToBin(typeof(TokenProcessorImpl).Assembly, bin, copied);
            // The copies must come first, because ApplicationHost loads hostType from the site's
            // bin folder; "/" maps the site folder to the root virtual path.
            return ApplicationHost.CreateApplicationHost(hostType, "/", siteDirectory);
        }

        /// <summary>
        /// アセンブリと、同じフォルダにある参照先のアセンブリ(.dll、.exe)を bin にコピーします。
        /// </summary>
        private static void CopyToBin(Assembly assembly, string bin, HashSet<string> done) {
            string file = assembly.Location;
            // Add returns false for a path already seen, which ends the recursion on repeated or
            // circular references.
            if (!done.Add(file)) {
                return;
            }
            // 読み込み中のファイルを書き換えないよう、削除してからコピーする
            string target = Path.Combine(bin, Path.GetFileName(file));
            File.Delete(target);
            File.Copy(file, target);
            string directory = Path.GetDirectoryName(file);
            foreach (AssemblyName name in assembly.GetReferencedAssemblies()) {
                // Only references whose file sits beside the referencing assembly are followed.
                // For example, if the folder holds IXLAZO.Fw.Common.dll but not System.Web.dll,
                // only the first is copied.
                if (File.Exists(Path.Combine(directory, name.Name + ".dll"))
                    || File.Exists(Path.Combine(directory, name.Name + ".exe"))) {
                    // Loading the reference gives its Location and its own references for the next
                    // level.
                    CopyToBin(Assembly.Load(name), bin, done);
                }
            }
        }

        /// <summary>リース期限なし(サーバーはプロセスの終了まで使われます)。</summary>
        public override object InitializeLifetimeService() {
            // A null lease never expires, so the proxy that Start returns keeps working for the
            // life of the process.
            return null;
        }

        /// <summary>
        /// サイトのアプリケーションドメインでリクエストの受付を開始します。
        /// </summary>
        /// <param name="port">ポート番号。</param>
        public void Listen(int port) {
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            Thread thread = new Thread(() => {
                while (_listener.IsListening) {
                    HttpListenerContext context;
                    try {
                        // This call blocks until a request arrives. After Close it throws, and
                        // either exception below ends the thread.
                        context = _listener.GetContext();
                    } catch (HttpListenerException) {
                        return;
                    } catch (ObjectDisposedException) {
                        return;
                    }
                    // context is declared inside the loop, so each queued item captures its own
                    // request while the loop goes back to accepting.
                    ThreadPool.QueueUserWorkItem(state => HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)));
                }
            });
            // As a background thread, it does not keep the process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// リクエストの受付を終了します。
        /// </summary>
        public void Stop() {
            _listener.Close();
        }
    }
}
