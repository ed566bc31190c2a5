using System.Data.Common;

namespace Ixlazo.Data
{
    /// <summary>
    ///  建立並傳回與規定的 DB 相關的 DbConnection 實例。
    /// </summary>
    public interface IDbProviderManager
    {
        /// <summary>
        /// 獲取要參照連線字串的名稱。
        /// </summary>
        string ConnectionStringName { get; }

        /// <summary>
        /// 獲取 <see cref="T:System.Data.Common.DbProviderFactory" /> 。
        /// </summary>
        /// <value>專案類別相對應於所規定的資料庫。</value>
        DbProviderFactory Factory { get; }

        /// <summary>
        /// 連接到指定的資料庫 建立實例。
        /// </summary>
        /// <returns>
        ///  <see cref="T:System.Data.Common.DbConnection" /> 的實例，該實例對應於指定的資料庫。
        /// </returns>
        /// <exception cref="T:System.Configuration.ConfigurationErrorsException">
        ///  供應商設定檔的元素不存在。
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <para>ConnectionStringName 是 Null。 </para>
        /// <para>- 或 -</para>
        /// <para>空的字串（''）。</para>
        /// </exception>
        DbConnection CreateConnection();
    }
}
