namespace Ixlazo.Windows.ViewModel.Validation
{
    /// <summary>
    /// Defines methods to validate ViewData.
    /// </summary>
    /// <remarks>
    /// ValidatableViewDataをハンドリングする際のバリデートに関する処理を提供します。
    /// <para>
    /// RuleSetは、ValidatableViewDataで取得できるRuleSetと、バリデートメソッドで指定したRuleSetの組み合わせから導出します。
    /// </para>
    /// <para>
    /// <code>
    ///   ValidatableRootViewD親
    ///   　　　＋プロパティ属性に対するRuleSet属性
    ///   　　　＋バリデートメソッドの引数（rootRuleset）
    ///   
    ///  ValidatableNestedViewDataA子
    ///   　　　＋プロパティ属性に対するRuleSet属性
    ///   　　　＋バリデートメソッドの引数（rootRuleset）
    ///   
    ///  ValidatableNestedViewDataB孫
    ///   　　　＋プロパティ属性に対するRuleSet属性
    ///   　　　＋バリデートメソッドの引数（rootRuleset）
    ///   
    ///  バリデートメソッドの実行箇所
    ///  ValidatableRootViewD親.ValidateAll(rootRuleset)
    ///  　⇒　親のバリデートが実行され、全てのバリデートエラーが親に集約される。
    ///  　
    ///  ValidatableNestedViewDataA子.ValidateAll(rootRuleset)
    ///  　⇒　子のバリデートが実行され、全てのバリデートエラーが親に集約される。
    ///  　
    ///  ValidatableRootViewD親.ValidateDescendants(rootRuleset)
    ///  　⇒　親の子孫全てのバリデートが実行され、全てのバリデートエラーが親に集約される。
    /// </code>
    /// </para>
    /// </remarks>
    /// <seealso cref="ValidatableViewData.Validate"/>
    /// <seealso cref="ValidatableViewData.Validate(string)"/>
    /// <seealso cref="ValidatableViewData.ValidateProperty"/>
    /// <seealso cref="ValidatableViewData.ValidateProperty(string)"/>
    /// <seealso cref="ValidatableViewData.ValidateAll()"/>
    /// <seealso cref="ValidatableViewData.ValidateAll(string)"/>
    /// <seealso cref="ValidatableViewData.ValidateDescendants()"/>
    /// <seealso cref="ValidatableViewData.ValidateDescendants(string)"/>
    public interface IValidatableViewDataValidator
    {
        /// <summary>
        /// Validates all of view datas and descendants.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object.</param>
        /// <param name="rootRuleset">The name of root Ruleset.</param>
        void ValidateAll(ValidatableRootViewData viewData, string rootRuleset);

        /// <summary>
        /// Validates all of view datas and descendants at the default ruleset of the default root ruleset.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object.</param>
        void ValidateAllByDefaultRuleset(ValidatableRootViewData viewData);

        /// <summary>
        /// Validates all descendants of view data.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object.</param>
        /// <param name="rootRuleset">The name of root Ruleset.</param>
        void ValidateDescendants(ValidatableNestedViewData viewData, string rootRuleset);

        /// <summary>
        /// Validates all descendants of view data at the default ruleset of the default root ruleset.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object.</param>
        void ValidateDescendantsByDefaultRuleset(ValidatableNestedViewData viewData);

        /// <summary>
        /// Validates ViewData.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object that is target of validates.</param>
        /// <param name="ruleset">Ruleset name to used for validate.</param>
        void ValidateViewData(ValidatableViewData viewData, string ruleset);

        /// <summary>
        /// Validates ViewData at the default ruleset.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object that is target of validates.</param>
        void ValidateViewDataByDefaultRuleset(ValidatableViewData viewData);

        /// <summary>
        /// Validates the specified property of ViewData.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object that is target of validates.</param>
        /// <param name="propertyName">The name of the property that is target of validates.</param>
        /// <param name="ruleset">Ruleset name to used for validate.</param>
        void ValidateProperty(ValidatableViewData viewData, string propertyName, string ruleset);

        /// <summary>
        /// Validates the specified property of ViewData at the default ruleset.
        /// </summary>
        /// <param name="viewData">ValidatableViewData object that is target of validates.</param>
        /// <param name="propertyName">The name of the property that is target of validates.</param>
        void ValidatePropertyByDefaultRuleset(ValidatableViewData viewData, string propertyName);
    }
}
