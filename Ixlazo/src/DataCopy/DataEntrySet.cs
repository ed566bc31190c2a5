namespace Ixlazo.DataCopy
{
    /// <summary>
    /// コピー元とコピー先の <see cref="DataEntry"/> の組を表すクラスです。
    /// </summary>
    public class DataEntrySet
    {
        /// <summary>
        /// コピー元のエントリを取得します。
        /// </summary>
        /// <value>コピー元のエントリ。見つからない場合は null。</value>
        public DataEntry Source { get; private set; }

        /// <summary>
        /// コピー先のエントリを取得します。
        /// </summary>
        /// <value>コピー先のエントリ。見つからない場合は null。</value>
        public DataEntry Destination { get; private set; }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="source">コピー元のエントリ。</param>
        /// <param name="destination">コピー先のエントリ。</param>
        public DataEntrySet(DataEntry source, DataEntry destination)
        {
            // Either entry may be null: a mapped path that passes through a null value has no
            // entry.
            this.Source = source;
            this.Destination = destination;
        }
    }
}
