// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration
{
    /// <summary>
    /// Carries a raw value to convert to the validated member's type, and the result.
    /// </summary>
    public class ValueConvertEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        /// <param name="valueToConvert">The raw value.</param>
        /// <param name="targetType">The type to convert to.</param>
        public ValueConvertEventArgs(object valueToConvert, Type targetType)
        {
            ValueToConvert = valueToConvert;
            TargetType = targetType;
            ConvertedValue = valueToConvert;
        }

        /// <summary>Gets the raw value.</summary>
        public object ValueToConvert { get; private set; }

        /// <summary>Gets the type to convert to.</summary>
        public Type TargetType { get; private set; }

        /// <summary>Gets or sets the converted value.</summary>
        public object ConvertedValue { get; set; }

        /// <summary>Gets or sets the message of a failed conversion (null when it succeeded).</summary>
        public string ConversionErrorMessage { get; set; }
    }
}
