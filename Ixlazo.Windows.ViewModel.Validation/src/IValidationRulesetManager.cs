namespace Ixlazo.Windows.ViewModel.Validation
{
    /// <summary>
    /// Provides methods to manage a ruleset of a ViewData.
    /// </summary>
    /// <remarks>
    /// ValidatableViewDataに対するRuleset名を返却する処理を提供します。
    /// </remarks>
    public interface IValidationRulesetManager
    {
        /// <summary>
        /// Gets the ruleset to used to validate for the specified viewdata.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object.</param>
        /// <param name="rootRuleset">The name of root Ruleset.</param>
        /// <returns>The resuleset name.</returns>
        /// <remarks>
        /// ValidatableRootViewDataのRuleset属性値に、
        /// rootRulesetを"."で結合したものを返却します。（例：R.A）
        /// ValidatableNestedViewDataのRuleset属性値に、
        /// rootRulesetを"."で結合したものを返却します。（例：R.A）
        /// それ以外は、Ruleset属性値を返却します。（例：ValidatableViewData , B）
        /// </remarks>
        string GetRuleset(ValidatableViewData viewData, string rootRuleset);

        /// <summary>
        /// Gets the default ruleset for the specified viewdata.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object.</param>
        /// <returns>The resuleset name.</returns>
        string GetDefaultRuleset(ValidatableViewData viewData);

        /// <summary>
        /// Gets the default root ruleset for the specified viewdata.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object.</param>
        /// <returns>The resuleset name.</returns>
        string GetDefaultRootRuleset(ValidatableViewData viewData);
    }
}
