// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration
{
    /// <summary>
    /// Configuration element (&lt;validator&gt;) describing a validator; subclasses add the
    /// validator's own attributes as <see cref="ConfigurationPropertyAttribute"/> properties.
    /// </summary>
    public abstract class ValidatorData : ConfigurationElement
    {
        private const string NameProperty = "name";
        private const string TypeProperty = "type";
        private const string MessageTemplateProperty = "messageTemplate";
        private const string TagProperty = "tag";

        /// <summary>Gets or sets the name of the validator.</summary>
        [ConfigurationProperty(NameProperty)]
        public string Name
        {
            get { return (string)this[NameProperty]; }
            set { this[NameProperty] = value; }
        }

        /// <summary>Gets or sets the assembly-qualified name of the validator class.</summary>
        [ConfigurationProperty(TypeProperty, IsRequired = true)]
        public string TypeName
        {
            get { return (string)this[TypeProperty]; }
            set { this[TypeProperty] = value; }
        }

        /// <summary>Gets or sets the failure message template ("" selects the validator's default).</summary>
        [ConfigurationProperty(MessageTemplateProperty)]
        public string MessageTemplate
        {
            get { return (string)this[MessageTemplateProperty]; }
            set { this[MessageTemplateProperty] = value; }
        }

        /// <summary>Gets or sets the tag of the results the validator logs (null when not set).</summary>
        [ConfigurationProperty(TagProperty)]
        public string Tag
        {
            get
            {
                string tag = (string)this[TagProperty];
                return string.IsNullOrEmpty(tag) ? null : tag;
            }
            set { this[TagProperty] = value; }
        }

        /// <summary>
        /// Creates the validator for a member of type <paramref name="targetType"/>; the message
        /// template and the tag, when set, are applied to it afterwards.
        /// </summary>
        /// <param name="targetType">The type of the member.</param>
        /// <returns>The validator.</returns>
        internal Validator CreateValidator(Type targetType)
        {
            Validator validator = DoCreateValidator(targetType);
            if (!string.IsNullOrEmpty(MessageTemplate))
            {
                validator.MessageTemplate = MessageTemplate;
            }
            if (Tag != null)
            {
                validator.Tag = Tag;
            }
            return validator;
        }

        /// <summary>
        /// Creates the validator described by the element.
        /// </summary>
        /// <param name="targetType">The type of the member.</param>
        /// <returns>The validator.</returns>
        protected abstract Validator DoCreateValidator(Type targetType);

        /// <summary>
        /// Reads the element's attributes into this instance and fails, as the .NET Framework does,
        /// when a required attribute is missing (Mono does not check it).
        /// </summary>
        internal void Load(XmlElement element)
        {
            using (XmlReader reader = new XmlTextReader(new StringReader(element.OuterXml)))
            {
                reader.MoveToContent();
                DeserializeElement(reader, false);
            }
            foreach (PropertyInformation property in ElementInformation.Properties)
            {
                if (property.IsRequired && !element.HasAttribute(property.Name))
                {
                    throw new ConfigurationErrorsException(string.Format(
                        "Required attribute '{0}' not found on validator '{1}'.", property.Name, element.GetAttribute(TypeProperty)));
                }
            }
        }
    }
}
