/*
 * Joins the messages of Enterprise Library validation results into one string, appending a
 * separator after each message and then cutting off the last one. Subclasses can change how each
 * result becomes text and what separates the messages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [ワーカークラス]
    /// </summary>
    public class ValidationErrorMessageBuilder : IValidationErrorMessageBuilder {

        /// <inheritdoc/>
        public string BuildErrorMessage(IEnumerable<ValidationResult> validationResults) {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            var sb = new StringBuilder();
            foreach (var result in validationResults) {
                sb.Append(this.GetErrorMessage(result));
                sb.Append(MessageSeparator);
            }
            // Removes the trailing separator; for example, messages "A" and "B" build "A",
            // newline, "B", newline, and the cut leaves "A", newline, "B". With no results nothing
            // was appended, so the check keeps Length from going negative and an empty string is
            // returned.
            if (sb.Length != 0) {
                sb.Length -= MessageSeparator.Length;
            }
            return sb.ToString();
        }

        /// <summary>
        /// [アクセス修飾子が「protected」なメソッドの仕様]
        /// </summary>
        protected virtual string GetErrorMessage(ValidationResult result) {
            return result.Message;
        }

        /// <summary>
        /// [アクセス修飾子が「protected」なプロパティの仕様]
        /// </summary>
        protected virtual string MessageSeparator {
            // A newline by default, so each message is shown on its own line.
            get {
                return Environment.NewLine;
            }
        }
    }
}
