/*
 * Holds the design-time mapping that controls how view data is copied into a request object; the
 * class is serializable, uses RequestDataBuildInfoConverter as its type converter, and ToString
 * shows the mapping's text.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Ixlazo.DataCopy;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 要求データの生成方法を保持するクラスです。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(RequestDataBuildInfoConverter))]
    public class RequestDataBuildInfo
    {
        /// <summary>
        /// <see cref="RequestDataBuildInfo"/>の新しいインスタンスを
        /// 初期化する。
        /// </summary>
        public RequestDataBuildInfo()
        {
        }

        /// <summary>
        /// コピー元のオブジェクトを指定して、新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="mapping">複製する書式オブジェクト。</param>
        public RequestDataBuildInfo(object mapping)
        {
            // The argument goes through DesignTimeMappingInfo.CreateClone, so Mapping holds
            // whatever CreateClone returns rather than the argument itself.
            Mapping = DesignTimeMappingInfo.CreateClone(mapping);
        }

        /// <summary>
        /// 要求データを生成する時に、使用する書式を取得 / 設定する。
        /// </summary>
        [Editor(
            "Ixlazo.DataCopy.Design.DesignTimeMappingInfoEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public DesignTimeMappingInfo Mapping
        {
            get;
            set;
        }

        /// <summary>
        /// 文字列表現を取得する。
        /// </summary>
        /// <returns>文字列表現。nullの場合は空の文字列。</returns>
        public override string ToString()
        {
            // Without a mapping an empty string is shown instead of the type name that the default
            // ToString would give.
            if(Mapping == null)
            {
                return string.Empty;
            }
            
            return Mapping.ToString();
        }
    }
}
