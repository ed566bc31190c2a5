using System;
using Ixlazo.Properties;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// コピー元とコピー先のプロパティパスの対応付けを表すクラスです。
    /// </summary>
    /// <seealso cref="IDataCopyContext.RegisterMapping"/>
    public class DataCopyMappingInfo
    {
        /// <summary>
        /// コピー元のプロパティパスを取得します。
        /// </summary>
        /// <value>コピー元のプロパティパス。</value>
        public DataCopyPropertyPath SourcePropertyPath { get; private set; }

        /// <summary>
        /// コピー先のプロパティパスを取得します。
        /// </summary>
        /// <value>コピー先のプロパティパス。</value>
        public DataCopyPropertyPath DestinationPropertyPath { get; private set; }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="sourcePropertyPath">コピー元のプロパティパス。</param>
        /// <param name="destinationPropertyPath">コピー先のプロパティパス。</param>
        /// <exception cref="ArgumentNullException">いずれかのプロパティパスが null の場合。</exception>
        /// <exception cref="ArgumentException">
        /// いずれかのプロパティパスが書式に合わない場合、または、
        /// インデックスを指定しないリスト要素 "[]" の数がコピー元とコピー先で一致しない場合。
        /// </exception>
        public DataCopyMappingInfo(string sourcePropertyPath, string destinationPropertyPath)
        {
            ArgumentChecker.CheckNotNull("sourcePropertyPath", sourcePropertyPath);
            ArgumentChecker.CheckNotNull("destinationPropertyPath", destinationPropertyPath);

            this.SourcePropertyPath = new DataCopyPropertyPath(sourcePropertyPath);
            this.DestinationPropertyPath = new DataCopyPropertyPath(destinationPropertyPath);

            // The strategy walks both split lists in step, so "Orders[].Name" cannot be mapped to
            // "Name" or to "A[].B[].Name".
            int sourceCount = this.SourcePropertyPath.SplitByUndefinedListElementPropertyPaths.Count - 1;
            int destinationCount = this.DestinationPropertyPath.SplitByUndefinedListElementPropertyPaths.Count - 1;
            if (sourceCount != destinationCount)
            {
                throw new ArgumentException(
                    MessageResources.ErrorDataCopyMissMatchUndefinedCollectionContInInputPropertyPath.GetMessage(
                        sourceCount, destinationCount, sourcePropertyPath, destinationPropertyPath),
                    "destinationPropertyPath");
            }
        }
    }
}
