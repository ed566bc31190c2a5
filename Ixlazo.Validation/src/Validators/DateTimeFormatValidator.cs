/*
 * Checks that a value's text parses exactly against one date/time format string. The format is
 * fixed at construction. DoValidate converts the value with ToString and asks IsDateTime, and any
 * failure message is built by GetMessage with the format as an extra placeholder.
 * DateTimeFormatValidatorData links configuration files to this class through
 * ConfigurationElementType.
 */
using System;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo.Validation.Properties;
using Ixlazo.Validation.Configuration;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象の文字列が、属性で指定された日付の形式に適切かどうか判定する<see cref="Validator"/>です。
    /// </summary>
    [ConfigurationElementType(typeof(DateTimeFormatValidatorData))]
    public class DateTimeFormatValidator : ValueValidator
    {
        /// <summary>
        /// 日付型を判定するためのフォーマット
        /// </summary>
        private string _dateTimeFormat;

        /// <summary>
        /// 検証対象文字列が、属性で指定された日付の形式に適切かどうか判定する <see cref="DateTimeFormatValidator"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="dateTimeFormat">日付を判定するためのフォーマット</param>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="tag">検証結果に付与するタグ情報</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        public DateTimeFormatValidator(string dateTimeFormat, string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag, negated)
        {
            // Null and empty formats are both rejected here, so IsDateTime always has a non-empty
            // format to parse against.
            ArgumentChecker.CheckNotNull("dateTimeFormat", dateTimeFormat);
            ArgumentChecker.CheckNotNullOrEmpty("dateTimeFormat", dateTimeFormat);

            _dateTimeFormat = dateTimeFormat;
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorDateTimeFormatValidatorOtherDateFormatRequired.MessageTemplate; }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorDateTimeFormatValidatorDateFormatRequired.MessageTemplate; }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            // Placeholders are {0} the value, {1} the key, {2} the tag and {3} the date/time
            // format, so a message template can name the expected format as {3}.
            return string.Format(CultureInfo.CurrentUICulture, MessageTemplate, objectToValidate, key, Tag, _dateTimeFormat);
        }

        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            // Null and empty text log nothing in both normal and negated mode, so requiring a
            // value takes a separate check.
            if (objectToValidate == null ||
                string.IsNullOrEmpty(objectToValidate.ToString()))
            {
                return;
            }

            // A failure is logged when the parse result equals Negated: in normal mode when the
            // text does not parse, and in negated mode when it does.
            if (IsDateTime(objectToValidate.ToString()) == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        /// <summary>
        /// 文字列が指定された日付の形式に適合するかどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>日付の形式に適合する場合は true</returns>
        protected virtual bool IsDateTime(string str)
        {
            DateTime dt;
            // Parsing uses the current UI culture, so culture-specific parts of the format such as
            // month names or separators follow that culture. DateTimeStyles.None allows no leading
            // or trailing white space.
            return DateTime.TryParseExact(str, _dateTimeFormat, CultureInfo.CurrentUICulture, DateTimeStyles.None, out dt);
        }
    }
}
