/*
 * Serializable holder for one BizLogicInfo, given a type converter for its display and a designer
 * editor for choosing the logic.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Ixlazo.BizLogic;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 実行するビジネスロジックの情報を保持するクラスです。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(BizLogicExecutionInfoConverter))]
    public class BizLogicExecutionInfo
    {
        /// <summary>
        /// <see cref="BizLogicExecutionInfo"/>の新しいインスタンスを初期化する。
        /// </summary>
        public BizLogicExecutionInfo()
        {
        }

        /// <summary>
        /// コピー元のオブジェクトを指定して、新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="bizLogic">複製するビジネスロジック情報。</param>
        public BizLogicExecutionInfo(object bizLogic)
        {
            // The argument is passed to BizLogicInfo.CreateClone and its result kept; the
            // parameter is typed object, so which inputs are accepted is decided by CreateClone.
            BizLogic = BizLogicInfo.CreateClone(bizLogic);
        }

        /// <summary>
        /// 実行するビジネスロジックの情報を取得 / 設定する。
        /// </summary>
        [Editor(
            "Ixlazo.BizLogic.Design.BizLogicInfoEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public BizLogicInfo BizLogic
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
            // An unset logic shows as an empty string instead of null.
            if (BizLogic == null)
            {
                return string.Empty;
            }

            return BizLogic.ToString();
        }
    }
}
