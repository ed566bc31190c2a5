/*
 * Holds the settings for one data copy between objects. These are source-to-destination path pairs
 * plus four path lists that select which source and destination properties to copy or ignore. Each
 * list is created empty and exposed directly, so callers add to or edit it in place; AddMapping is
 * a shorthand for adding a pair. The constructors fill the lists by copying entries from another
 * IMappingInfo or from given sequences, skipping any that are null. IsEmpty is true only when
 * ListUtility.IsEmpty holds for all five lists.
 */
using System.Collections.Generic;
using Ixlazo.Collections;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// データコピーのオブジェクト間にまたがる情報をまとめたクラス
    /// </summary>
    public class MappingInfo : IMappingInfo
    {
        /// <summary>
        /// 新しいインスタンスを生成する。
        /// </summary>
        public MappingInfo()
        {
        }

        /// <summary>
        /// 既存のインスタンスを指定して、
        /// 新しいインスタンスを生成する。
        /// </summary>
        /// <param name="mapping">マッピング情報</param>
        public MappingInfo(IMappingInfo mapping)
            : this()
        {
            // The source itself must not be null, but any of its five lists may be; a null list
            // leaves the matching list here empty. Entries are added to this instance's own lists,
            // so adding or removing entries in the source's lists later does not change this
            // instance.
            ArgumentChecker.CheckNotNull("mapping", mapping);

            if (mapping.Mappings != null)
            {
                _mappings.AddRange(mapping.Mappings);
            }

            if (mapping.SourceTargetPropertyPaths != null)
            {
                _sourceTargetPropertyPaths.AddRange(
                    mapping.SourceTargetPropertyPaths);
            }

            if (mapping.SourceIgnorePropertyPaths != null)
            {
                _sourceIgnorePropertyPaths.AddRange(
                    mapping.SourceIgnorePropertyPaths);
            }

            if (mapping.DestinationTargetPropertyPaths != null)
            {
                _destinationTargetPropertyPaths.AddRange(
                    mapping.DestinationTargetPropertyPaths);
            }

            if (mapping.DestinationIgnorePropertyPaths != null)
            {
                _destinationIgnorePropertyPaths.AddRange(
                    mapping.DestinationIgnorePropertyPaths);
            }
        }

        /// <summary>
        /// コレクションの情報を指定して
        /// 新しいインスタンスを生成する。
        /// </summary>
        /// <param name="mappings">マッピング情報</param>
        public MappingInfo(IEnumerable<MappingItem> mappings)
            : this(mappings, null, null, null, null)
        {
        }

        /// <summary>
        /// コレクションの情報を指定して
        /// 新しいインスタンスを生成する。
        /// </summary>
        /// <param name="mappings">マッピング情報</param>
        /// <param name="sourceTargetPropertyPaths">ソースオブジェクトのコピー対象となるパス一覧</param>
        /// <param name="sourceIgnorePropertyPaths">ソースオブジェクトのコピー対象外となるパス一覧</param>
        /// <param name="destinationTargetPropertyPaths">デスティネーションオブジェクトのコピー対象となるパス一覧</param>
        /// <param name="destinationIgnorePropertyPaths">デスティネーションオブジェクトのコピー対象外となるパス一覧</param>
        public MappingInfo(
            IEnumerable<MappingItem> mappings,
            IEnumerable<string> sourceTargetPropertyPaths,
            IEnumerable<string> sourceIgnorePropertyPaths,
            IEnumerable<string> destinationTargetPropertyPaths,
            IEnumerable<string> destinationIgnorePropertyPaths)
            : this()
        {
            // Null sequences are skipped, so passing null for any argument leaves that list empty.
            // The one-argument constructor relies on this by passing null for all four path lists.
            // Each non-null sequence is enumerated once, at construction.
            if (mappings != null)
            {
                _mappings.AddRange(mappings);
            }

            if (sourceTargetPropertyPaths != null)
            {
                _sourceTargetPropertyPaths.AddRange(sourceTargetPropertyPaths);
            }

            if (sourceIgnorePropertyPaths != null)
            {
                _sourceIgnorePropertyPaths.AddRange(sourceIgnorePropertyPaths);
            }

            if (destinationTargetPropertyPaths != null)
            {
                _destinationTargetPropertyPaths.AddRange(
                    destinationTargetPropertyPaths);
            }

            if (destinationIgnorePropertyPaths != null)
            {
                _destinationIgnorePropertyPaths.AddRange(
                    destinationIgnorePropertyPaths);
            }
        }

        /// <summary>
        /// These initializers run before any constructor body, even though they are declared after
        /// the constructors, so the AddRange calls there always find a list. The getters return
        /// these lists themselves, not copies.
        /// </summary>
        private List<MappingItem> _mappings =
            new List<MappingItem>();
        private List<string> _sourceTargetPropertyPaths =
            new List<string>();
        private List<string> _sourceIgnorePropertyPaths =
            new List<string>();
        private List<string> _destinationTargetPropertyPaths =
            new List<string>();
        private List<string> _destinationIgnorePropertyPaths =
            new List<string>();

        /// <summary>
        /// ソースとデスティネーションのマッピング情報の一覧を
        /// 取得する。
        /// </summary>
        public IList<MappingItem> Mappings
        {
            get { return _mappings; }
        }

        /// <summary>
        /// ソースオブジェクトのコピー対象となるパス一覧を取得する。
        /// </summary>
        public IList<string> SourceTargetPropertyPaths
        {
            get { return _sourceTargetPropertyPaths; }
        }

        /// <summary>
        /// ソースオブジェクトのコピー対象外となるパス一覧を取得する。
        /// </summary>
        public IList<string> SourceIgnorePropertyPaths
        {
            get { return _sourceIgnorePropertyPaths; }
        }

        /// <summary>
        /// デスティネーションオブジェクトのコピー対象となるパス一覧を取得する。
        /// </summary>
        public IList<string> DestinationTargetPropertyPaths
        {
            get { return _destinationTargetPropertyPaths; }
        }

        /// <summary>
        /// デスティネーションオブジェクトのコピー対象外となるパス一覧を取得する。
        /// </summary>
        public IList<string> DestinationIgnorePropertyPaths
        {
            get { return _destinationIgnorePropertyPaths; }
        }

        /// <summary>
        /// プロパティに有効な値が1つも設定されていない場合は`true`
        /// そうでない場合は`false`を返します。
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Stops at the first non-empty list. Example: with no mappings and one entry in
                // SourceIgnorePropertyPaths, the third test fails and the result is false.
                return ListUtility.IsEmpty(Mappings) &&
                    ListUtility.IsEmpty(SourceTargetPropertyPaths) &&
                    ListUtility.IsEmpty(SourceIgnorePropertyPaths) &&
                    ListUtility.IsEmpty(DestinationTargetPropertyPaths) &&
                    ListUtility.IsEmpty(DestinationIgnorePropertyPaths);
            }
        }

        /// <summary>
        /// ソースとデスティネーションのマッピング情報を追加する。
        /// </summary>
        /// <param name="sourcePropertyPath">マッピングの考慮に入れるソースのプロパティパス</param>
        /// <param name="destinationPropertyPath">マッピングの考慮に入れるデスティネーションのプロパティパス</param>
        public void AddMapping(string sourcePropertyPath,
            string destinationPropertyPath)
        {
            // Appends to the end of Mappings, so pairs keep the order of the calls and a repeated
            // pair is stored twice.
            _mappings.Add(new MappingItem(sourcePropertyPath,
                destinationPropertyPath));
        }
    }
}
