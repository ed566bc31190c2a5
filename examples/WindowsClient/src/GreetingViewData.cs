using Ixlazo.Validation.Validators;
using Ixlazo.Windows.ViewModel.Validation;

namespace WindowsClient
{
    /// <summary>
    /// 起動時のフォームのビュー データです。
    /// 要求データ、応答データ、遷移先のビュー データとはプロパティ名で対応付けてコピーされます。
    /// <see cref="ValidatableViewDataManager.CreateViewData{T}"/> で生成すると、
    /// プロパティの設定時に既定のルールセット "Input" で検証されます。
    /// </summary>
    [DefaultRuleset("Input")]
    public class GreetingViewData : ValidatableRootViewData
    {
        /// <summary>
        /// 名前を取得または設定します。UTF-8 で 1 ～ 20 バイトです。
        /// </summary>
        [ByteRangeValidator(MinByteLength = 1, MaxByteLength = 20, Ruleset = "Input",
            MessageTemplate = "名前は {3} ～ {4} バイトで入力してください")]
        public virtual string Name { get; set; }

        /// <summary>
        /// 表示するメッセージを取得または設定します。
        /// </summary>
        public virtual string Message { get; set; }
    }

    /// <summary>
    /// 2 番目のフォームのビュー データです。検証しないため、通常のクラスです。
    /// 遷移元のビュー データとはプロパティ名で対応付けてコピーされます。
    /// </summary>
    public class SecondViewData
    {
        /// <summary>
        /// 名前を取得または設定します。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 表示するメッセージを取得または設定します。
        /// </summary>
        public string Message { get; set; }
    }
}
