/*
 * Configuration element that Enterprise Library turns into a HankakuStringValidator, handing it
 * the message template, tag and negation flag read from configuration.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration
{
    /// <summary>
    /// <see cref="HankakuStringValidator"/> インスタンスを作成するための情報を保持します。
    /// </summary>
    public class HankakuStringValidatorData : ValueValidatorData
    {
        /// <summary>
        /// 属性に記述された情報から <see cref="HankakuStringValidator" /> の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            // All three values come from the ValueValidatorData base settings, so this class adds
            // no attributes of its own.
            return new HankakuStringValidator(MessageTemplate, Tag, Negated);
        }
    }
}
