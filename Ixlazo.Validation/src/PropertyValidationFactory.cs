/*
 * Builds the Enterprise Library validator for one property of a type without needing an instance
 * or a value. Both public overloads reach CreatePropertyValidator, which wraps the type, property
 * name and ruleset in a ValidationProxy and hands it to ValidationIntegrationHelper. The helper
 * reads what to validate from the proxy and returns the resulting validator. A new proxy and
 * helper are made on every call, and nothing is cached.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Ixlazo.Validation
{
    /// <summary>
    /// プロパティ単位でValidator生成を可能とする機能です。
    /// </summary>
    public static class PropertyValidationFactory
    {
        /// <summary>
        /// プロパティのバリデータを取得します。
        /// </summary>
        /// <param name="type">プロパティが含まれるクラスの型</param>
        /// <param name="propertyName">プロパティ名</param>
        /// <returns>プロパティのバリデータ</returns>
        public static Validator GetPropertyValidator(Type type, string propertyName)
        {
            // Uses the empty ruleset name, which Enterprise Library treats as the default ruleset.
            return GetPropertyValidator(type, propertyName, string.Empty);
        }

        /// <summary>
        /// プロパティのバリデータを取得します。
        /// </summary>
        /// <param name="type">プロパティが含まれるクラスの型</param>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="ruleset">ルールセット名</param>
        /// <returns>プロパティのバリデータ</returns>
        public static Validator GetPropertyValidator(Type type, string propertyName, string ruleset)
        {
            return CreatePropertyValidator(type, propertyName, ruleset);
        }

        private static Validator CreatePropertyValidator(Type type, string propertyName, string ruleset)
        {
            ValidationProxy proxy = new ValidationProxy(type, propertyName, ruleset);
            ValidationIntegrationHelper helper = new ValidationIntegrationHelper(proxy);
            return helper.GetValidator();

        }

        /// <summary>
        /// Describes the validation target to the integration helper. Only the type, property name,
        /// ruleset, specification source and member access builder carry data; the members that
        /// read or convert a value throw NotSupportedException.
        /// </summary>
        private class ValidationProxy : IValidationIntegrationProxy
        {
            public ValidationProxy(Type type, string propertyName, string ruleset)
            {
                ValidatedType = type;
                ValidatedPropertyName = propertyName;
                Ruleset = ruleset;
            }

            public MemberValueAccessBuilder GetMemberValueAccessBuilder()
            {
                return ReflectionMemberValueAccessBuilder.Instance;
            }

            public ValidationSpecificationSource SpecificationSource
            {
                // Both makes the helper gather rules from attributes as well as from
                // configuration.
                get { return ValidationSpecificationSource.Both; }
            }

            public object GetRawValue()
            {
                throw new NotSupportedException();
            }

            public void PerformCustomValueConversion(ValueConvertEventArgs e)
            {
                throw new NotSupportedException();
            }

            public bool ProvidesCustomValueConversion
            {
                get { throw new NotSupportedException(); }
            }

            public string Ruleset { get; private set; }

            public string ValidatedPropertyName { get; private set; }

            public Type ValidatedType { get; private set; }
        }
    }

}
