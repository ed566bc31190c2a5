/*
 * Runs one application initializer through a boot stage, a main stage and a shutdown, and lets
 * each stage run at most once until Terminate resets it. All three public methods take the same
 * lock. Each stage gets its initializer from GetInitializer, which resolves it from the bootstrap
 * container on first use and keeps it in _initializer. The stages have separate flags, so
 * Initialize does not require InitializeForBoot to have run first.
 */
using System;
using Microsoft.Practices.Unity;
using Ixlazo.Logging;
using Ixlazo.Properties;
using Ixlazo.Unity;

namespace Ixlazo.Initialization
{
    /// <summary>
    /// アプリケーションの初期化処理と終了処理を管理するクラスです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// 初期化処理は、起動用コンテナ (<see cref="UnityManager.GetBootstrapContainer"/>) に名前無しで登録された
    /// <see cref="IInitializer"/> が行います。登録されていない場合は <see cref="EmptyInitializer"/> を使用します。
    /// </para>
    /// <para>
    /// 通常は <see cref="IxlazoFramework.Run"/> が <see cref="Initialize"/> を呼び出します。
    /// 遅延初期化 (<see cref="IxlazoFramework.IsLazyInitialization"/>) の場合は <see cref="IxlazoFramework.Run"/> が
    /// <see cref="InitializeForBoot"/> だけを呼び出し、アプリケーションが後から <see cref="Initialize"/> を呼び出します。
    /// </para>
    /// </remarks>
    public static class InitializationManager
    {
        /// <summary>
        /// 排他処理に用いるロック用のオブジェクト。
        /// </summary>
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// 現在の初期化処理。<see cref="Terminate"/> で破棄されます。
        /// </summary>
        private static IInitializer _initializer;

        /// <summary>
        /// <see cref="InitializeForBoot"/> が完了しているかどうか。
        /// </summary>
        private static bool _initializedForBoot;

        /// <summary>
        /// <see cref="Initialize"/> が完了しているかどうか。
        /// </summary>
        private static bool _initialized;

        /// <summary>
        /// ブート処理上必要となる初期化処理を実施します。
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// 既に実施済みの場合、または初期化に失敗した場合 (原因は InnerException)。
        /// </exception>
        public static void InitializeForBoot()
        {
            // The lock covers the flag check, the initializer call and the flag update, so two
            // threads cannot both pass the check and run the boot stage twice.
            lock (_syncRoot)
            {
                if (_initializedForBoot)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorInitializationAlreadyInitializedForBoot.GetMessage(typeof(InitializationManager), "InitializeForBoot"));
                }
                // Both stages use the same cached instance, so state the initializer keeps during
                // InitializeForBoot is still there for Initialize.
                IInitializer initializer = GetInitializer();
                try
                {
                    initializer.InitializeForBoot();
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorInitializationFailed.GetMessage(initializer.GetType(), "InitializeForBoot"), ex);
                }
                // The flag is set only after success, so after a failure it stays false and the
                // stage can be called again with the same cached initializer.
                _initializedForBoot = true;
            }
        }

        /// <summary>
        /// アプリケーションの初期化処理を実施します。
        /// <see cref="InitializeForBoot"/> が呼び出されていなくても実施できます。
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// 既に実施済みの場合、または初期化に失敗した場合 (原因は InnerException)。
        /// </exception>
        public static void Initialize()
        {
            lock (_syncRoot)
            {
                if (_initialized)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorInitializationAlreadyInitialized.GetMessage(typeof(InitializationManager), "Initialize"));
                }
                IInitializer initializer = GetInitializer();
                try
                {
                    initializer.Initialize();
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorInitializationFailed.GetMessage(initializer.GetType(), "Initialize"), ex);
                }
                _initialized = true;
            }
        }

        /// <summary>
        /// 終了処理を実施し、再び初期化できる状態に戻します。
        /// </summary>
        /// <remarks>
        /// 終了処理で発生した例外は、<see cref="InitializerBase"/> が "TerminationFailure" の例外ハンドラに渡します。
        /// </remarks>
        public static void Terminate()
        {
            lock (_syncRoot)
            {
                // State is cleared before the initializer's Terminate runs, so even if that call
                // throws, the next GetInitializer resolves a fresh initializer and both stages can
                // run again.
                IInitializer initializer = _initializer;
                _initializer = null;
                _initializedForBoot = false;
                _initialized = false;
                // This is null when no stage has resolved an initializer since startup or the last
                // Terminate, and then there is nothing to shut down.
                if (initializer != null)
                {
                    initializer.Terminate();
                }
            }
        }

        /// <summary>
        /// 起動用コンテナから初期化処理を取得します。
        /// </summary>
        private static IInitializer GetInitializer()
        {
            // Every caller already holds _syncRoot, so this method does not lock itself, and the
            // container is asked only once between Terminate calls.
            if (_initializer == null)
            {
                IUnityContainer container = UnityManager.GetBootstrapContainer();
                IInitializer initializer = UnityContainerUtility.TryResolve<IInitializer>(container);
                // TryResolve returns null when no unnamed IInitializer is registered; the fallback
                // is then cached just like a resolved initializer.
                if (initializer == null)
                {
                    ILogger logger = LogManager.GetLogger();
                    // Checking IsInfoEnabled first avoids building the message when info logging
                    // is off.
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info(MessageResources.InfoInitializationUseDefaultInitializer.GetMessage(UnityContainerUtility.GetContainerName(container), typeof(IInitializer).Name));
                    }
                    initializer = new EmptyInitializer();
                }
                _initializer = initializer;
            }
            return _initializer;
        }
    }
}
