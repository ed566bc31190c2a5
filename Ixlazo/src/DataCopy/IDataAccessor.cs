using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// <para>
    /// 該接口封裝不同類型目標物件的輸入項結構資訊資料。
    /// </para>
    /// </summary>
    /// <seealso cref="IDataAccessorFactory"/>
    /// <seealso cref="DataEntry"/> 
    public interface IDataAccessor
    {
        /// <summary>
        /// 返回以通過入口操作輸入數據。
        /// </summary>
        /// <value>存取的目標物件。</value>
        object Target { get; }

        /// <summary>
        /// 存取器返回資料類型。
        /// </summary>
        /// <value>存取器返回的資料型態。</value>
        DataAccessDataType DataType { get; }

        /// <summary>
        /// 返回指向資料儲存區域的索引類型。
        /// </summary>
        /// <value>訪問者鍵類型。</value>
        DataAccessKeyType KeyType { get; }

        /// <summary>
        /// 返回能夠訪問存取器的鍵集合。
        /// </summary>
        /// <value>存取器有效鍵的集合。</value>
        IEnumerable<object> Keys { get; }

        /// <summary>
        /// 返回一個包含主鍵值的列表。
        /// </summary>
        /// <value>包含主鍵值的集合。</value>
        IList<object> PrimaryKeys { get; }

        /// <summary>
        /// 檢查存取器是否可以存取指定的鍵。
        /// </summary>
        /// <param name="key">檢查鍵。</param>
        /// <returns>帶有目標鍵時為 true。 otherwise為 false。</returns>
        bool ContainsKey(object key);

        /// <summary>
        /// 計數。
        /// </summary>
        /// <value>計數。</value>
        int Count { get; }

        /// <summary>
        /// 是否支援動態鍵。
        /// </summary>
        /// <value>支援動態鍵時為 true。</value>
        bool SupportsDynamicKey { get; }

        /// <summary>
        /// 設定指定鍵的值。
        /// </summary>
        /// <param name="key">鍵。</param>
        /// <param name="value">要設定的值。</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="key"/>是 Null。</exception>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">存取器沒有指定的鍵。</exception>
        /// <exception cref="T:System.NotSupportedException">目標是 Read Only。</exception>
        void SetValue(object key, object value);

        /// <summary>
        /// 取得指定鍵的值。
        /// </summary>
        /// <param name="key">鍵。</param>
        /// <returns>指定鍵的值。</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="key"/>是 Null。</exception>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">存取器沒有指定的鍵。</exception>
        object GetValue(object key);

        /// <summary>
        /// 移除指定鍵的值。
        /// </summary>
        /// <param name="key">鍵指令</param>
        /// <returns>刪除時為 true，沒刪除時為 false。</returns>
        bool RemoveValue(object key);

        /// <summary>
        /// 移除專案中使用的所有值。
        /// </summary>
        void RemoveAllValues();

        /// <summary>
        /// 確定是否寫入指定的鍵。
        /// </summary>
        /// <param name="key">檢查鍵。</param>
        /// <returns>可寫入時為 true。 otherwise為 false。</returns>
        bool CanWrite(object key);

        /// <summary>
        /// 返回對應鍵的值的型別。
        /// </summary>
        /// <param name="key">取得型別的鍵。</param>
        /// <returns>對應鍵的值的型別。</returns>
        Type GetHolderType(object key);

        /// <summary>
        /// 返回所需的類型轉換器。
        /// </summary>
        /// <param name="key">取得類型轉換器的鍵。</param>
        /// <returns>對應鍵的 <see cref="T:System.ComponentModel.TypeConverter" />，不需要時為 null。</returns>
        TypeConverter GetTypeConverter(object key);
    }
}
