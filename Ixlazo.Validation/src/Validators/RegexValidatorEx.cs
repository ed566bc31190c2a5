/*
 * Adds a regular-expression check that lets null and empty strings through, plus the attribute
 * that creates it. RegexValidatorEx keeps the pattern handling and matching of Enterprise
 * Library's RegexValidator and only places an emptiness test in front of it.
 * RegexValidatorExAttribute collects either a literal pattern or a resource name and type, along
 * with the regex options, and hands them to the validator constructor at creation time.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Ixlazo.Validation.Properties;
using Ixlazo.Validation.Configuration;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// PO属性に付す正規表現検証を行うための<see cref="Ixlazo.Validation.Validators.RegexValidatorEx" />を表わします。
    /// </summary>
    /// <remarks>
    /// Validation Application Blockに標準に含まれている<see cref="Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RegexValidatorAttribute" />の
    /// ままでは、PO属性に「raw文字列指定.+」といった、最も単純な「文字列があってもなくてもチェックOK」という正規表現を付した場合でも、
    /// 文字列が空かnullの際には正規表現に反しているとして、バリデーションエラー扱いになる。
    /// 開発者はこれを回避のためだけに「^$|raw文字列指定.+」といった正規表現を記述する必要がある。
    /// 本機能は、その回避策を実装するもので、対象文字列がnullか空文字列であれば、
    /// 正規表現の如何を問わず、バリデーションを通過させ、それ以外の場合には正規表現検証を実施するものである。
    /// 尚、実行時の動作は継承対象である<see cref="Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RegexValidator" />と
    /// 共通する。相違点は、文字列がnull及び「String.IsNullOrEmpty」で検査している点以外はない。
    /// </remarks>
    [ConfigurationElementType(typeof(RegexValidatorExData))]
    public class RegexValidatorEx : RegexValidator
    {
        /// <summary>
        /// RegexValidatorExクラスのインスタンスを初期化する。
        /// </summary>
        /// <param name="pattern">定数表記された正規表現</param>
        /// <param name="patternResourceName">リソースを使用した正規表現を表わす、リソースキー</param>
        /// <param name="patternResourceType">リソースを使用した正規表現を表わす、リソースファイル</param>
        /// <param name="options">正規表現オブジェクトとして使うための列挙型</param>
        /// <param name="messageTemplate">検証結果がNGの時のメッセージテンプレート</param>
        /// <param name="negated">true の場合は否定検証を行う。false の場合は通常検証を行う。</param>
        public RegexValidatorEx(string pattern, string patternResourceName, Type patternResourceType, RegexOptions options, string messageTemplate, bool negated)
            : base(pattern, patternResourceName, patternResourceType, options, messageTemplate, negated)
        {
        }

        /// <summary>
        /// Both modes share one resource message, so a failure reads the same whether or not the
        /// check was negated.
        /// </summary>
        protected override string DefaultNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorRegExValidatorInvalidFormat.MessageTemplate; }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ValidationMessageResources.ErrorRegExValidatorInvalidFormat.MessageTemplate; }
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);

            // Returning here logs nothing, in both normal and negated mode.
            if (string.IsNullOrEmpty(objectToValidate))
            {
                return;
            }

            // Every non-empty string goes through the base class's pattern match and negation
            // handling unchanged.
            base.DoValidate(objectToValidate, currentTarget, key, validationResults);
        }
    }

    /// <summary>
    /// PO属性に付す正規表現の<see cref="ValidatorAttribute"/>を表わします。
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = false, AllowMultiple = true)]
    public sealed class RegexValidatorExAttribute : ValueValidatorAttribute
    {
        /// <summary>
        /// Literal pattern with RegexOptions.None.
        /// </summary>
        public RegexValidatorExAttribute(string pattern)
            : this(pattern, RegexOptions.None)
        {
        }

        /// <summary>
        /// Resource-based pattern with RegexOptions.None.
        /// </summary>
        public RegexValidatorExAttribute(string patternResourceName, Type patternResourceType)
            : this(patternResourceName, patternResourceType, RegexOptions.None)
        {
        }

        /// <summary>
        /// Literal pattern; the resource name and type are set to null.
        /// </summary>
        public RegexValidatorExAttribute(string pattern, RegexOptions options)
            : this(pattern, null, null, options)
        {
        }

        /// <summary>
        /// Resource pattern; Pattern is set to null. Each public constructor therefore fills either
        /// the pattern or the resource pair and leaves the other null.
        /// </summary>
        public RegexValidatorExAttribute(string patternResourceName, Type patternResourceType, RegexOptions options)
            : this(null, patternResourceName, patternResourceType, options)
        {
        }

        /// <summary>
        /// All public constructors end here. The properties have private setters, so these values
        /// cannot change after the attribute is built.
        /// </summary>
        private RegexValidatorExAttribute(string pattern, string patternResourceName, Type patternResourceType, RegexOptions options)
        {
            this.Pattern = pattern;
            this.PatternResourceName = patternResourceName;
            this.PatternResourceType = patternResourceType;
            this.Options = options;
        }

        // Methods
        protected override Validator DoCreateValidator(Type targetType)
        {
            // RegexValidatorEx's constructor has no tag parameter, so only the inherited
            // MessageTemplate and Negated settings are passed along.
            return new RegexValidatorEx(this.Pattern, this.PatternResourceName, this.PatternResourceType, this.Options, base.MessageTemplate, base.Negated);
        }

        // Properties
        public string Pattern { get; private set; }
        public RegexOptions Options { get; private set; }
        public string PatternResourceName { get; private set; }
        public Type PatternResourceType { get; private set; }
    }
}
