/*
 * Fills in format items with one regex pass, so an item with no matching argument stays as written
 * and extra arguments are ignored, where String.Format would throw.
 */
using System;
using System.Text.RegularExpressions;

namespace Ixlazo.Utilities
{
    /// <summary>
    /// メッセージの書式化を行うユーティリティクラスです。
    /// </summary>
    /// <remarks>
    /// <see cref="String.Format(IFormatProvider, string, object[])"/> と異なり、
    /// 引数の数が書式項目の数と一致しなくても例外をスローしません。
    /// 対応する引数の無い書式項目はそのまま残し、余った引数は無視します。
    /// </remarks>
    public static class MessageFormatUtility
    {
        /// <summary>
        /// 書式項目 ({0}, {1,10}, {2:N} など) とエスケープされた中括弧に一致する正規表現。
        /// </summary>
        private static readonly Regex _formatItem = new Regex(@"\{\{|\}\}|\{(\d+)([^{}]*)\}");

        /// <summary>
        /// 書式文字列の書式項目を引数で置き換えます。
        /// </summary>
        /// <param name="provider">書式情報を提供するオブジェクト。null の場合は現在のカルチャ。</param>
        /// <param name="format">書式文字列。</param>
        /// <param name="args">書式化する引数。</param>
        /// <returns>書式化した文字列。</returns>
        public static string Format(IFormatProvider provider, string format, params object[] args)
        {
            ArgumentChecker.CheckNotNull("format", format);
            object[] arguments = args ?? new object[0];
            return _formatItem.Replace(format, match =>
            {
                // Escaped braces match without group 1, so dropping the first character turns "{{"
                // into "{" and "}}" into "}".
                if (!match.Groups[1].Success)
                {
                    return match.Value.Substring(1);
                }
                int index = int.Parse(match.Groups[1].Value);
                // An item past the end of the arguments stays unchanged; for example, {3} with two
                // arguments is kept as "{3}".
                if (index >= arguments.Length)
                {
                    return match.Value;
                }
                // The item is renumbered to 0 and keeps its alignment or format, so "{2:N}"
                // formats arguments[2] through "{0:N}".
                return String.Format(provider, "{0" + match.Groups[2].Value + "}", arguments[index]);
            });
        }
    }
}
