namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 複製上下文的類型
    /// </summary>
    public enum DataContextType
    {
        /// <summary>
        /// 不明的
        /// </summary>
        Unknown,

        /// <summary>
        /// 源上下文
        /// </summary>
        Source,

        /// <summary>
        /// 目標語境
        /// </summary>
        Destination,
    }
}
