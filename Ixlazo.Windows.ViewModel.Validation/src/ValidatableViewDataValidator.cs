/*
 * Runs Enterprise Library validation rules over the properties of view data and stores each
 * property's result on that view data. The tree entry points pass the starting node to
 * ValidateCurrentAndDescendants. That method walks the node's tree and asks RulesetManager for
 * each node's ruleset, derived from the root ruleset. Single-object entry points loop over the
 * object's own properties. Every path ends in ValidateProperty, which builds a validator for the
 * view data type, reads the value by reflection and hands the outcome to SetValidationErrors.
 * RulesetManager must be injected before any tree or default-ruleset call.
 */
using System.Reflection;
using Microsoft.Practices.Unity;
using Ixlazo.Reflection;
using Ixlazo.TreeModel;
using Ixlazo.Validation;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [ワーカークラス] ビューデータのプロパティを、Validation Application Blockの検証ルールで検証します。
    /// </summary>
    /// <remarks>
    /// 検証ルールはビューデータの型 (インターセプトの派生型ではなく元の型) のプロパティの属性と構成から作成し、
    /// 結果はプロパティごとにビューデータに保持します。
    /// </remarks>
    public class ValidatableViewDataValidator : IValidatableViewDataValidator {
        /// <summary>
        /// ルールセットの解決クラスを取得、または設定します。
        /// </summary>
        [Dependency]
        public IValidationRulesetManager RulesetManager { get; set; }

        /// <inheritdoc/>
        public void ValidateAll(ValidatableRootViewData viewData, string rootRuleset) {
            // The root and nested entry points share one walk; they differ only in the parameter
            // type they accept, which limits each method to one kind of starting node.
            ArgumentChecker.CheckNotNull("viewData", viewData);
            this.ValidateCurrentAndDescendants(viewData, rootRuleset);
        }

        /// <inheritdoc/>
        public void ValidateAllByDefaultRuleset(ValidatableRootViewData viewData) {
            ArgumentChecker.CheckNotNull("viewData", viewData);
            // GetDefaultRootRuleset turns a missing default into an empty string, so the walk
            // always receives a non-null root ruleset.
            this.ValidateCurrentAndDescendants(viewData, this.GetDefaultRootRuleset(viewData));
        }

        /// <inheritdoc/>
        public void ValidateDescendants(ValidatableNestedViewData viewData, string rootRuleset) {
            ArgumentChecker.CheckNotNull("viewData", viewData);
            this.ValidateCurrentAndDescendants(viewData, rootRuleset);
        }

        /// <inheritdoc/>
        public void ValidateDescendantsByDefaultRuleset(ValidatableNestedViewData viewData) {
            ArgumentChecker.CheckNotNull("viewData", viewData);
            this.ValidateCurrentAndDescendants(viewData, this.GetDefaultRootRuleset(viewData));
        }

        /// <inheritdoc/>
        public void ValidateViewData(ValidatableViewData viewData, string ruleset) {
            ArgumentChecker.CheckNotNull("viewData", viewData);
            // Only the properties of the application's view data classes are checked, not
            // HasError and the other members of the base classes.
            var viewDataType = ValidatableViewDataUtility.GetViewDataType(viewData);
            // Public instance properties include inherited ones. The filter then keeps only
            // readable, non-indexed properties, because indexers cannot be read by name without
            // index arguments.
            foreach (var property in viewDataType.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                if (property.DeclaringType.IsSubclassOf(typeof(ValidatableViewData))
                    && property.CanRead && property.GetIndexParameters().Length == 0) {
                    this.ValidateProperty(viewData, property.Name, ruleset);
                }
            }
        }

        /// <inheritdoc/>
        public void ValidateViewDataByDefaultRuleset(ValidatableViewData viewData) {
            ArgumentChecker.CheckNotNull("viewData", viewData);
            // The default ruleset is looked up for this object alone rather than derived from a
            // root ruleset, unlike the tree methods.
            this.ValidateViewData(viewData, this.RulesetManager.GetDefaultRuleset(viewData));
        }

        /// <inheritdoc/>
        public void ValidateProperty(ValidatableViewData viewData, string propertyName, string ruleset) {
            ArgumentChecker.CheckNotNull("viewData", viewData);
            ArgumentChecker.CheckNotNull("propertyName", propertyName);
            // A null ruleset selects the validators that have no ruleset.
            var validator = PropertyValidationFactory.GetPropertyValidator(
                ValidatableViewDataUtility.GetViewDataType(viewData), propertyName, ruleset);
            // The value is read by property name, so propertyName must name a readable property of
            // the runtime object.
            var value = ReflectionUtility.GetPropertyValue(viewData, propertyName);
            // The validator's outcome is handed to the view data keyed by the property name, so
            // validating one property does not touch the entries passed for other names.
            viewData.SetValidationErrors(propertyName, validator.Validate(value));
        }

        /// <inheritdoc/>
        public void ValidatePropertyByDefaultRuleset(ValidatableViewData viewData, string propertyName) {
            ArgumentChecker.CheckNotNull("viewData", viewData);
            this.ValidateProperty(viewData, propertyName, this.RulesetManager.GetDefaultRuleset(viewData));
        }

        /// <summary>
        /// ビューデータと子孫のビューデータを、それぞれのパスに対応したルールセットで検証します。
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        /// <param name="rootRuleset">ルートのルールセット</param>
        protected virtual void ValidateCurrentAndDescendants(ValidatableViewData viewData, string rootRuleset) {
            // The cast expects every ValidatableViewData to implement
            // IValidatableViewDataTreeNode. The walk starts from that node's tree holder, which
            // links nested view data and lists.
            var target = (IValidatableViewDataTreeNode)viewData;
            TreeNodeWalkers.WalkCurrentAndDescendantsCurrentToLeaf(target.TreeNodeHolder, node => {
                // List nodes are not view data; their elements are visited as their children.
                var nodeViewData = node.Target as ValidatableViewData;
                if (nodeViewData != null) {
                    // Each node gets the ruleset that RulesetManager maps from the root ruleset
                    // for that node, so nested view data can follow different rules from the root.
                    this.ValidateViewData(nodeViewData, this.RulesetManager.GetRuleset(nodeViewData, rootRuleset));
                }
            });
        }

        /// <summary>
        /// 既定のルートのルールセットを返します。ルートに<see cref="DefaultRulesetAttribute"/>がない場合は空文字列です。
        /// </summary>
        private string GetDefaultRootRuleset(ValidatableViewData viewData) {
            // A null default becomes an empty string, which is passed on unchanged. Null stays
            // reserved for selecting validators that have no ruleset.
            return this.RulesetManager.GetDefaultRootRuleset(viewData) ?? string.Empty;
        }
    }
}
