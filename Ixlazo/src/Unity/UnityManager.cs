/*
 * Owns process-wide Unity containers: the log, bootstrap and framework containers, each created
 * lazily on first request, and application containers cached by the name that ContainerLoader
 * gives for an assembly. Each container is made by ContainerBuilder, tagged with its type and name
 * by SetupContainer, filled by ContainerLoader, and only then stored for later callers. The static
 * constructor subscribes to framework Startup and Shutdown. Startup refuses to run once the
 * framework container exists, and Shutdown calls ResetContainer, which drops the bootstrap,
 * framework and application containers and raises Reset. Creation and reset share one lock, and
 * the loader and builder can be replaced only while the framework is not running.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Ixlazo.Configuration;
using Ixlazo.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;

namespace Ixlazo.Unity
{
    /// <summary>
    /// Unityを管理するクラスです。
    /// </summary>
    public static class UnityManager
    {
        /// <summary>
        /// コンテナ名を登録するインスタンスのキー。
        /// </summary>
        public const string ContainerNameInstanceKey = "ContainerName";

        /// <summary>
        /// ログ用コンテナ名。
        /// </summary>
        public const string LogContainerName = "Log";

        /// <summary>
        /// 起動用コンテナ名。
        /// </summary>
        public const string BootstrapContainerName = "Bootstrap";

        /// <summary>
        /// フレームワーク用コンテナ名。
        /// </summary>
        public const string FrameworkContainerName = "Framework";

        /// <summary>
        /// コンテナのロードを行うオブジェクトの取得、設定を行います。
        /// </summary>
        public static IUnityContainerLoader ContainerLoader
        {
            get
            {
                return _containerLoader;
            }
            set
            {
                // A custom loader or builder has to be set before the framework starts; the
                // getters below read these properties each time they create a container.
                if (IxlazoFramework.IsRunning)
                {
                    // アプリケーション実行中には変更できないようにする。
                    throw new InvalidOperationException("アプリケーション実行中には、変更できません。");
                }
                _containerLoader = value;
            }
        }

        /// <summary>
        /// コンテナの作成を行うオブジェクトの取得、設定を行います。
        /// </summary>
        public static IUnityContainerBuilder ContainerBuilder
        {
            get
            {
                return _containerBuilder;
            }
            set
            {
                if (IxlazoFramework.IsRunning)
                {
                    // アプリケーション実行中には変更できないようにする。
                    throw new InvalidOperationException("アプリケーション実行中には、変更できません。");
                }
                _containerBuilder = value;
            }
        }

        /// <summary>
        /// ロガー取得用プロパティです。
        /// </summary>
        private static ILogger Log
        {
            get
            {
                // Created on first read and then cached for later calls.
                if (_log == null)
                {
                    _log = LogManager.GetLogger();
                }
                return _log;
            }
        }

        /// <summary>
        /// コンテナ操作のためのLock文用オブジェクト。
        /// </summary>
        private static readonly object _lock;

        /// <summary>
        /// コンテナのロードを行うオブジェクト。
        /// </summary>
        private static IUnityContainerLoader _containerLoader;

        /// <summary>
        /// コンテナの作成を行うオブジェクト。
        /// </summary>
        private static IUnityContainerBuilder _containerBuilder;

        /// <summary>
        /// ログ用コンテナ。
        /// </summary>
        private static IUnityContainer _logContainer;

        /// <summary>
        /// 起動用コンテナ。
        /// </summary>
        private static IUnityContainer _bootstrapContainer;

        /// <summary>
        /// フレームワーク開始後に使用できるコンテナ。
        /// </summary>
        private static IUnityContainer _frameworkContainer;

        /// <summary>
        /// コンテナ初期化イベント。
        /// </summary>
        public static event EventHandler<EventArgs> Reset;

        /// <summary>
        /// アプリケーションごとに使用できるコンテナ。
        /// </summary>
        private static Dictionary<string, IUnityContainer> _applicationContainers;

        /// <summary>
        /// ロガー。
        /// </summary>
        private static ILogger _log;

        /// <summary>
        /// <see cref="UnityManager"/> クラスの静的コンストラクタです。
        /// <see cref="IxlazoFramework"/> クラスの <see cref="IxlazoFramework.Startup"/> に対する処理を行います。<br/>
        /// また、<see cref="IxlazoFramework"/> クラスの <see cref="IxlazoFramework.Shutdown"/> に対する処理を行います。
        /// </summary>
        static UnityManager()
        {
            // One monitor guards the creation of every container and the reset.
            _lock = new Object();

            // Default loader and builder, used until they are replaced through the ContainerLoader
            // and ContainerBuilder properties.
            _containerLoader = new RuntimeUnityContainerLoader();
            _containerBuilder = new RuntimeUnityContainerBuilder();

            // Keyed by application name with the default case-sensitive string comparison.
            _applicationContainers = new Dictionary<string, IUnityContainer>();

            // The handlers are attached when this type is first initialized, which is the first
            // time any of its members is used.
            IxlazoFramework.Startup += IxlazoFrameworkStartup;
            IxlazoFramework.Shutdown += IxlazoFrameworkShutdown;
        }

        /// <summary>
        /// Ixlazoフレームワークの起動時処理を行います。<br/>
        /// 既にフレームワークコンテナが作成されている場合は例外をスローします。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        private static void IxlazoFrameworkStartup(object sender, EventArgs e)
        {
            // Startup fails if GetFrameworkContainer has already built the container, so that
            // getter must not run before the framework starts. A Shutdown sets the field back to
            // null and allows a new start.
            if (_frameworkContainer != null)
            {
                throw new InvalidOperationException("すでに、設定ファイルを読み込んでいるので、フレームワークを開始できません。設定ファイルを読み込む前に、フレームワークを開始してください。");
            }
        }

        /// <summary>
        /// IxlazoFrameworkの終了時処理です。<br/>
        /// 終了時に作成したコンテナを破棄します。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="e">イベント データ。</param>
        private static void IxlazoFrameworkShutdown(object sender, EventArgs e)
        {
            // コンテナの初期化を行います。
            ResetContainer();
        }

        /// <summary>
        /// ログ用コンテナを返します。
        /// </summary>
        /// <returns>ログ用コンテナ。</returns>
        public static IUnityContainer GetLogContainer()
        {
            // DCLパターン
            IUnityContainer result = _logContainer;
            // Fast path without the lock. Under the lock the field is read again, because another
            // thread may have created the container in between.
            if (result == null)
            {
                lock (_lock)
                {
                    result = _logContainer;
                    if (result == null)
                    {
                        // ログ用コンテナを作成する。
                        result = ContainerBuilder.CreateContainer();
                        // The log container is registered with the name LogContainerName.
                        SetupContainer(result, UnityContainerType.Log, LogContainerName);

                        // ログファイルの設定のみを反映してコンテナを初期化する。
                        ContainerLoader.LoadLogContainer(result);

                        // Stored only after setup and loading finish, so the fast path never
                        // returns a container that is still being filled. If loading throws, the
                        // field stays null and the next call tries again.
                        _logContainer = result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 起動用コンテナを返します。
        /// </summary>
        /// <returns>起動用コンテナ。</returns>
        public static IUnityContainer GetBootstrapContainer()
        {
            // DCLパターン
            IUnityContainer result = _bootstrapContainer;
            if (result == null)
            {
                lock (_lock)
                {
                    result = _bootstrapContainer;
                    if (result == null)
                    {
                        // 起動用コンテナを作成する。
                        result = ContainerBuilder.CreateContainer();

                        if (Log.IsTraceEnabled)
                        {
                            // Hash codes of the new container, this type and its assembly link the
                            // trace line to those exact instances.
                            Log.Trace(String.Format("BootstrapContainer=[{0}], UnityManager=[{1}], Ixlazo=[{2}]",
                                result.GetHashCode(),
                                typeof(UnityManager).GetHashCode(),
                                typeof(UnityManager).Assembly.GetHashCode()));
                        }

                        // Setup runs before loading, so the container type and name are already
                        // registered when the loader fills the container.
                        SetupContainer(result, UnityContainerType.Bootstrap, BootstrapContainerName);

                        // 起動用コンテナを初期化する。
                        ContainerLoader.LoadBootstrapContainer(result);

                        _bootstrapContainer = result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// フレームワークコンテナを返します。
        /// </summary>
        /// <returns>フレームワークコンテナ。</returns>
        public static IUnityContainer GetFrameworkContainer()
        {
            // DCLパターン
            IUnityContainer result = _frameworkContainer;
            if (result == null)
            {
                lock (_lock)
                {
                    result = _frameworkContainer;
                    if (result == null)
                    {
                        // フレームワークコンテナを作成する。
                        result = ContainerBuilder.CreateContainer();

                        if (Log.IsTraceEnabled)
                        {
                            Log.Trace(String.Format("FrameworkContainer=[{0}], UnityManager=[{1}], Ixlazo=[{2}]",
                                result.GetHashCode(),
                                typeof(UnityManager).GetHashCode(),
                                typeof(UnityManager).Assembly.GetHashCode()));
                        }

                        // Same create, tag and load order as the other containers, with the
                        // framework type and name.
                        SetupContainer(result, UnityContainerType.Framework, FrameworkContainerName);

                        // 全アセンブリの共通設定ファイルに基づきコンテナを初期化する。
                        ContainerLoader.LoadFrameworkContainer(result);

                        // Once this is non-null, a later framework Startup throws until
                        // ResetContainer clears it.
                        _frameworkContainer = result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 指定されたアセンブリに関連づけられている URL を使用して設定ファイルパスを算出します。
        /// その後設定ファイルを読み込みアプリケーションコンテナを返します。
        /// </summary>
        /// <param name="assemblyName">アセンブリ名。</param>
        /// <returns>読み込まれたアプリケーションコンテナ。</returns>
        public static IUnityContainer GetApplicationContainer(AssemblyName assemblyName)
        {
            // The cache key is the application name, not the AssemblyName itself, so assemblies
            // that the loader maps to the same name share one container.
            IUnityContainer result = null;
            // アプリケーション名を取得する。
            string name = ContainerLoader.GetApplicationName(assemblyName);
            // コンテナが既に初期化済みか確認する。
            bool found;
            // The first lookup also takes the lock, because a Dictionary must not be read while
            // another thread adds to it.
            lock (_lock)
            {
                found = _applicationContainers.TryGetValue(name, out result);
            }
            if (!found)
            {
                lock (_lock)
                {
                    // The check is repeated here because another thread may have added the
                    // container between the first lookup and taking the lock.
                    if (!_applicationContainers.TryGetValue(name, out result))
                    {
                        result = ContainerBuilder.CreateContainer();

                        if (Log.IsTraceEnabled)
                        {
                            Log.Trace(String.Format("ApplicationContainer=[{0}], UnityManager=[{1}], Ixlazo=[{2}]",
                                result.GetHashCode(),
                                typeof(UnityManager).GetHashCode(),
                                typeof(UnityManager).Assembly.GetHashCode()));
                        }

                        SetupContainer(result, UnityContainerType.Application, name);

                        // Loading uses the assemblyName of the first caller for this name; later
                        // callers receive that same container.
                        ContainerLoader.LoadApplicationContainer(result, assemblyName);

                        // Added only after loading succeeds, so a failed load leaves no entry and
                        // the next call retries.
                        _applicationContainers.Add(name, result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// アプリケーションコンテナの列挙を行います。
        /// </summary>
        public static IEnumerable<IUnityContainer> ApplicationContainers
        {
            get
            {
                // Returns the dictionary's live value collection rather than a copy, so it
                // reflects later additions and the Clear in ResetContainer.
                return _applicationContainers.Values;
            }
        }

        /// <summary>
        /// コンテナの初期化を行います。
        /// </summary>
        internal static void ResetContainer()
        {
            // Reset holds the same lock as the getters, so no container can be created while the
            // fields are being cleared.
            lock (_lock)
            {
                if (Log.IsTraceEnabled)
                {
                    Log.Trace(String.Format("ResetContainer, UnityManager=[{0}], Ixlazo=[{1}]",
                        typeof(UnityManager).GetHashCode(),
                        typeof(UnityManager).Assembly.GetHashCode()));
                }

                // 起動用コンテナ。
                if (_bootstrapContainer != null)
                {
                    // Disposed and then set to null, so the next GetBootstrapContainer builds and
                    // loads a new one. The log container is not touched here and survives a reset.
                    _bootstrapContainer.Dispose();
                }
                _bootstrapContainer = null;

                // フレームワークコンテナ。
                if (_frameworkContainer != null)
                {
                    // Clearing this field also allows a new framework Startup to pass its check.
                    _frameworkContainer.Dispose();
                }
                _frameworkContainer = null;

                // 各アプリケーションのコンテナ。
                _applicationContainers.Clear();

                // 初期化完了イベントの発火
                OnReset(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 初期化完了時に呼出されるメソッドです。
        /// Resetイベントに通知されたハンドラをコールします。
        /// </summary>
        /// <param name="e">イベントパラメータ。</param>
        private static void OnReset(EventArgs e)
        {
            // Copied to a local so that an unsubscribe between the null check and the call cannot
            // leave a null delegate. The handler runs while _lock is held, and because lock is
            // re-entrant on the same thread, a handler may call the getters.
            EventHandler<EventArgs> handler = Reset;
            if (handler != null)
            {
                // The sender is typeof(UnityManager), because a static class has no instance.
                handler.Invoke(typeof(UnityManager), e);
            }
        }

        /// <summary>
        /// 初期化したコンテナに、共通基盤クラスの拡張を登録し、コンテナの情報を設定します。
        /// </summary>
        /// <param name="container">コンテナ。</param>
        /// <param name="containerType">コンテナ種別。</param>
        /// <param name="containerName">コンテナ名。</param>
        private static void SetupContainer(IUnityContainer container, UnityContainerType containerType, string containerName)
        {
            // Each new container gets the RegisteredTypeManager extension before anything else is
            // registered in it.
            container.AddNewExtension<RegisteredTypeManager>();
            container.RegisterInstance(containerType);
            // The name is a string instance registered under ContainerNameInstanceKey, so
            // resolving string with the name "ContainerName" returns this container's name. The
            // unnamed registration on the line above holds its UnityContainerType.
            container.RegisterInstance<string>(ContainerNameInstanceKey, containerName);
        }
    }
}
