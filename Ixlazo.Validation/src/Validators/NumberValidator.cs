using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo.Validation.Configuration;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象が指定した整数桁数、小数桁数の数値であるかを判定する<see cref="Validator"/>です。
    /// </summary>
    /// <remarks>
    /// <para>検証対象は文字列表現 /[+-]?[0-9]+(\.[0-9]+)?/ で検証されます。<see langword="null" />または空文字列は検証を行いません。</para>
    /// </remarks>
    [ConfigurationElementType(typeof(NumberValidatorData))]
    public class NumberValidator : ValueValidator
    {
        private static readonly Regex _numberRegex = new Regex(@"^[+-]?([0-9]+)(?:\.([0-9]+))?\z");

        private int _integerLength;

        private bool _isAccordedInteger;

        private int _scale;

        private bool _isAccordedScale;

        /// <summary>
        /// <see cref="NumberValidator"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="integerLength">整数桁数</param>
        /// <param name="isAccordedInteger">true の場合は整数桁数の一致を、false の場合は整数桁数以内であることを検証する。</param>
        /// <param name="scale">小数桁数</param>
        /// <param name="isAccordedScale">true の場合は小数桁数の一致を、false の場合は小数桁数以内であることを検証する。</param>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="tag">検証結果に付与するタグ情報</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="integerLength" />が0以下、または<paramref name="scale" />が0未満の場合に発生
        /// </exception>
        public NumberValidator(int integerLength, bool isAccordedInteger, int scale, bool isAccordedScale, string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag, negated)
        {
            if (integerLength <= 0)
            {
                throw new ArgumentOutOfRangeException("integerLength", integerLength, MessageResources.ErrorInvalidArgumentNotGreaterThan.GetMessage("integerLength", 0));
            }
            if (scale < 0)
            {
                throw new ArgumentOutOfRangeException("scale", scale, MessageResources.ErrorInvalidArgumentNotGreaterThanAndEqual.GetMessage("scale", 0));
            }
            _integerLength = integerLength;
            _isAccordedInteger = isAccordedInteger;
            _scale = scale;
            _isAccordedScale = isAccordedScale;
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorNumberValidatorOtherNumberRequired.MessageTemplate; }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorNumberValidatorProperNumberRequired.MessageTemplate; }
        }

        /// <summary>
        /// {3} に整数桁数、{4} に小数桁数を渡してメッセージを作成します。
        /// </summary>
        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentUICulture, MessageTemplate, objectToValidate, key, Tag, _integerLength, _scale);
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            // Null or empty input passes in both modes. Numbers other than strings are checked
            // through their invariant string form, so "." is always the decimal separator.
            string str = Convert.ToString(objectToValidate, CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            if (IsNumber(str) == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        /// <summary>
        /// 文字列が指定された整数桁数、小数桁数の数値かどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>指定された桁数の数値の場合は true</returns>
        protected virtual bool IsNumber(string str)
        {
            Match match = _numberRegex.Match(str);
            if (!match.Success)
            {
                return false;
            }
            return IsValidLength(match.Groups[1].Length, _integerLength, _isAccordedInteger)
                && IsValidLength(match.Groups[2].Length, _scale, _isAccordedScale);
        }

        private static bool IsValidLength(int length, int expected, bool isAccorded)
        {
            // Accorded means the digit count must equal the setting; otherwise it is an upper limit.
            return isAccorded ? length == expected : length <= expected;
        }
    }
}
