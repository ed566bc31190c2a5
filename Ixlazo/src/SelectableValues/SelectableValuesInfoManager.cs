using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Unity;

namespace Ixlazo.SelectableValues
{
    /// <summary>
    ///  SelectableValuesInfoManager 的實作。
    /// </summary>
    public class SelectableValuesInfoManager : ISelectableValuesInfoManager
    {
        /// <summary>
        ///  使用 Unity 容器取得或設定的 SelectableValues。
        /// </summary>
        /// <value>
        ///  使用集合管理器物件的值建立 Unity 容器。
        /// </value>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        ///  從 Unity 容器中取得類別名稱。
        /// </summary>
        /// <value>
        ///  取得從 Unity 容器類別名稱。
        /// </value>
        public IEnumerable<string> CategoryNames
        {
            // Category names are the names under which ISelectableValuesBuilder is registered in
            // the container.
            get { return UnityContainerUtility.GetAllKeys(this.Container, typeof(ISelectableValuesBuilder)); }
        }

        /// <summary>
        ///  該分類名稱對應的選擇方案清單取得。
        /// </summary>
        /// <param name="categoryName">方案名稱設定。字串。</param>
        /// <returns>
        ///  分類名稱對應的 SelectableValue 清單 <see cref="T:System.Collections.Generic.IList`1"/>。
        /// </returns>
        public IList<SelectableValue> GetSelectableValues(string categoryName)
        {
            ArgumentChecker.CheckNotNull("categoryName", categoryName);

            SelectableValuesInfo info = GetSelectableValuesInfo(categoryName);

            // A copy is returned, so callers may change it without touching the cached info.
            return new List<SelectableValue>(info.SelectableValues);
        }

        /// <summary>
        ///  初始化所有值存取計畫。
        /// </summary>
        public void InitializeAll()
        {
            foreach (string categoryName in CategoryNames)
            {
                // Creates and caches the info for every category before initializing it.
                SelectableValuesInfo info = GetSelectableValuesInfo(categoryName);
                info.Initialize();
            }
        }

        /// <summary>
        ///  清除所有類別的緩衝區。
        /// </summary>
        public void ClearAll()
        {
            // Dropped entries are rebuilt from their builder on the next access.
            this._selectableValuesInfoMapping.Clear();
        }
        /// <summary>
        ///  清除緩衝區，使其與選項管理器物件中類別的分類名稱相匹配。
        /// </summary>
        /// <param name="categoryName">類別的類別名稱。字串。</param>
        public void Clear(string categoryName)
        {
            ArgumentChecker.CheckNotNull("categoryName", categoryName);

            // Removing a name that is not cached does nothing.
            this._selectableValuesInfoMapping.Remove(categoryName);
        }

        /// <summary>
        ///  建立或獲取對應於類別名稱的選擇方案信息。
        /// </summary>
        /// <param name="categoryName">方案名稱設定。字串。</param>
        /// <returns>
        ///  方案的資訊 <see cref="T:Ixlazo.SelectableValues.SelectableValuesInfo"/>。
        /// </returns>
        public SelectableValuesInfo GetSelectableValuesInfo(string categoryName)
        {
            ArgumentChecker.CheckNotNull("categoryName", categoryName);

            // 按類別名稱參照類別管理器緩衝區的分類管理器物件，如果沒有快取的值，請建立新的物件並將其儲存到類別管理器緩衝區。
            SelectableValuesInfo info = null;
            // The first request for a name creates and caches the info. Later requests return the
            // same instance until it is cleared.
            if (!this._selectableValuesInfoMapping.TryGetValue(categoryName, out info))
            {
                info = CreateSelectableValuesInfo(categoryName);
                this._selectableValuesInfoMapping.Add(categoryName, info);
            }

            return info;
        }

        /// <summary>
        ///  建立選項資訊目錄物件。
        /// </summary>
        /// <param name="categoryName">類別的類別名稱。字串。</param>
        /// <returns>
        ///  新建選項管理器分類 <see cref="T:Ixlazo.SelectableValues.SelectableValuesInfo"/>。
        /// </returns>
        /// <remarks>
        ///  如果需要自己的初始化邏輯，則重寫此方法，並在重寫的方法中新增相應的處理。
        /// </remarks>
        protected virtual SelectableValuesInfo CreateSelectableValuesInfo(string categoryName)
        {
            // The builder is resolved by the category name, so the name must match its container
            // registration.
            ISelectableValuesBuilder builder = UnityContainerUtility.Resolve<ISelectableValuesBuilder>(this.Container, categoryName);
            return new SelectableValuesInfo(categoryName, builder);
        }

        /// <summary>
        ///  保留分類管理器物件的 Dictionary。以類別名稱作為方案管理器的鍵。
        /// </summary>
        private Dictionary<string, SelectableValuesInfo> _selectableValuesInfoMapping = new Dictionary<string, SelectableValuesInfo>();
    }
}
