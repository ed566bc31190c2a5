using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration {
    /// <summary>
    /// 指定する正規表現表記が不正であるかを確認を行う<see
    /// cref="RegexValidatorEx" />を生成するための情報を格納する設定要素クラス
    /// </summary>
    public class RegexValidatorExData : RegexValidatorData {

        /// <summary>
        /// <see cref="RegexValidatorEx" />を作成する
        /// </summary>
        /// <param name="targetType">注入先の型</param>
        /// <returns>
        /// <see cref="RegexValidatorEx" />のインスタンス
        /// </returns>
        protected override Validator DoCreateValidator(System.Type targetType) {
            // The pattern, its resource name and type, the options, the message template and the
            // negation flag are passed through unchanged from the configuration element.
            return new RegexValidatorEx(Pattern, PatternResourceName, PatternResourceType, Options, MessageTemplate, Negated);
        }
    }
}
