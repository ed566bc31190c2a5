namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [モデル] ネストした入力チェック機能を備えたビューデータの汎用クラスです。
    /// </summary>
    /// <remarks>
    /// ルートのビューデータのプロパティ、または<see cref="ValidatableNestedViewDataList{T}"/>の要素になります。
    /// ルールセットはルートのビューデータの<see cref="RulesetMappingAttribute"/>から解決します。
    /// </remarks>
    public class ValidatableNestedViewData : ValidatableViewData {
        /// <summary>
        /// ビューデータの既定のコンストラクタです。
        /// </summary>
        protected ValidatableNestedViewData() {}
    }
}
