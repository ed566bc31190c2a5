/*
 * Holds the configuration-file settings for a byte-length range check and turns them into a
 * ByteRangeValidator. Each property reads and writes the configuration element's value under its
 * key constant. DoCreateValidator passes the current values to the validator constructor, together
 * with the message template, tag and negation flag inherited from ValueValidatorData.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration
{
    /// <summary>
    /// <see cref="ByteRangeValidator"/> インスタンスを作成するための情報を保持します。
    /// </summary>
    public class ByteRangeValidatorData : ValueValidatorData
    {
        private const string MAXBYTE_LENGTH_PROPERTY_NAME = "maxByteLength";

        private const string MINBYTE_LENGTH_PROPERTY_NAME = "minByteLength";

        private const string ENCODING_NAME_PROPERTY_NAME = "encodingName";

        /// <summary>
        /// Defaults to int.MaxValue, so an element without this attribute leaves the upper end
        /// open.
        /// </summary>
        [ConfigurationProperty(MAXBYTE_LENGTH_PROPERTY_NAME, DefaultValue = int.MaxValue)]
        public int MaxByteLength
        {
            get { return (int)this[MAXBYTE_LENGTH_PROPERTY_NAME]; }
            set { this[MAXBYTE_LENGTH_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// Defaults to 0, so together with the maximum's default an element with neither attribute
        /// accepts any byte length.
        /// </summary>
        [ConfigurationProperty(MINBYTE_LENGTH_PROPERTY_NAME, DefaultValue = 0)]
        public int MinByteLength
        {
            get { return (int)this[MINBYTE_LENGTH_PROPERTY_NAME]; }
            set { this[MINBYTE_LENGTH_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// Encoding name handed to ByteRangeValidator; it defaults to utf-8, the same default
        /// ByteRangeValidatorAttribute sets in its constructor.
        /// </summary>
        [ConfigurationProperty(ENCODING_NAME_PROPERTY_NAME, DefaultValue = "utf-8")]
        public string EncodingName
        {
            get { return (string)this[ENCODING_NAME_PROPERTY_NAME]; }
            set { this[ENCODING_NAME_PROPERTY_NAME] = value; }
        }

        /// <summary>
        /// 属性に記述された情報から <see cref="ByteRangeValidator" /> の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            // The minimum comes before the maximum here, the reverse of the order the properties
            // are declared in.
            return new ByteRangeValidator(MinByteLength, MaxByteLength, EncodingName, MessageTemplate, Tag, Negated);
        }
    }
}
