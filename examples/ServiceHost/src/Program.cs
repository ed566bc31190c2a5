/*
 * Starts every .svc service of a site folder on the loopback address, waits for Enter or Ctrl+C,
 * then closes the hosts.
 */
using System;
using System.IO;
using System.Threading;

namespace Ixlazo.Examples.ServiceHost
{
    /// <summary>
    /// サイトフォルダのサービスを 127.0.0.1 で公開し、Enter キー(または Ctrl+C)で停止します。
    /// 引数: [ポート番号 (既定 8081)] [サイトフォルダ (既定 実行ファイルの横の site)]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8081;
            string siteFolder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");

            SiteHost site = SiteHost.Create<SiteHost>(siteFolder);
            foreach (string address in site.Start("http://127.0.0.1:" + port + "/"))
            {
                Console.WriteLine("Listening on " + address);
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            // Cancelling the event keeps the process alive, so execution falls through to
            // site.Stop instead of ending at once.
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            // ReadLine returns null when input ends, as with an empty redirected stdin; then only
            // Ctrl+C stops the site. Because this is a background thread, it never holds the
            // process open.
            Thread reader = new Thread(() => { if (Console.ReadLine() != null) stop.Set(); });
            reader.IsBackground = true;
            reader.Start();
            Console.WriteLine("Press Enter or Ctrl+C to stop.");
            stop.WaitOne();

            site.Stop();
            Console.WriteLine("Stopped.");
        }
    }
}
