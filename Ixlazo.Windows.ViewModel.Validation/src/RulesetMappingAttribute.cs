using System;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [モデル] ビューデータのパスに対応したルールセットを解決するためのマッピングを表します。
    /// </summary>
    /// <remarks>
    /// <para>
    /// <alert class="info">
    /// このクラスはルールセットマネージャーが内部で使用することを前提に実装されています。
    /// 直接使用する必要はありません。
    /// </alert>
    /// </para>
    /// <para>
    /// <alert class="info">
    /// ビューデータのパスは、ルートとなるビューデータから始まる、現在参照しているビューデータまでのプロパティ・パスを表します。
    /// </alert>
    /// </para>
    /// <para>
    /// <alert class="info">
    /// ビューデータのプロパティ・パスは、ネストしたビューデータが一つ以上含まれる場合があるため、インデックスを含まない指定となります。
    /// </alert>
    /// <para>
    /// 例:
    /// <para>　　「A.B」の場合、「A.B」からルートビューデータで指定したルールセットへの解決のマッピングを表します。</para>
    /// <para>　　「A.B(0)」の場合、「A.B」からルートビューデータで指定したルールセットへの解決のマッピングを表します。※インデックスは含まれません。</para>
    /// <para>　　つまり</para>
    /// <para>　　コレクションである「A.B」のインスタンスのインデックスが０ ～ N-1 のどの値になっても、ルートビューデータで設定したルールセットへの解決は変わらないということです。</para>
    /// <para>　　これを例外的に解決を変更したい場合は、「A.B」と「A.B(0)」のように別々のパスを作成して、それぞれ異なるルールセットを設定することになります。</para>
    /// </para>
    /// </para>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class RulesetMappingAttribute : Attribute {
        /// <summary>
        /// 属性を初期化します。
        /// </summary>
        /// <param name="rootRuleset"><paramref name="rootViewData"/>用のルールセットを指定します。</param>
        /// <param name="nestedRuleset"><paramref name="nestedViewData"/>用のルールセットを指定します。</param>
        /// <param name="propertyPath"><paramref name="nestedViewData"/>のパスを指定します。</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="rootRuleset"/> が nullです。</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="nestedRuleset"/> が nullです。</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyPath"/> が nullです。</exception>
        public RulesetMappingAttribute(string rootRuleset, string nestedRuleset, string propertyPath) {
            // All three values are required; a null in any of them fails when the attribute is
            // read, not when the class is compiled.
            ArgumentChecker.CheckNotNull("rootRuleset", rootRuleset);
            ArgumentChecker.CheckNotNull("nestedRuleset", nestedRuleset);
            ArgumentChecker.CheckNotNull("propertyPath", propertyPath);

            // Multiple mappings may sit on one class; a repeated root ruleset and property path
            // pair makes the mapping build throw on the duplicate key.
            this.RootRuleset = rootRuleset;
            this.NestedRuleset = nestedRuleset;
            // The path is stored as written and matched exactly, so "A.B" and "A.B(0)" are
            // separate keys.
            this.PropertyPath = propertyPath;
        }

        /// <summary>
        /// ルートビューデータ用のルールセットを取得します。
        /// </summary>
        /// <value><paramref name="rootViewData"/>用のルールセットを指定します。</value>
        /// <remarks>
        /// <alert class="info">
        /// <paramref name="rootViewData"/>に対して修飾されるキーとなります。
        /// </alert>
        /// </remarks>
        public string RootRuleset { get; private set; }

        /// <summary>
        /// <see cref="NestedViewData"/>用のルールセットを取得します。
        /// </summary>
        /// <value><paramref name="nestedViewData"/>用のルールセットを指定します。</value>
        /// <remarks>
        /// <alert class="info">
        /// <paramref name="nestedViewData"/>に対して修飾されるルールセットとなります。
        /// </alert>
        /// </remarks>
        public string NestedRuleset { get; private set; }

        /// <summary>
        /// <see cref="NestedViewData"/>のパスを取得します。
        /// </summary>
        /// <value><paramref name="nestedViewData"/>のパスを指定します。</value>
        public string PropertyPath { get; private set; }

    }
}
