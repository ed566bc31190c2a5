namespace Ixlazo.DataCopy
{
    /// <summary>
    /// コピーを行ったコピー元とコピー先のプロパティパスの組を表すクラスです。
    /// </summary>
    public class SimpleDataCopyMappingInfo
    {
        /// <summary>
        /// コピー元のプロパティパスを取得します。
        /// </summary>
        /// <value>コピー元のプロパティパス。コピー元がない場合は null。</value>
        public string SourcePropertyPath { get; private set; }

        /// <summary>
        /// コピー先のプロパティパスを取得します。
        /// </summary>
        /// <value>コピー先のプロパティパス。</value>
        public string DestinationPropertyPath { get; private set; }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="sourcePropertyPath">コピー元のプロパティパス。</param>
        /// <param name="destinationPropertyPath">コピー先のプロパティパス。</param>
        public SimpleDataCopyMappingInfo(string sourcePropertyPath, string destinationPropertyPath)
        {
            this.SourcePropertyPath = sourcePropertyPath;
            this.DestinationPropertyPath = destinationPropertyPath;
        }
    }
}
