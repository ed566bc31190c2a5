/*
 * Carries the name of the validation rule set to use for an event's input check. It is
 * serializable, is converted by ViewDataValidationInfoConverter, and gives a "Ruleset=" text form
 * from ToString.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// 入力チェックに関する情報を保持するクラスです。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ViewDataValidationInfoConverter))]
    public class ViewDataValidationInfo
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ViewDataValidationInfo()
        {
        }

        /// <summary>
        /// ルールセットを指定して、新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="ruleset">ルールセットです。</param>
        public ViewDataValidationInfo(string ruleset)
        {
            // Stored as given; null and empty names are not rejected.
            Ruleset = ruleset;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 利用したいルールセット名を取得/設定します。
        /// </summary>
        public string Ruleset { get; set; }

        #endregion

        #region メソッド

        /// <summary>
        /// <see cref="T:System.Object"/> を表す文字列を返します。
        /// </summary>
        /// <returns>
        /// <see cref="T:System.Object"/> を表す文字列。
        /// </returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            // For Ruleset "Insert" the result is "Ruleset=Insert". A null Ruleset formats as
            // empty, giving "Ruleset=".
            result.AppendFormat(
                "Ruleset={0}",
                Ruleset);

            return result.ToString();
        }

        #endregion
    }
}
