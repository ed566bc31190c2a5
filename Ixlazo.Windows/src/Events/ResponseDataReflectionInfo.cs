/*
 * Holds the mapping used to copy response data into view data. It is marked serializable, and its
 * Mapping property is tied by type name to a designer editor. The object constructor sets Mapping
 * from DesignTimeMappingInfo.CreateClone rather than from the argument itself. ToString shows the
 * mapping's own text, or an empty string when none is set.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Ixlazo.DataCopy;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 応答データのビュー データへの反映方法を保持するクラスです。
    /// </summary>
    [Serializable]
    public class ResponseDataReflectionInfo
    {
        /// <summary>
        /// <see cref="ResponseDataReflectionInfo"/>の新しいインスタンスを初期化する。
        /// </summary>
        public ResponseDataReflectionInfo()
        {
        }

        /// <summary>
        /// コピー元のオブジェクトを指定して、新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="mapping">複製する書式オブジェクト。</param>
        public ResponseDataReflectionInfo(object mapping)
        {
            // Mapping takes the value returned by CreateClone, not the passed mapping object.
            Mapping = DesignTimeMappingInfo.CreateClone(mapping);
        }

        /// <summary>
        /// 応答データを反映する時に、使用する書式を取得 / 設定する。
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
            // An instance made with the parameterless constructor has a null Mapping until one is
            // set. This guard lets ToString return an empty string for display instead of
            // throwing.
            if (Mapping == null)
            {
                return string.Empty;
            }

            return Mapping.ToString();
        }
    }
}
