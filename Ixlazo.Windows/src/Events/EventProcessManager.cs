/*
 * Finds the event-processing manager registered in a Unity application container and offers static
 * shortcuts that go through it. GetManager checks that the container is non-null and of the
 * Application type, then resolves EventProcessManager. Unity fills the three [Dependency]
 * properties during that resolution. A resolution failure is rethrown as InvalidOperationException
 * carrying the container's type and name. GetEventProcess and CreateEventProcessContext each
 * resolve the manager again and hand the work to its InfoManager.
 */
using System;
using Microsoft.Practices.Unity;
using Ixlazo.Unity;
using Ixlazo.Utilities;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// イベント処理を管理するクラスです。
    /// </summary>
    public class EventProcessManager
    {
        #region プロパティ

        /// <summary>
        /// DIコンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// 進捗情報マネージャを取得または設定します。
        /// </summary>
        [Dependency]
        public IEventProcProgressInfoManager ProgressInfoManager { get; set; }

        /// <summary>
        /// イベント処理情報マネージャを取得または設定します。
        /// </summary>
        [Dependency]
        public IEventProcessInfoManager InfoManager { get; set; }

        #endregion

        #region インスタンス化メソッド

        /// <summary>
        /// <see cref="EventProcessManager"/>のインスタンスを取得します。
        /// </summary>
        /// <param name="container">
        /// <see cref="IUnityContainer"/>です。
        /// </param>
        /// <returns>
        /// <see cref="EventProcessManager"/>のインスタンスです。
        /// </returns>
        public static EventProcessManager GetManager(IUnityContainer container)
        {
            ArgumentChecker.CheckNotNull(
                "container",
                container);

            UnityContainerType containerType = UnityContainerUtility.GetContainerType(container);
            // Any container type other than Application is rejected with ArgumentException for the
            // container parameter, before any resolution is attempted.
            if (containerType != UnityContainerType.Application)
            {
                throw new ArgumentException(
                    MessageResources.ErrorUnityInvalidApplicationContainer.GetMessage(
                        containerType),
                    "container");
            }

            try
            {
                // Resolve builds or returns the instance according to the container's registration
                // for EventProcessManager, injecting Container, ProgressInfoManager and
                // InfoManager.
                return container.Resolve<EventProcessManager>();
            }
            catch (ResolutionFailedException ex)
            {
                // The ResolutionFailedException is kept as InnerException, so Unity's details stay
                // available to the caller.
                throw new InvalidOperationException(
                    MessageResources.ErrorEventsExtensionSetupFailed.GetMessage(
                        typeof(EventProcessManager),
                        null,
                        UnityContainerUtility.GetContainerType(container),
                        UnityContainerUtility.GetContainerName(container)),
                    ex);
            }
        }

        #endregion

        #region イベント処理情報マネージャ

        /// <summary>
        /// イベント処理情報を取得します。
        /// </summary>
        /// <param name="container">
        /// <see cref="IUnityContainer"/>です。
        /// </param>
        /// <param name="processName">
        /// イベント処理名です。
        /// </param>
        /// <returns>
        /// イベント処理情報です。
        /// </returns>
        public static IEventProcess GetEventProcess(IUnityContainer container, string processName)
        {
            // Every call repeats GetManager's checks and a fresh Resolve; looking up the process
            // by name, including an unknown name, is left to InfoManager.
            EventProcessManager manager = GetManager(container);
            return manager.InfoManager.GetEventProcess(processName);
        }

        /// <summary>
        /// 新しいイベント処理コンテキストを作成します。
        /// </summary>
        /// <param name="container">
        /// <see cref="IUnityContainer"/>です。
        /// </param>
        /// <returns>
        /// 新しいイベント処理コンテキストです。
        /// </returns>
        public static EventProcessContext CreateEventProcessContext(IUnityContainer container)
        {
            // Same checks as GetManager, so a non-application container fails here with
            // ArgumentException.
            EventProcessManager manager = GetManager(container);
            return manager.InfoManager.CreateEventProcessContext();
        }

        #endregion
    }
}
