using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Unity;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// コンテナに登録された進捗情報セットを管理するクラスです。
    /// </summary>
    public class EventProcProgressInfoManager : IEventProcProgressInfoManager
    {
        /// <summary>
        /// 進捗情報セット名が指定されていない場合に使われる進捗情報セット名です。
        /// </summary>
        public const string DefaultProgressSetName = "Default";

        /// <summary>
        /// DIコンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// 登録されている進捗情報セット名の一覧を取得します。
        /// </summary>
        public IEnumerable<string> ProgressSetNames
        {
            // The names are the registration names of EventProcProgressInfo in the container.
            get { return UnityContainerUtility.GetAllKeys(Container, typeof(EventProcProgressInfo)); }
        }

        /// <summary>
        /// 進捗情報セットを取得します。
        /// </summary>
        /// <param name="progressSetName">進捗情報セット名です。null または空の場合は "Default" です。</param>
        /// <returns>進捗情報セットです。</returns>
        public EventProcProgressInfo GetProgressSet(string progressSetName)
        {
            if (string.IsNullOrEmpty(progressSetName))
            {
                progressSetName = DefaultProgressSetName;
            }

            return UnityContainerUtility.Resolve<EventProcProgressInfo>(Container, progressSetName);
        }
    }
}
