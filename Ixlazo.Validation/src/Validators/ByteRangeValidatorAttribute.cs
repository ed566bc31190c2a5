/*
 * Attribute form of the byte-length range check. Properties set in the attribute usage are copied
 * into a new ByteRangeValidator, together with the message template, tag and negation flag from
 * ValueValidatorAttribute.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    ///   検証対象文字列の長さがバイト数で範囲内か判定する<see cref="ValidatorAttribute"/>を表わします。
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
        Inherited = false, AllowMultiple = true)]
    public sealed class ByteRangeValidatorAttribute : ValueValidatorAttribute
    {
        /// <summary>
        /// 文字列の長さがバイト数で範囲内か判定する <see cref="ByteRangeValidatorAttribute"/> クラスのインスタンスを初期化します。
        /// </summary>
        public ByteRangeValidatorAttribute()
            : base()
        {
            // These defaults match ByteRangeValidatorData. An attribute that sets no range
            // therefore accepts any byte length and uses utf-8, just as a configuration element
            // with no attributes does.
            MinByteLength = 0;
            MaxByteLength = int.MaxValue;
            EncodingName = "utf-8";
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            // The minimum is passed before the maximum.
            return new ByteRangeValidator(MinByteLength, MaxByteLength, EncodingName, MessageTemplate, Tag, Negated);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "It's table for compatible.")]
        public int MinByteLength { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "It's table for compatible.")]
        public int MaxByteLength { get; set; }

        /// <summary>
        /// The encoding name is passed through as given; this attribute does no checking of its own
        /// on it.
        /// </summary>
        public string EncodingName { get; set; }
    }
}
