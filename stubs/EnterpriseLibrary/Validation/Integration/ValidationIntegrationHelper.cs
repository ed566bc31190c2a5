// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Common.Utility;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration
{
    /// <summary>
    /// Builds the validator of the property a <see cref="IValidationIntegrationProxy"/> describes.
    /// </summary>
    public class ValidationIntegrationHelper
    {
        private readonly IValidationIntegrationProxy _proxy;

        /// <summary>
        /// Creates the helper.
        /// </summary>
        /// <param name="integrationProxy">Describes the validated property.</param>
        public ValidationIntegrationHelper(IValidationIntegrationProxy integrationProxy)
        {
            Guard.ArgumentNotNull(integrationProxy, "integrationProxy");
            _proxy = integrationProxy;
        }

        /// <summary>
        /// Gets the validator of the property's value: the validators of the property's
        /// <see cref="ValidatorAttribute"/>s and of the &lt;validation&gt; section (as the proxy's
        /// <see cref="ValidationSpecificationSource"/> selects) in the proxy's ruleset, all run together.
        /// With none, the validator accepts every value.
        /// </summary>
        /// <returns>The property's validator.</returns>
        public Validator GetValidator()
        {
            Type type = _proxy.ValidatedType;
            string ruleset = _proxy.Ruleset ?? string.Empty;
            PropertyInfo property = type.GetProperty(_proxy.ValidatedPropertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "The type '{0}' has no public property '{1}'.", type.FullName, _proxy.ValidatedPropertyName));
            }

            List<Validator> validators = new List<Validator>();
            if ((_proxy.SpecificationSource & ValidationSpecificationSource.Attributes) != 0)
            {
                foreach (ValidatorAttribute attribute in property.GetCustomAttributes(typeof(ValidatorAttribute), true))
                {
                    if ((attribute.Ruleset ?? string.Empty) == ruleset)
                    {
                        validators.Add(attribute.CreateValidator(property.PropertyType));
                    }
                }
            }
            if ((_proxy.SpecificationSource & ValidationSpecificationSource.Configuration) != 0)
            {
                ValidationSettings settings = ConfigurationManager.GetSection(ValidationSettings.SectionName) as ValidationSettings;
                if (settings != null)
                {
                    foreach (ValidatorData data in settings.GetValidatorData(type, property.Name, ruleset))
                    {
                        validators.Add(data.CreateValidator(property.PropertyType));
                    }
                }
            }
            return validators.Count == 1 ? validators[0] : new AndCompositeValidator(validators);
        }
    }
}
