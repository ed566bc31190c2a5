/*
 * Validates a root view data during event processing and reports its errors. ValidateViewData
 * validates the whole tree with the ruleset from the process info, or with the default one, and
 * returns whether any error remains. DisplayValidationResults and GetValidationErrors then read
 * the errors stored on the tree. The first merges them into one message through the injected
 * MessageBuilder, and the second turns each into an ErrorInfo. Anything that is not a
 * ValidatableRootViewData, including null, passes and yields no errors.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Ixlazo.ExceptionHandling;
using Ixlazo.Reflection;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.MessageNotification;

namespace Ixlazo.Windows.ViewModel.Validation.Events {
    /// <summary>
    /// [ワーカークラス] イベント処理でビューデータを検証し、検証エラーを一つのメッセージにまとめて表示します。
    /// </summary>
    /// <remarks>
    /// <see cref="ValidatableRootViewData"/>以外のビューデータは検証せず、正常とします。
    /// ルールセットは<see cref="EventProcessInfo.ViewDataValidation"/>で指定し、未指定の場合は既定のルールセットです。
    /// </remarks>
    public class SimpleMessageViewDataValidator : IEventProcCompViewDataValidator {
        /// <summary>
        /// エラーメッセージの作成クラスを取得、または設定します。
        /// </summary>
        [Dependency]
        public IValidationErrorMessageBuilder MessageBuilder { get; set; }

        /// <summary>
        /// ビューデータとその子孫を検証し、検証エラーがなければtrueを返します。
        /// </summary>
        public bool ValidateViewData(EventProcessContext context, object viewData) {
            ArgumentChecker.CheckNotNull("context", context);
            var rootViewData = viewData as ValidatableRootViewData;
            if (rootViewData == null) {
                return true;
            }

            // ProcessInfo may be null. A missing validation setting and an empty ruleset name both
            // choose the default ruleset.
            var validationInfo = context.ProcessInfo == null ? null : context.ProcessInfo.ViewDataValidation;
            if (validationInfo == null || string.IsNullOrEmpty(validationInfo.Ruleset)) {
                rootViewData.ValidateAll();
            } else {
                rootViewData.ValidateAll(validationInfo.Ruleset);
            }
            // The utility's HasError covers descendants as well, so an error on a nested view data
            // or list element makes this false.
            return !ValidatableViewDataUtility.HasError(rootViewData);
        }

        /// <summary>
        /// 全ての検証エラーのメッセージをまとめて、エラーメッセージとして表示します。
        /// </summary>
        public void DisplayValidationResults(EventProcessContext context, object viewData) {
            var rootViewData = viewData as ValidatableRootViewData;
            if (rootViewData == null) {
                return;
            }
            // Reads the errors left by the last validation and does not validate again, so
            // ValidateViewData must run first for the message to match the current data.
            MessageNotifier.ShowErrorMessage(this.BuildErrorMessage(rootViewData));
        }

        /// <summary>
        /// 検証エラーを返します。エラーIDは検証ルールのタグ、引数はルートからのプロパティパス (例: Lines[0].Quantity) です。
        /// </summary>
        public IList<ErrorInfo> GetValidationErrors(EventProcessContext context, object viewData) {
            var errors = new List<ErrorInfo>();
            var rootViewData = viewData as ValidatableRootViewData;
            if (rootViewData == null) {
                return errors;
            }
            // Each pair links a view data's path in the tree to that view data's own errors. The
            // path combined with the error's property name gives the full path, for example
            // "Lines[0]" with "Quantity" gives "Lines[0].Quantity".
            foreach (var pair in ValidatableViewDataUtility.CollectValidationErrors(rootViewData)) {
                foreach (var error in pair.Value) {
                    errors.Add(new ErrorInfo(error.ValidationResult.Tag,
                        new List<string> { PropertyPathUtility.Combine(pair.Key, error.PropertyName) }, error.Message, error));
                }
            }
            return errors;
        }

        /// <summary>
        /// ルート以下の全ての検証エラーから、表示するメッセージを作成します。
        /// </summary>
        /// <param name="rootViewData">ルートのビューデータ</param>
        /// <returns>エラーメッセージ</returns>
        protected virtual string BuildErrorMessage(ValidatableRootViewData rootViewData) {
            var results = ValidatableViewDataUtility.CollectValidationErrors(rootViewData).Values
                .SelectMany(list => list).Select(error => error.ValidationResult);
            // MessageBuilder must already have been injected by the container through [Dependency]
            // before this runs.
            return this.MessageBuilder.BuildErrorMessage(results);
        }
    }
}
