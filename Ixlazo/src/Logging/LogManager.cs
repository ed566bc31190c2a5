/*
 * Hands out loggers from the ILoggerFactory registered in the log container that UnityManager
 * provides. If the factory cannot be resolved, a TraceSourceLoggerFactory is registered there as a
 * single shared instance and resolved instead, so later calls find it directly. Initialized
 * becomes true after the first successful factory lookup and is never reset here.
 */
using System;
using Microsoft.Practices.Unity;
using Ixlazo.Properties;
using Ixlazo.Reflection;
using Ixlazo.Unity;

namespace Ixlazo.Logging
{
    /// <summary>
    /// ログ機能のユーティリティクラスです。
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// <see cref="LogManager"/> クラスが使用可能かどうかを示す値を取得します。
        /// </summary>
        public static bool Initialized { get; private set; }

        /// <summary>
        /// ログ出力機能を取得します。
        /// </summary>
        /// <returns>ログ出力機能オブジェクト。</returns>
        public static ILogger GetLogger()
        {
            // The logger is keyed by the declaring type of the method that
            // CallStackUtility.GetCallerMethod returns.
            Type type = CallStackUtility.GetCallerMethod().DeclaringType;
            return GetLogger(type);
        }

        /// <summary>
        /// ログ出力機能を取得します。
        /// </summary>
        /// <param name="type">クラスの型。</param>
        /// <param name="args">引数一覧。</param>
        /// <returns>ログ出力機能オブジェクト。</returns>
        public static ILogger GetLogger(Type type, params object[] args)
        {
            ArgumentChecker.CheckNotNull("type", type);
            return LoggerFactory.GetLogger(type, args);
        }

        /// <summary>
        /// ログ出力機能を取得します。
        /// </summary>
        /// <param name="name">ログ出力機能の名前。</param>
        /// <param name="args">引数一覧。</param>
        /// <returns>ログ出力機能オブジェクト。</returns>
        public static ILogger GetLogger(string name, params object[] args)
        {
            ArgumentChecker.CheckNotNull("name", name);
            return LoggerFactory.GetLogger(name, args);
        }

        /// <summary>
        /// ログ出力機能を生成するファクトリです。
        /// </summary>
        private static ILoggerFactory LoggerFactory
        {
            get
            {
                // The factory is resolved again on every call; nothing is cached in this class.
                IUnityContainer logContainer = UnityManager.GetLogContainer();
                ILoggerFactory factory = null;
                try
                {
                    factory = logContainer.Resolve<ILoggerFactory>();
                }
                catch (ResolutionFailedException)
                {
                    // ContainerControlledLifetimeManager makes the container keep one instance, so
                    // all later resolves share the same fallback factory.
                    logContainer.RegisterType<ILoggerFactory, TraceSourceLoggerFactory>(
                        new ContainerControlledLifetimeManager());
                    factory = logContainer.Resolve<ILoggerFactory>();
                }

                // Set on every successful access, including the fallback path. An exception during
                // resolution skips this line and leaves the flag unchanged.
                Initialized = true;
                return factory;
            }
        }
    }
}
