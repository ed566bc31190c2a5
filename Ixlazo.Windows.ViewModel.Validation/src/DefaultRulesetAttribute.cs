using System;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [モデル] ルートビューデータの既定のルールセットを指定します。
    /// </summary>
    /// <remarks>
    /// プロパティの設定時の検証と、ルールセットを指定しない検証で使用されます。
    /// 属性がない場合は、ルールセットを持たない検証ルールが使用されます。
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class DefaultRulesetAttribute : Attribute {
        /// <summary>
        /// 属性を初期化します。
        /// </summary>
        /// <param name="defaultRuleset">既定のルールセット</param>
        public DefaultRulesetAttribute(string defaultRuleset) {
            this.DefaultRuleset = defaultRuleset;
        }

        /// <summary>
        /// 既定のルールセットを取得します。
        /// </summary>
        public string DefaultRuleset { get; private set; }
    }
}
