namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 提供區分的因素 <see cref="IDataAccessor.DataType" />。
    /// </summary>
    public enum DataAccessDataType
    {
        /// <summary>
        /// 未知
        /// </summary>
        None,

        /// <summary>
        /// 型別不明確。
        /// </summary>
        Ambiguous,

        /// <summary>
        /// 單一值。
        /// </summary>
        Simple,

        /// <summary>
        /// 複雜的結構。
        /// </summary>
        Complex,

        /// <summary>
        /// 收藏。
        /// </summary>
        Collection,
    }
}
