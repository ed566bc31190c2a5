/*
 * Lets a configuration file declare a URL-format check. It adds no settings of its own, so
 * DoCreateValidator builds a UrlValidator from only the inherited message template, tag and
 * negation flag.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Ixlazo.Validation.Validators;

namespace Ixlazo.Validation.Configuration
{
    /// <summary>
    /// <see cref="UrlValidator"/> インスタンスを作成するための情報を保持します。
    /// </summary>
    public class UrlValidatorData : ValueValidatorData
    {
        /// <summary>
        /// 属性に記述された情報から <see cref="UrlValidator" /> の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new UrlValidator(MessageTemplate, Tag, Negated);
        }
    }
}
