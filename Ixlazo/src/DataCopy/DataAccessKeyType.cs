namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 資料存取鍵的類型
    /// </summary>
    public enum DataAccessKeyType
    {
        /// <summary>
        /// 未知
        /// </summary>
        None,

        /// <summary>
        /// 支援指數。
        /// </summary>
        Index,

        /// <summary>
        /// 支援屬性名稱。
        /// </summary>
        Name,

        /// <summary>
        /// 支援主鍵的值。
        /// </summary>
        PrimaryKeyValues,
    }
}
