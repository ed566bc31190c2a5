/*
 * Holds the configuration-file settings for a number-format check and builds a NumberValidator
 * from them. Each property stores its value in the configuration element under the key constant
 * declared above it. DoCreateValidator reads all four values at creation time and adds the
 * inherited message template, tag and negation flag.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration
{
    /// <summary>
    /// <see cref="NumberValidator"/> インスタンスを作成するための情報を保持します。
    /// </summary>
    public class NumberValidatorData : ValueValidatorData
    {
        /// <summary>
        /// These are the attribute names used in the configuration element, so renaming one changes
        /// which attribute existing configuration files must use.
        /// </summary>
        private const string INTEGER_LENGTH_PROPERTY_NAME = "integerLength";
        private const string SCALE_LENGTH_PROPERTY_NAME = "scale";
        private const string IS_INTEGER_ACCORDED_PROPERTY_NAME = "isAccordedInteger";
        private const string IS_SCALE_ACCORDED_PROPERTY_NAME = "isAccordedScale";

        /// <summary>
        /// Required, with no default: configuration loading fails if integerLength is absent.
        /// </summary>
        [ConfigurationProperty(INTEGER_LENGTH_PROPERTY_NAME, IsRequired = true)]
        public int IntegerLength
        {
            get { return (int)this[INTEGER_LENGTH_PROPERTY_NAME]; }
            set { this[INTEGER_LENGTH_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// Defaults to 0 when the scale attribute is omitted.
        /// </summary>
        [ConfigurationProperty(SCALE_LENGTH_PROPERTY_NAME, DefaultValue = 0)]
        public int Scale
        {
            get { return (int)this[SCALE_LENGTH_PROPERTY_NAME]; }
            set { this[SCALE_LENGTH_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// Both accorded flags default to false when omitted.
        /// </summary>
        [ConfigurationProperty(IS_SCALE_ACCORDED_PROPERTY_NAME, DefaultValue = false)]
        public bool IsAccordedScale
        {
            get { return (bool)this[IS_SCALE_ACCORDED_PROPERTY_NAME]; }
            set { this[IS_SCALE_ACCORDED_PROPERTY_NAME] = value; }
        }

        [ConfigurationProperty(IS_INTEGER_ACCORDED_PROPERTY_NAME, DefaultValue = false)]
        public bool IsAccordedInteger
        {
            get { return (bool)this[IS_INTEGER_ACCORDED_PROPERTY_NAME]; }
            set { this[IS_INTEGER_ACCORDED_PROPERTY_NAME] = value; }
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            // The arguments pair each length with its flag (IntegerLength with IsAccordedInteger,
            // then Scale with IsAccordedScale), which differs from the order the properties are
            // declared in.
            return new NumberValidator(IntegerLength, IsAccordedInteger, Scale, IsAccordedScale, MessageTemplate, Tag, Negated);
        }
    }
}
