/*
 * Configuration element that, when asked to build its validator, returns a
 * ContainsCharactersValidatorEx made from the character set, containment mode, message template
 * and negation flag it inherits from ContainsCharactersValidatorData.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration {
    /// <summary>
    /// 文字列に指定文字が含まれているかを確認を行う<see
    /// cref="ContainsCharactersValidatorEx" />を生成するための情報を格納する設定要素クラス
    /// </summary>
    public class ContainsCharactersValidatorExData : ContainsCharactersValidatorData {
        /// <summary>
        /// <see cref="ContainsCharactersValidatorEx" />を作成する
        /// </summary>
        /// <param name="targetType">注入先の型</param>
        /// <returns><see cref="ContainsCharactersValidatorEx" />のインスタンス</returns>
        protected override Validator DoCreateValidator(System.Type targetType) {
            // The tag and targetType are not passed on here; only these four inherited settings
            // reach the validator.
            return new ContainsCharactersValidatorEx(CharacterSet, ContainsCharacters, MessageTemplate, Negated);
        }
    }
}
