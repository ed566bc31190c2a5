// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration
{
    /// <summary>
    /// What an integration (a UI binding, a service layer) tells <see cref="ValidationIntegrationHelper"/>
    /// about the member it validates.
    /// </summary>
    public interface IValidationIntegrationProxy
    {
        /// <summary>Gets the builder of member value access.</summary>
        MemberValueAccessBuilder GetMemberValueAccessBuilder();

        /// <summary>Gets where the validators are specified.</summary>
        ValidationSpecificationSource SpecificationSource { get; }

        /// <summary>Gets the raw value to validate.</summary>
        object GetRawValue();

        /// <summary>Converts the raw value to the member's type.</summary>
        void PerformCustomValueConversion(ValueConvertEventArgs e);

        /// <summary>Gets whether <see cref="PerformCustomValueConversion"/> is provided.</summary>
        bool ProvidesCustomValueConversion { get; }

        /// <summary>Gets the ruleset ("": the default ruleset).</summary>
        string Ruleset { get; }

        /// <summary>Gets the name of the validated property.</summary>
        string ValidatedPropertyName { get; }

        /// <summary>Gets the type declaring the validated property.</summary>
        Type ValidatedType { get; }
    }
}
