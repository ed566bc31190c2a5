// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration
{
    /// <summary>
    /// The &lt;validation&gt; configuration section:
    /// <code>
    /// &lt;validation&gt;
    ///   &lt;type name="Namespace.Class" assemblyName="Assembly" defaultRuleset="Default"&gt;
    ///     &lt;ruleset name="Default"&gt;
    ///       &lt;properties&gt;
    ///         &lt;property name="Name"&gt;
    ///           &lt;validator type="Namespace.XxxValidator, Assembly" name="x" messageTemplate="..." tag="..." ... /&gt;
    ///         &lt;/property&gt;
    ///       &lt;/properties&gt;
    ///     &lt;/ruleset&gt;
    ///   &lt;/type&gt;
    /// &lt;/validation&gt;
    /// </code>
    /// A validator element is read into the configuration element class named by the
    /// <see cref="ConfigurationElementTypeAttribute"/> of its validator class.
    /// </summary>
    public class ValidationSettings : ConfigurationSection
    {
        /// <summary>
        /// The name of the section.
        /// </summary>
        public const string SectionName = "validation";

        private readonly List<TypeRules> _types = new List<TypeRules>();

        /// <summary>
        /// Reads the section and every validator element in it; a missing required attribute or an
        /// unknown validator type fails here, when the section is loaded.
        /// </summary>
        protected override void DeserializeSection(XmlReader reader)
        {
            reader.MoveToContent();
            XmlElement section = (XmlElement)new XmlDocument().ReadNode(reader);
            foreach (XmlElement typeElement in Children(section, "type"))
            {
                TypeRules rules = new TypeRules();
                rules.Name = typeElement.GetAttribute("name");
                rules.AssemblyName = typeElement.GetAttribute("assemblyName");
                rules.DefaultRuleset = typeElement.GetAttribute("defaultRuleset");
                foreach (XmlElement rulesetElement in Children(typeElement, "ruleset"))
                {
                    Dictionary<string, List<ValidatorData>> properties = new Dictionary<string, List<ValidatorData>>();
                    rules.Rulesets[rulesetElement.GetAttribute("name")] = properties;
                    foreach (XmlElement propertiesElement in Children(rulesetElement, "properties"))
                    {
                        foreach (XmlElement propertyElement in Children(propertiesElement, "property"))
                        {
                            List<ValidatorData> validators = new List<ValidatorData>();
                            properties[propertyElement.GetAttribute("name")] = validators;
                            foreach (XmlElement validatorElement in Children(propertyElement, "validator"))
                            {
                                validators.Add(CreateData(validatorElement));
                            }
                        }
                    }
                }
                _types.Add(rules);
            }
        }

        /// <summary>
        /// Gets the validator elements configured for a property of <paramref name="type"/> in
        /// <paramref name="ruleset"/> ("" or null: the type's defaultRuleset).
        /// </summary>
        internal List<ValidatorData> GetValidatorData(Type type, string propertyName, string ruleset)
        {
            List<ValidatorData> result = new List<ValidatorData>();
            foreach (TypeRules rules in _types)
            {
                if (rules.Name != type.FullName ||
                    (rules.AssemblyName.Length != 0 && rules.AssemblyName.Split(',')[0].Trim() != type.Assembly.GetName().Name))
                {
                    continue;
                }
                Dictionary<string, List<ValidatorData>> properties;
                List<ValidatorData> validators;
                if (rules.Rulesets.TryGetValue(string.IsNullOrEmpty(ruleset) ? rules.DefaultRuleset : ruleset, out properties) &&
                    properties.TryGetValue(propertyName, out validators))
                {
                    result.AddRange(validators);
                }
            }
            return result;
        }

        private static ValidatorData CreateData(XmlElement element)
        {
            string typeName = element.GetAttribute("type");
            Type validatorType = Type.GetType(typeName, false);
            if (validatorType == null)
            {
                throw new ConfigurationErrorsException(string.Format("The validator type '{0}' cannot be loaded.", typeName));
            }
            ConfigurationElementTypeAttribute attribute = (ConfigurationElementTypeAttribute)Attribute.GetCustomAttribute(
                validatorType, typeof(ConfigurationElementTypeAttribute), false);
            if (attribute == null || !typeof(ValidatorData).IsAssignableFrom(attribute.ConfigurationType))
            {
                throw new ConfigurationErrorsException(string.Format(
                    "The validator type '{0}' names no ValidatorData class through [ConfigurationElementType].", typeName));
            }
            ValidatorData data = (ValidatorData)Activator.CreateInstance(attribute.ConfigurationType);
            data.Load(element);
            return data;
        }

        private static IEnumerable<XmlElement> Children(XmlElement parent, string name)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null)
                {
                    continue;
                }
                if (element.Name != name)
                {
                    throw new ConfigurationErrorsException(string.Format(
                        "Unrecognized element '{0}' in '{1}'; expected '{2}'.", element.Name, parent.Name, name));
                }
                yield return element;
            }
        }

        private sealed class TypeRules
        {
            public string Name;
            public string AssemblyName;
            public string DefaultRuleset;
            public readonly Dictionary<string, Dictionary<string, List<ValidatorData>>> Rulesets =
                new Dictionary<string, Dictionary<string, List<ValidatorData>>>();
        }
    }
}
