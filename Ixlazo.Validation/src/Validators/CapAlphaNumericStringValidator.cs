using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// <para>英字大文字・数字のみで構成された文字列であるかを検証する<see cref="AlphaNumericStringValidator" />。</para>
    /// <para>英字大文字・数字 /[A-Z0-9]+/</para>
    /// </summary>
    /// <remarks>
    /// <para>検証対象は文字列表現で検証されます。<see langword="null" />または空文字列は検証を行いません。</para>
    /// </remarks>
    public class CapAlphaNumericStringValidator : AlphaNumericStringValidator
    {
        /// <summary>
        /// <see cref="CapAlphaNumericStringValidator" />クラスの新しいインスタンスを作成します。
        /// </summary>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="tag">検証結果に付与するタグ情報</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        public CapAlphaNumericStringValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag, negated)
        {
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorCapAlphaNumericStringValidatorOtherStringRequired.MessageTemplate; }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorCapAlphaNumericStringValidatorCapAlphaNumericRequired.MessageTemplate; }
        }

        /// <summary>
        /// 文字列が英字大文字・数字のみで構成されているかどうかを判定します。
        /// </summary>
        /// <param name="str">判定対象の文字列</param>
        /// <returns>英字大文字・数字のみの場合は true</returns>
        protected override bool IsAlphaNumericString(string str)
        {
            return CaseCheckUtil.IsCapAlphaNumericString(str);
        }
    }
}
