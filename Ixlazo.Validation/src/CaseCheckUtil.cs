namespace Ixlazo.Validation
{
    /// <summary>
    /// 文字列の文字種を判定する機能を提供します。
    /// </summary>
    public static class CaseCheckUtil
    {
        /// <summary>
        /// 文字列が半角英数字 /[A-Za-z0-9]+/ のみで構成されているかどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>半角英数字のみの場合は true</returns>
        public static bool IsAlphaNumericString(string str)
        {
            return IsMadeOf(str, c => IsCapAlphaNumeric(c) || (c >= 'a' && c <= 'z'));
        }

        /// <summary>
        /// 文字列が英字大文字・数字 /[A-Z0-9]+/ のみで構成されているかどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>英字大文字・数字のみの場合は true</returns>
        public static bool IsCapAlphaNumericString(string str)
        {
            return IsMadeOf(str, IsCapAlphaNumeric);
        }

        /// <summary>
        /// 文字列が半角文字(ASCII 文字と半角カナ)のみで構成されているかどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>半角文字のみの場合は true</returns>
        public static bool IsHankakuString(string str)
        {
            return IsMadeOf(str, c => c <= '\u007E' || IsHankakuKana(c));
        }

        /// <summary>
        /// 文字列が半角カナ(U+FF61～U+FF9F)のみで構成されているかどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>半角カナのみの場合は true</returns>
        public static bool IsHankakuKanaString(string str)
        {
            return IsMadeOf(str, IsHankakuKana);
        }

        /// <summary>
        /// 文字列が全角カナ(ァ～ヺ、ー、ヽ、ヾ)のみで構成されているかどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>全角カナのみの場合は true</returns>
        public static bool IsZenkakuKanaString(string str)
        {
            return IsMadeOf(str, c => (c >= '\u30A1' && c <= '\u30FA') || (c >= '\u30FC' && c <= '\u30FE'));
        }

        private static bool IsCapAlphaNumeric(char c)
        {
            return (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9');
        }

        private static bool IsHankakuKana(char c)
        {
            return c >= '\uFF61' && c <= '\uFF9F';
        }

        private static bool IsMadeOf(string str, System.Func<char, bool> isAllowed)
        {
            // null and the empty string hold no allowed character, so they are not accepted.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            foreach (char c in str)
            {
                if (!isAllowed(c))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
