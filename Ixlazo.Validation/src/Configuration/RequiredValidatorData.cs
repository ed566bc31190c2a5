using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;

namespace Ixlazo.Validation.Configuration {
    /// <summary>
    /// 検証対象が非空か(null、空文字ではないか)を検証する<see
    /// cref="RequiredValidator" />を生成する設定要素クラス
    /// </summary>
    public class RequiredValidatorData : ValueValidatorData {

        /// <summary>
        /// <see cref="RequiredValidator" />を作成する
        /// </summary>
        /// <param name="targetType">注入先の型</param>
        /// <returns>
        /// <see cref="RequiredValidator" />のインスタンス
        /// </returns>
        protected override Validator DoCreateValidator(Type targetType) {
            // The message template, tag and negation flag are passed through unchanged from
            // configuration.
            return new RequiredValidator(MessageTemplate, Tag, Negated);
        }
    }
}
