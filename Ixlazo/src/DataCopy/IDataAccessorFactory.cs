using System;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 用於產生資料存取器的介面。
    /// </summary>
    public interface IDataAccessorFactory
    {
        /// <summary>
        /// 建立存取指定值的資料存取器。
        /// </summary>
        /// <param name="holderType">holder 物件的類型。應該是下列物件之一。
        /// <list type="bullet">
        /// <item id="item-1">對象實例（引用類型）。</item>
        /// <item id="item-2">結構實例（值類型）。</item>
        /// <item id="item-3">陣列實例（聚合類型）。</item>
        /// </list>
        /// </param>
        /// <param name="value">資料入口值。</param>
        /// <returns>一個能夠存取指定入口物件的訪問者。</returns>
        IDataAccessor CreateDataAccessor(Type holderType, object value);
    }
}
