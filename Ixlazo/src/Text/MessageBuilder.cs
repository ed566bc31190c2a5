using System.Collections.Generic;
using System.Globalization;
using Ixlazo.Utilities;

namespace Ixlazo.Text
{
    /// <summary>
    /// ログなどに出力するメッセージ (主メッセージと付加情報) を組み立てます。
    /// </summary>
    /// <remarks>
    /// 結果は「主メッセージ, キー=[値], キー=[値]」の形式になります。
    /// </remarks>
    public class MessageBuilder
    {
        /// <summary>
        /// 主メッセージ。
        /// </summary>
        private string _mainMessage;

        /// <summary>
        /// 付加情報。
        /// </summary>
        private readonly List<string> _additions = new List<string>();

        /// <summary>
        /// 主メッセージを設定します。
        /// </summary>
        /// <param name="format">書式文字列。</param>
        /// <param name="args">書式化する引数。</param>
        public void SetMainMessage(string format, params object[] args)
        {
            _mainMessage = MessageFormatUtility.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        /// 付加情報を追記します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <param name="value">値。</param>
        public void AppendAddition(string key, object value)
        {
            _additions.Add(string.Format(CultureInfo.InvariantCulture, "{0}=[{1}]", key, value));
        }

        /// <summary>
        /// メッセージを組み立てます。
        /// </summary>
        /// <returns>組み立てたメッセージ。</returns>
        public override string ToString()
        {
            List<string> parts = new List<string>();
            if (_mainMessage != null)
            {
                parts.Add(_mainMessage);
            }
            parts.AddRange(_additions);
            return string.Join(", ", parts.ToArray());
        }
    }
}
