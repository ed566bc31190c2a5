/*
 * Holds the configuration-file setting for a date-format check and builds a
 * DateTimeFormatValidator from it, passing the format together with the inherited message
 * template, tag and negation flag.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration
{
    /// <summary>
    /// <see cref="DateTimeFormatValidator"/> インスタンスを作成するための情報を保持します。
    /// </summary>
    public class DateTimeFormatValidatorData : ValueValidatorData
    {
        /// <summary>
        /// 日付型を判定するためのフォーマット
        /// </summary>
        private const string DATE_TIME_FORMAT = "dateTimeFormat";

        /// <summary>
        /// 日付型を判定するためのフォーマット
        /// </summary>
        [ConfigurationProperty(DATE_TIME_FORMAT, IsRequired = true)]
        public string DateTimeFormat
        {
            // IsRequired makes configuration loading fail when the element has no dateTimeFormat
            // attribute; the DateTimeFormatValidator constructor also throws if the value it
            // receives is null or empty.
            get { return (string)this[DATE_TIME_FORMAT]; }
            set { this[DATE_TIME_FORMAT] = value; }
        }

        /// <summary>
        /// 属性に記述された情報から <see cref="DateTimeFormatValidator" /> の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new DateTimeFormatValidator(DateTimeFormat, MessageTemplate, Tag, Negated);
        }
    }
}
