/*
 * Pairs a property name with the Enterprise Library ValidationResult reported for it and exposes
 * that result's message.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [モデル] ビューデータのプロパティの検証エラーを表します。
    /// </summary>
    public class ValidationErrorInfo {
        /// <summary>
        /// 検証エラーを初期化します。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="validationResult">検証結果</param>
        public ValidationErrorInfo(string propertyName, ValidationResult validationResult) {
            // Only the result is checked, because Message dereferences it; a null property name is
            // accepted as given.
            ArgumentChecker.CheckNotNull("validationResult", validationResult);
            this.PropertyName = propertyName;
            this.ValidationResult = validationResult;
        }

        /// <summary>
        /// 検証エラーとなったプロパティ名を取得します。
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// 検証結果を取得します。
        /// </summary>
        public ValidationResult ValidationResult { get; private set; }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        public string Message {
            // The message is read from the stored result on each call, not captured at
            // construction.
            get { return this.ValidationResult.Message; }
        }
    }
}
