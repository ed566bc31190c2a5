using System;
using Ixlazo.Logging;
using Ixlazo.Properties;
using Ixlazo.Initialization;
using System.Runtime.CompilerServices;

namespace Ixlazo {
    /// <summary>
    /// Ixlazo Framework を起動および終了するための機能を提供するクラス。
    /// </summary>
    public static class IxlazoFramework {

        /// <summary>
        /// <see cref="Startup"/>の排他処理に用いるロック用のオブジェクト。
        /// </summary>
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// DesignMode starts as true and becomes false only once Run is called. Exit does not reset
        /// it.
        /// </summary>
        private static bool _designMode = true;

        /// <summary>
        /// デザインモードかどうかを取得します。
        /// </summary>
        /// <remarks>
        /// <see cref="IsRunning"/> プロパティが <c>false</c> の場合は、この値は、
        /// 最新の実行モードを保持します。
        /// </remarks>
        public static bool DesignMode {
            get {
                return _designMode;
            }
        }

        /// <summary>
        /// 実行状態を取得する。
        /// </summary>
        public static bool IsRunning {
            get;
            private set;
        }

        /// <summary>
        /// ブート時には初期化を行わず遅延初期化を行うか否か。
        /// </summary>
        public static bool IsLazyInitialization {
            get;
            set;
        }

        /// <summary>
        /// アプリケーションの起動時に発生する。
        /// </summary>
        public static event EventHandler<EventArgs> Startup;

        /// <summary>
        /// アプリケーションの終了時に発生する。
        /// </summary>
        public static event EventHandler<EventArgs> Shutdown;

        /// <summary>
        /// <see cref="IsRunning"/> プロパティをを <c>true</c> に変更し 、IXLAZO 共通ライブラリアプリケーションの起動をサポートします。
        /// </summary>
        /// <remarks>
        /// <see cref="Startup"/> イベントで、IxlazoFrameworkのデザインモードを判定する場合は、<see cref="IsRunning"/> プロパティが <c>true</c> の場合に、
        /// <see cref="DesignMode"/> プロパティを参照してください。
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">
        /// 初期化に失敗した場合。詳細は、InnerException を参照してください。
        /// </exception>
        public static void Run() {
            lock (_syncRoot) {
                // The flag is cleared before initialization, so code running during initialization
                // and Startup already sees run mode.
                _designMode = false;
                ILogger logger = LogManager.GetLogger();
                if (logger.IsInfoEnabled) {
                    logger.Info(
                        MessageResources.InfoIxlazoFrameworkStart.GetMessage(
                            Version.FileVersion,
                            Version.SvnRevision));
                }
                // In lazy mode, only boot-time initialization starts here; completion is awaited
                // through InitializationManager.WaitForInitialized.
                if (IsLazyInitialization) {
                    InitializationManager.InitializeForBoot();
                } else {
                    InitializationManager.Initialize();
                }
                // Startup fires before IsRunning becomes true, so handlers still see IsRunning as
                // false. If initialization throws, IsRunning stays false.
                OnStartup();
                IsRunning = true;
            }
        }

        /// <summary>
        /// <see cref="IsRunning"/> プロパティを <c>false</c> に変更し 、IXLAZO 共通ライブラリアプリケーションの終了をサポートします。
        /// </summary>
        public static void Exit() {
            lock (_syncRoot) {
                // Termination runs before Shutdown is raised, and IsRunning turns false only after
                // the handlers have run.
                InitializationManager.Terminate();
                OnShutdown();
                IsRunning = false;
                ILogger logger = LogManager.GetLogger();
                if (logger.IsInfoEnabled) {
                    logger.Info(
                        MessageResources.InfoIxlazoFrameworkExit.GetMessage(Version.FileVersion, Version.SvnRevision));
                }
            }
        }


        /// <summary>
        /// <see cref="Startup"/> を発生させます。
        /// </summary>
        /// <remarks>
        /// 遅延初期化の場合、釣り上げは <see cref="InitializationManager.InitializeForBoot"/> で行いますが、
        /// 初期化完了待ちは、<see cref="InitializationManager.WaitForInitialized"/>で行います。
        /// <see cref="Startup"/> は、初期化完了後に発生します。
        /// </remarks>
        private static void OnStartup() {
            // Copying the delegate to a local avoids a race if a handler unsubscribes between the
            // null test and the call.
            EventHandler<EventArgs> startup = Startup;
            if (startup != null) {
                startup(typeof(IxlazoFramework), EventArgs.Empty);
            }
        }

        /// <summary>
        /// <see cref="Shutdown"/>を発生させる。
        /// </summary>
        private static void OnShutdown() {
            EventHandler<EventArgs> shutdown = Shutdown;
            if (shutdown != null) {
                shutdown(typeof(IxlazoFramework), EventArgs.Empty);
            }
        }
    }
}
