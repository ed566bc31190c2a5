namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [モデル] ルートの入力チェック機能を備えたビューデータの汎用クラスです。
    /// </summary>
    public class ValidatableRootViewData : ValidatableViewData {
        /// <summary>
        /// ビューデータの既定のコンストラクタです。
        /// </summary>
        protected ValidatableRootViewData() {}


    }
}
