using System;
using System.ComponentModel;
using Ixlazo.Properties;

namespace Ixlazo
{
    /// <summary>
    /// 引数の検証を行うユーティリティクラスです。
    /// </summary>
    public static class ArgumentChecker
    {
        /// <summary>
        /// 引数が null でないことを検証します。
        /// </summary>
        /// <param name="paramName">引数名。</param>
        /// <param name="value">検証する値。</param>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> が null の場合。</exception>
        public static void CheckNotNull<T>(string paramName, T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// 引数が null または空文字列でないことを検証します。
        /// </summary>
        /// <param name="paramName">引数名。</param>
        /// <param name="value">検証する文字列。</param>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> が null の場合。</exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> が空文字列の場合。</exception>
        public static void CheckNotNullOrEmpty(string paramName, string value)
        {
            CheckNotNull(paramName, value);
            if (value.Length == 0)
            {
                throw new ArgumentException(MessageResources.ErrorInvalidArgumentEmptyString.GetMessage(paramName), paramName);
            }
        }

        /// <summary>
        /// 列挙型の引数に不正な値が指定されたことを表す例外を生成します。
        /// </summary>
        /// <param name="paramName">引数名。</param>
        /// <param name="value">不正な列挙値。</param>
        /// <returns>生成した <see cref="InvalidEnumArgumentException"/>。呼び出し元がスローします。</returns>
        public static Exception CreateInvalidEnumArgumentException(string paramName, Enum value)
        {
            return new InvalidEnumArgumentException(paramName, Convert.ToInt32(value), value.GetType());
        }
    }
}
