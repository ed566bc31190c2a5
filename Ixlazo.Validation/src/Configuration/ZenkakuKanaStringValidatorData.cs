/*
 * Lets a configuration file declare a ZenkakuKanaStringValidator. It has no settings of its own
 * and passes only the message template, tag and negation flag inherited from ValueValidatorData to
 * the validator it creates.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration
{
    /// <summary>
    /// <see cref="ZenkakuKanaStringValidator"/> インスタンスを作成するための情報を保持します。
    /// </summary>
    public class ZenkakuKanaStringValidatorData : ValueValidatorData
    {
        /// <summary>
        /// 属性に記述された情報から <see cref="ZenkakuKanaStringValidator" /> の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new ZenkakuKanaStringValidator(MessageTemplate, Tag, Negated);
        }
    }
}
