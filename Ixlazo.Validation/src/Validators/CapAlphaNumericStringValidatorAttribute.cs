/*
 * Attribute that puts a CapAlphaNumericStringValidator on a method, property, field or parameter.
 * It has no settings of its own, so DoCreateValidator passes only the message template, tag and
 * negation flag inherited from ValueValidatorAttribute. AllowMultiple lets one member carry
 * several of these, for example with different tags or negation.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象の文字列が英字大文字・数字のみで出来ているかどうかを判定する<see cref="ValidatorAttribute"/>を表わします。
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
        Inherited = false, AllowMultiple = true)]
    public sealed class CapAlphaNumericStringValidatorAttribute : ValueValidatorAttribute
    {
        /// <summary>
        /// 指定の文字列が英字大文字・数字のみで出来ている事を検証する <see cref="CapAlphaNumericStringValidatorAttribute"/> クラスのインスタンスを初期化します。
        /// </summary>
        public CapAlphaNumericStringValidatorAttribute()
            : base()
        {
        }

        /// <summary>
        /// 属性に記述された情報から<see cref="CapAlphaNumericStringValidator"/>の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new CapAlphaNumericStringValidator(MessageTemplate, Tag, Negated);
        }
    }

}
