using System.Data.Common;

namespace Ixlazo.Data
{
    /// <summary>
    ///  創建一個對象。
    /// </summary>
    /// <typeparam name="T">要創建的物件的類型。</typeparam>
    /// <param name="record">取得一行的記錄。</param>
    /// <param name="mappings">DB 資料庫物理層資料映射的集合。</param>
    /// <returns>使用 record 與 mappings 創建的 <typeparamref name="T" /> 型別的物件。</returns>
    public delegate T RowCreator<T>(DbDataRecord record, DbColumnMappings mappings);
}
