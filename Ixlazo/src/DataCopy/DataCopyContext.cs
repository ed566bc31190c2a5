/*
 * Holds the state of one copy run between a source and a destination IDataContext. The constructor
 * marks each context's role and links both back to this object, so code that reaches either
 * context can find the shared mapping list, the record of copied path pairs and the error list.
 * Unity injects the copy strategy. Copy hands that strategy the two root entries, which must
 * already be registered on each context's EntryManager. DataCopyFlowController registers both
 * roots and the mappings first, then calls Copy. The lists grow through the Register methods, but
 * the properties also expose them as IList.
 */
using System.Collections.Generic;
using Microsoft.Practices.Unity;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 1 回のデータコピーの情報を保持する <see cref="IDataCopyContext"/> の実装です。
    /// </summary>
    /// <remarks>
    /// コピー中に発生したエラーは例外とせず、<see cref="Errors"/> に記録されます。
    /// </remarks>
    public class DataCopyContext : IDataCopyContext
    {
        /// <summary>
        /// Each entry is a parsed DataCopyMappingInfo, so a malformed or mismatched path pair
        /// throws when it is registered, not during the copy.
        /// </summary>
        private readonly List<DataCopyMappingInfo> _mappings = new List<DataCopyMappingInfo>();
        /// <summary>
        /// Entries are appended in call order, and the same pair can appear more than once.
        /// </summary>
        private readonly List<SimpleDataCopyMappingInfo> _copiedMappings = new List<SimpleDataCopyMappingInfo>();
        private readonly List<DataCopyErrorInfo> _errors = new List<DataCopyErrorInfo>();

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="source">コピー元のデータコンテキスト。</param>
        /// <param name="destination">コピー先のデータコンテキスト。</param>
        public DataCopyContext(IDataContext source, IDataContext destination)
        {
            ArgumentChecker.CheckNotNull("source", source);
            // Both arguments are checked before either context is changed, so a null argument
            // leaves the other context untouched.
            ArgumentChecker.CheckNotNull("destination", destination);

            // The passed-in contexts are modified in place, so a context given to a second
            // DataCopyContext is relinked to that newer one.
            source.ContextType = DataContextType.Source;
            source.CopyContext = this;
            destination.ContextType = DataContextType.Destination;
            destination.CopyContext = this;

            this.Source = source;
            this.Destination = destination;
        }

        /// <summary>
        /// コピー戦略を取得または設定します。
        /// </summary>
        [Dependency]
        public IDataCopyStrategy CopyStrategy { get; set; }

        /// <summary>
        /// コピー元のデータコンテキストを取得します。
        /// </summary>
        public IDataContext Source { get; private set; }

        /// <summary>
        /// コピー先のデータコンテキストを取得します。
        /// </summary>
        public IDataContext Destination { get; private set; }

        /// <summary>
        /// 登録されたマッピングの一覧を取得します。
        /// </summary>
        public IList<DataCopyMappingInfo> Mappings
        {
            // Returns the live list rather than a copy, so changes made through it affect the
            // mappings the copy sees.
            get { return _mappings; }
        }

        /// <summary>
        /// コピーを行ったプロパティパスの組の一覧を取得します。
        /// </summary>
        public IList<SimpleDataCopyMappingInfo> CopiedMappings
        {
            get { return _copiedMappings; }
        }

        /// <summary>
        /// 記録されたエラーの一覧を取得します。
        /// </summary>
        public IList<DataCopyErrorInfo> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// コピー元のルートエントリをコピー先のルートエントリにコピーします。
        /// </summary>
        /// <remarks>
        /// 事前に両方の <see cref="IDataEntryManager.RegisterRootEntry"/> を呼び出しておく必要があります。
        /// </remarks>
        public void Copy()
        {
            // Requires CopyStrategy to be injected and both root entries to be registered. The
            // strategy works directly on the entries, so the destination root's value reflects the
            // copy afterwards.
            this.CopyStrategy.Copy(this.Source.EntryManager.RootEntry, this.Destination.EntryManager.RootEntry);
        }

        /// <summary>
        /// マッピングを登録します。
        /// </summary>
        /// <param name="sourcePropertyPath">コピー元のプロパティパス。</param>
        /// <param name="destinationPropertyPath">コピー先のプロパティパス。</param>
        public void RegisterMapping(string sourcePropertyPath, string destinationPropertyPath)
        {
            // Example: "Orders[].Name" to "Items[].Title" is accepted because each side has one
            // unindexed list element. Null paths throw ArgumentNullException from the
            // DataCopyMappingInfo constructor.
            _mappings.Add(new DataCopyMappingInfo(sourcePropertyPath, destinationPropertyPath));
        }

        /// <summary>
        /// コピーを行ったプロパティパスの組を登録します。
        /// </summary>
        /// <param name="sourcePropertyPath">コピー元のプロパティパス。</param>
        /// <param name="destinationPropertyPath">コピー先のプロパティパス。</param>
        public void RegisterCopiedMapping(string sourcePropertyPath, string destinationPropertyPath)
        {
            // This method checks neither argument for null and does not skip duplicates.
            _copiedMappings.Add(new SimpleDataCopyMappingInfo(sourcePropertyPath, destinationPropertyPath));
        }

        /// <summary>
        /// エラーを記録します。
        /// </summary>
        /// <param name="errorInfo">エラー情報。</param>
        public void RegisterError(DataCopyErrorInfo errorInfo)
        {
            // Null is rejected, so this method never adds a null entry to Errors.
            ArgumentChecker.CheckNotNull("errorInfo", errorInfo);
            _errors.Add(errorInfo);
        }
    }
}
