using System;
using System.IO;
using System.Threading;

namespace Ixlazo.Examples.WebHost {
    /// <summary>
    /// ASP.NET の例のサイト(site フォルダ)を 127.0.0.1 で公開します。
    /// </summary>
    /// <remarks>使い方: WebHost.exe [ポート(既定 8080)] [サイトのフォルダ(既定 exe と同じフォルダの site)]</remarks>
    public static class Program {
        /// <summary>エントリポイント。</summary>
        /// <param name="args">ポートとサイトのフォルダ。</param>
        public static void Main(string[] args) {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string site = args.Length > 1 ? args[1]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
            WebServer.Start(Path.GetFullPath(site), port);
            Console.WriteLine("Listening on http://127.0.0.1:{0}/ (Ctrl+C to stop)", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
