/*
 * Attribute that puts a ZenkakuKanaStringValidator on a method, property, field or parameter. It
 * carries no settings of its own, so DoCreateValidator passes only the message template, tag and
 * negation flag inherited from ValueValidatorAttribute. It is the attribute counterpart of
 * ZenkakuKanaStringValidatorData.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象に全角カナ以外の文字が含まれていないかを判定する <see cref="ValidatorAttribute"/> を表わします。
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
        Inherited = false, AllowMultiple = true)]
    public sealed class ZenkakuKanaStringValidatorAttribute : ValueValidatorAttribute
    {
        /// <summary>
        /// 指定の文字列に全角カナ以外の文字が含まれていない事を検証する <see cref="ZenkakuKanaStringValidatorAttribute"/> クラスのインスタンスを初期化します。
        /// </summary>
        public ZenkakuKanaStringValidatorAttribute()
            : base()
        {
        }

        /// <summary>
        /// 属性に記述された情報から<see cref="ZenkakuKanaStringValidator"/>の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new ZenkakuKanaStringValidator(MessageTemplate, Tag, Negated);
        }
    }
}
