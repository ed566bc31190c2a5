/*
 * Holds a design-time copy of copy-mapping settings as plain arrays so a designer can show and
 * serialize them. It implements IMappingInfo read-only through explicit members that return the
 * same arrays typed as IList. The five-argument constructor and CreateClone both turn incoming
 * mapping objects into MappingItem through MappingItem.CreateClone. CreateClone first checks the
 * source type with DesignTimeUtility.EqualsType, then reads the five properties by name through
 * reflection rather than by casting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// デザイン時用のマッピング情報の格納クラスです。
    /// </summary>
    /// <remarks>
    /// このクラスは、現在のところ閲覧のみの目的で、プロパティをキーに開発ツールで使用する前提
    /// 用のクラスです。マッピングや、プロパティの値の取得には、使用しないでください。<br/>
    /// <br/>
    /// 開発環境で、Ixlazoラインタイムなどのライブラリのプロパティに、カスタム コレクション
    /// クラスを代入しようとするとエラーが発生しますが、このクラスを介することにより、
    /// 閲覧だけ使用する前提ならば、エラーを回避できます。
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(DesignTimeMappingInfoTypeConverter))]
    public class DesignTimeMappingInfo : IMappingInfo
    {
        #region IMappingInfo メンバ

        /// <summary>
        /// デザイン時用のマッピングリスト。
        /// </summary>
        [DefaultValue(null)]
        public MappingItem[] Mappings
        {
            // DefaultValue(null) tells the designer that an unset array is the default, so it is
            // not written out as a changed value.
            get;
            set;
        }

        /// <summary>
        /// デザイン時用のコピー元のプロパティパスの一覧を持つコレクション。
        /// </summary>
        [DefaultValue(null)]
        public string[] SourceTargetPropertyPaths
        {
            get;
            set;
        }

        /// <summary>
        /// デザイン時用のコピー元で対象外のプロパティパスの一覧を持つコレクション。
        /// </summary>
        [DefaultValue(null)]
        public string[] SourceIgnorePropertyPaths
        {
            get;
            set;
        }

        /// <summary>
        /// デザイン時用のコピー先のプロパティパスの一覧を持つコレクション。
        /// </summary>
        [DefaultValue(null)]
        public string[] DestinationTargetPropertyPaths
        {
            get;
            set;
        }

        /// <summary>
        /// デザイン時用のコピー先で対象外のプロパティパスの一覧を持つコレクション。
        /// </summary>
        [DefaultValue(null)]
        public string[] DestinationIgnorePropertyPaths
        {
            get;
            set;
        }

        /// <summary>
        /// マッピング情報が全て空か否か。
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                // True only when all five lists are null or have no elements. For example,
                // Mappings null with SourceIgnorePropertyPaths = {"A"} gives false.
                return Collections.ListUtility.IsEmpty(Mappings) &&
                    Collections.ListUtility.IsEmpty(SourceTargetPropertyPaths) &&
                    Collections.ListUtility.IsEmpty(SourceIgnorePropertyPaths) &&
                    Collections.ListUtility.IsEmpty(DestinationTargetPropertyPaths) &&
                    Collections.ListUtility.IsEmpty(DestinationIgnorePropertyPaths);
            }
        }

        #endregion

        /// <summary>
        /// <see cref="DesignTimeMappingInfo"/> の新しいインスタンスを初期化します。
        /// </summary>
        public DesignTimeMappingInfo()
        {
        }

        /// <summary>
        /// <see cref="DesignTimeMappingInfo"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mappings">デザイン時用のマッピングリスト。</param>
        /// <param name="sourceTargetPropertyPaths">デザイン時用のコピー元のプロパティパスの一覧を持つコレクション。</param>
        /// <param name="sourceIgnorePropertyPaths">デザイン時用のコピー元で対象外のプロパティパスの一覧を持つコレクション。</param>
        /// <param name="destinationTargetPropertyPaths">デザイン時用のコピー先のプロパティパスの一覧を持つコレクション。</param>
        /// <param name="destinationIgnorePropertyPaths">デザイン時用のコピー先で対象外のプロパティパスの一覧を持つコレクション。</param>
        public DesignTimeMappingInfo(object[] mappings,
            string[] sourceTargetPropertyPaths,
            string[] sourceIgnorePropertyPaths,
            string[] destinationTargetPropertyPaths,
            string[] destinationIgnorePropertyPaths)
        {
            // Mappings arrive as plain objects and are cloned one by one into MappingItem; the
            // four string arrays below are stored as the same array instances that were passed in.
            this.Mappings = ConvertMappings(mappings);
            this.SourceTargetPropertyPaths = sourceTargetPropertyPaths;
            this.SourceIgnorePropertyPaths = sourceIgnorePropertyPaths;
            this.DestinationTargetPropertyPaths = destinationTargetPropertyPaths;
            this.DestinationIgnorePropertyPaths = destinationIgnorePropertyPaths;
        }

        /// <summary>
        /// マッピング情報の一覧の文字列表現を返します。
        /// </summary>
        /// <returns>文字列。</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A null list counts as 0. For example, two mappings, null source paths, source ignore
            // {"X"} and three destination paths give "Mapping.Count=2, Src.Count=0, Src.Ignore=ON,
            // Dest.Count=3".
            sb.AppendFormat("Mapping.Count={0}", (this.Mappings == null) ? 0 : this.Mappings.Length);
            sb.AppendFormat(", Src.Count={0}", (this.SourceTargetPropertyPaths == null) ? 0  : this.SourceTargetPropertyPaths.Length);
            // Ignore lists are shown only as an ON flag, and only when they are non-null and
            // non-empty.
            if (this.SourceIgnorePropertyPaths != null && this.SourceIgnorePropertyPaths.Length != 0)
            {
                sb.AppendFormat(", Src.Ignore=ON");
            }
            sb.AppendFormat(", Dest.Count={0}", (this.DestinationTargetPropertyPaths == null) ? 0  : this.DestinationTargetPropertyPaths.Length);
            if (this.DestinationIgnorePropertyPaths != null && this.DestinationIgnorePropertyPaths.Length != 0)
            {
                sb.AppendFormat(", Dest.Ignore=ON");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 指定されたオブジェクトにクローンされた <see cref="DesignTimeMappingInfo"/> を新規に作成し返します。
        /// </summary>
        /// <param name="value">元となるオブジェクト。</param>
        /// <returns>クローンされた <see cref="DesignTimeMappingInfo"/>。</returns>
        public static DesignTimeMappingInfo CreateClone(object value)
        {
            // Null is passed through as null instead of raising an error.
            if (value == null) { return null; }
            Type srcType = value.GetType();
            // The error message carries the names and hash codes of both types, so two distinct
            // types with the same name can be told apart in it.
            if (!ComponentModel.DesignTimeUtility.EqualsType(typeof(DesignTimeMappingInfo), srcType))
            {
                throw new ArgumentException(Properties.MessageResources.ErrorDesignDataConversionFailed.GetMessage(
                    srcType,
                    srcType.GetHashCode(),
                    typeof(DesignTimeMappingInfo),
                    typeof(DesignTimeMappingInfo).GetHashCode()),
                    "value");
            }
            // Values are read by property name, and the "as" casts turn any value that is not an
            // array of the expected type into null.
            return new DesignTimeMappingInfo()
            {
                Mappings = ConvertMappings(Reflection.ReflectionUtility.GetPropertyValue(value, "Mappings") as object[]),
                SourceTargetPropertyPaths = Reflection.ReflectionUtility.GetPropertyValue(value, "SourceTargetPropertyPaths") as string[],
                SourceIgnorePropertyPaths = Reflection.ReflectionUtility.GetPropertyValue(value, "SourceIgnorePropertyPaths") as string[],
                DestinationTargetPropertyPaths = Reflection.ReflectionUtility.GetPropertyValue(value, "DestinationTargetPropertyPaths") as string[],
                DestinationIgnorePropertyPaths = Reflection.ReflectionUtility.GetPropertyValue(value, "DestinationIgnorePropertyPaths") as string[],
            };
        }

        /// <summary>
        /// マッピング情報リストのオブジェクト配列の値を <see cref="MappingItem"/> の配列に変換します。
        /// </summary>
        /// <param name="mappings">オブジェクトの配列。</param>
        /// <returns><see cref="MappingItem"/> の配列。</returns>
        private static MappingItem[] ConvertMappings(object[] mappings)
        {
            // Null is returned early because Array.ConvertAll throws on a null array.
            if (mappings == null) { return null; }
            // The result has the same length and order as the input, and each element is converted
            // by MappingItem.CreateClone.
            return Array.ConvertAll<object, MappingItem>(mappings, delegate(object mapping)
            {
                return MappingItem.CreateClone(mapping);
            });
        }

        #region IMappingInfo メンバ

        /// <summary>
        /// Returns the array itself. Arrays are fixed-size, so Add or Remove through this IList
        /// throws NotSupportedException, while setting an element writes straight into the stored
        /// array.
        /// </summary>
        IList<MappingItem> IMappingInfo.Mappings
        {
            get { return this.Mappings; }
        }

        IList<string> IMappingInfo.SourceTargetPropertyPaths
        {
            get { return this.SourceTargetPropertyPaths; }
        }

        IList<string> IMappingInfo.SourceIgnorePropertyPaths
        {
            get { return this.SourceIgnorePropertyPaths; }
        }

        IList<string> IMappingInfo.DestinationTargetPropertyPaths
        {
            get { return this.DestinationTargetPropertyPaths; }
        }

        IList<string> IMappingInfo.DestinationIgnorePropertyPaths
        {
            get { return this.DestinationIgnorePropertyPaths; }
        }

        #endregion
    }
}
