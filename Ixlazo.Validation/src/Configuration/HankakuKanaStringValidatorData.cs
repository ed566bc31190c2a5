using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration {
    /// <summary>
    /// 検証対象文字列が半角カナ文字列であるかを検証するバリデータを生成する設定要素クラス
    /// </summary>
    public class HankakuKanaStringValidatorData : ValueValidatorData {
        /// <summary>
        /// <see cref="HankakuKanaStringValidator" />を作成する
        /// </summary>
        /// <param name="targetType">注入先の型</param>
        /// <returns>
        /// <see cref="HankakuKanaStringValidator" />のインスタンス
        /// </returns>
        protected override Validator DoCreateValidator(System.Type targetType) {
            // Only the message template, tag and negation flag come from configuration. This
            // validator has no other settings.
            return new HankakuKanaStringValidator(MessageTemplate, Tag, Negated);
        }
    }
}
