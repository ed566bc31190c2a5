using System;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 一個接口，被用作複製和驗證操作的上下文。
    /// </summary>
    public interface IDataContext
    {
        /// <summary>
        /// 複製內容物件。
        /// </summary>
        IDataCopyContext CopyContext { get; set; }

        /// <summary>
        /// 取得或設定此物件處理的複製環境類型。
        /// </summary>
        DataContextType ContextType { get; set; }

        /// <summary>
        /// 取得或設定此物件所依循的資料輸入管理物件。
        /// </summary>
        IDataEntryManager EntryManager { get; set; }

        /// <summary>
        /// 它記錄目標物件中的類型與屬性之間的聯繫。
        /// </summary>
        /// <param name="propertyPath">屬性路徑</param>
        /// <param name="instantiationType">特定類型（例如鑄造對象創造類型）。</param>
        /// <remarks>
        /// <para>例如，
        /// 當將 Array 的屬性強制轉換為指定類型（例如目標類類型中的 ArrayList 或 List 屬性）時使用。
        /// </para>
        /// </remarks>
        void RegisterInstantiationType(string propertyPath, Type instantiationType);

        /// <summary>
        /// 取得所記錄的特定路徑 <see cref="M:Ixlazo.DataCopy.IDataContext.RegisterInstantiationType"/> 指定類型。
        /// </summary>
        /// <param name="propertyPath">屬性路徑</param>
        /// <returns>
        ///  <see cref="M:Ixlazo.DataCopy.IDataContext.RegisterInstantiationType"/>指定的類型。 找不到時為null。
        /// </returns>
        Type GetInstantiationType(string propertyPath);

        /// <summary>
        /// 它記錄已知目標類型資料的註釋。
        /// </summary>
        /// <param name="propertyPath">屬性路徑</param>
        void RegisterTargetPropertyPath(string propertyPath);

        /// <summary>
        /// 記錄可以忽略的屬性路徑。
        /// </summary>
        /// <param name="propertyPath">屬性路徑</param>
        void RegisterIgnorePropertyPath(string propertyPath);

        /// <summary>
        /// 決定入口是否為輸入的複製目標。
        /// </summary>
        /// <param name="entry">要確定是否為複製目標的條目。</param>
        /// <returns>如果此條目是複製目標，則為 true，否則為 false。</returns>
        bool IsCopyTarget(DataEntry entry);
    }
}
