using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Ixlazo.Windows.ViewModel.Validation
{
    /// <summary>
    /// Provides methods to build error messages from ValidationResults.
    /// </summary>
    public interface IValidationErrorMessageBuilder
    {
        /// <summary>
        /// Builds an error message from ValidationResults.
        /// </summary>
        /// <param name="validationResults">A collection of Validation Results.</param>
        /// <returns>An error message.</returns>
        string BuildErrorMessage(IEnumerable<ValidationResult> validationResults);
    }
}
