using System;
using Ixlazo.Server.Configuration;
using Ixlazo.Configuration;

namespace Ixlazo.Server
{
    /// <summary>
    /// IXLAZO.NETを起動、停止するクラスです。
    /// [機能概要]<br />
    /// &lt;pre&gt;
    /// このクラスはIXLAZO.NET初期化の為のRun()メソッドと
    /// 終了処理の為のExit()メソッドを持ちます。
    /// </summary>
    /// &lt;/pre&gt;
    public static class IxlazoServicesFramework
    {
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// 初期化済みフラグを取得します。
        /// </summary>
        /// <value><c>true</c>初期化済みなら true; それ以外の場合<c>false</c>。 </value>
        public static bool Initialized
        {
            get;
            private set;
        }


        /// <summary>
        /// IXLAZOを初期化します。
        /// </summary>
        public static void Run()
        {
            lock (_syncRoot)
            {
                if (!IxlazoServicesFramework.Initialized)
                {
                    // The loader must be installed before IxlazoFramework.Run() so that
                    // settings read during startup come from web.config and resolve against the
                    // application root.
                    IxlazoConfigurationManager.ConfigurationLoader = new WebConfigurationLoader();

                    IxlazoFramework.Run();

                    // Exit()メソッドが呼ばれた際にInitializedのフラグを
                    // 操作する為のデリゲートをセット
                    IxlazoFramework.Shutdown += IxlazoFramework_Shutdown;

                    // Set last, so a throw during startup leaves the flag false and a later Run()
                    // tries again.
                    IxlazoServicesFramework.Initialized = true;
                }
            }
        }


        /// <summary>
        /// IxlazoFrameworkのShutdownイベントハンドラです。
        /// </summary>
        /// <param name="sender">送信元。</param>
        /// <param name="e">イベントのデータ。</param>
        static void IxlazoFramework_Shutdown(object sender, EventArgs e)
        {
            // Takes the same lock as Run(), so a shutdown cannot clear the flag while Run() is
            // partway through.
            lock (_syncRoot)
            {
                IxlazoServicesFramework.Initialized = false;
            }
        }

        /// <summary>
        /// Exit()メソッドのラップメソッド。
        /// </summary>
        public static void Exit()
        {
            IxlazoFramework.Exit();
        }
    }
}
