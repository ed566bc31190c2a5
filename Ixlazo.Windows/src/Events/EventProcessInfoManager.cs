using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Unity;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// コンテナに登録されたイベント処理を管理するクラスです。
    /// </summary>
    public class EventProcessInfoManager : IEventProcessInfoManager
    {
        /// <summary>
        /// イベント処理名が指定されていない場合に使われるイベント処理名です。
        /// </summary>
        public const string DefaultEventProcessName = "Default";

        /// <summary>
        /// DIコンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// 登録されているイベント処理名の一覧を取得します。
        /// </summary>
        public IEnumerable<string> EventProcessNames
        {
            // The names are the registration names of IEventProcess in the container.
            get { return UnityContainerUtility.GetAllKeys(Container, typeof(IEventProcess)); }
        }

        /// <summary>
        /// イベント処理を取得します。
        /// </summary>
        /// <param name="processName">イベント処理名です。null または空の場合は "Default" です。</param>
        /// <returns>イベント処理です。</returns>
        public IEventProcess GetEventProcess(string processName)
        {
            if (string.IsNullOrEmpty(processName))
            {
                processName = DefaultEventProcessName;
            }

            return UnityContainerUtility.Resolve<IEventProcess>(Container, processName);
        }

        /// <summary>
        /// 新しいイベント処理コンテキストを作成します。
        /// </summary>
        /// <returns>コンテナと進捗マネージャが注入された、新しいイベント処理コンテキストです。</returns>
        public EventProcessContext CreateEventProcessContext()
        {
            return UnityContainerUtility.Resolve<EventProcessContext>(Container);
        }
    }
}
