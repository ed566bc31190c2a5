/*
 * Configuration element for StringLengthRangeValidator. Four attributes give the lower and upper
 * length bounds and how each bound is treated. DoCreateValidator passes them, with the message
 * template and negation flag, to the validator's constructor. Each property reads and writes the
 * ConfigurationElement indexer under one constant name, so the attribute and the indexer must use
 * the same constant. Left out, the defaults give a lower bound of 0 that is ignored and an
 * inclusive upper bound of 0.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration
{
    /// <summary>
    /// <see cref="StringLengthRangeValidator"/> インスタンスを作成するための情報を保持します。
    /// </summary>
    public class StringLengthRangeValidatorData : ValueValidatorData
    {
        /// <summary>
        /// These strings are the attribute names in the configuration file.
        /// </summary>
        private const string LOWER_BOUND_PROPERTY_NAME = "lowerBound";

        private const string LOWER_BOUND_TYPE_PROPERTY_NAME = "lowerBoundType";

        private const string UPPER_BOUND_PROPERTY_NAME = "upperBound";

        private const string UPPER_BOUND_TYPE_PROPERTY_NAME = "upperBoundType";

        /// <summary>
        /// 下限値
        /// </summary>
        [ConfigurationProperty(LOWER_BOUND_PROPERTY_NAME, DefaultValue = 0)]
        public int LowerBound
        {
            // The cast unboxes the value the configuration system stores for this attribute, which
            // is 0 when the attribute is absent.
            get { return (int)this[LOWER_BOUND_PROPERTY_NAME]; }
            set { this[LOWER_BOUND_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// 下限値の型。省略時は下限値を検証しません。
        /// </summary>
        [ConfigurationProperty(LOWER_BOUND_TYPE_PROPERTY_NAME, DefaultValue = RangeBoundaryType.Ignore)]
        public RangeBoundaryType LowerBoundType
        {
            // Without lowerBoundType the value is Ignore, so LowerBound has no effect however it
            // is set.
            get { return (RangeBoundaryType)this[LOWER_BOUND_TYPE_PROPERTY_NAME]; }
            set { this[LOWER_BOUND_TYPE_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// 上限値
        /// </summary>
        [ConfigurationProperty(UPPER_BOUND_PROPERTY_NAME, DefaultValue = 0)]
        public int UpperBound
        {
            get { return (int)this[UPPER_BOUND_PROPERTY_NAME]; }
            set { this[UPPER_BOUND_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// 上限値の型。省略時は上限値を含みます。
        /// </summary>
        [ConfigurationProperty(UPPER_BOUND_TYPE_PROPERTY_NAME, DefaultValue = RangeBoundaryType.Inclusive)]
        public RangeBoundaryType UpperBoundType
        {
            // Inclusive by default: with upperBound="10" and no type, a length of 10 is within the
            // bound and 11 is not.
            get { return (RangeBoundaryType)this[UPPER_BOUND_TYPE_PROPERTY_NAME]; }
            set { this[UPPER_BOUND_TYPE_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// 属性に記述された情報から <see cref="StringLengthRangeValidator" /> の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            // The arguments go in the order lower value, lower type, upper value, upper type, then
            // template and negation flag. Swapping the two ints or the two enums would still
            // compile, so keep this order.
            return new StringLengthRangeValidator(LowerBound, LowerBoundType, UpperBound, UpperBoundType, MessageTemplate, Negated);
        }
    }
}
