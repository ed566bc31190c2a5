using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ixlazo.Validation;

namespace Ixlazo.Validation.Validators {
    /// <summary>
    /// 検証対象の文字列が指定した整数桁数、小数桁数であるかを確認を行う <see
    /// cref="NumberValidator" />を生成するための情報を格納する設定要素クラス
    /// </summary>
    [global::System.AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class NumberValidatorAttribute:ValueValidatorAttribute {
        /// <summary>
        /// <see cref="NumberValidatorAttribute" />クラスの新しいインスタンス作成
        /// </summary>
        /// <remarks>
        /// 指定した検証値が指定した整数桁数かつ指定した小数桁数であるか否かを検証する<see
        /// cref="NumberValidatorAttribute" />クラスのインスタンスの新しいインスタンスを作成します。
        /// </remarks>
        public NumberValidatorAttribute():base() {
            // By default the value may have at most one integer digit and no fractional digits.
            // These defaults apply whenever an attribute usage leaves a property unset.
            IntegerLength = 1;
            // With false, IntegerLength acts as an upper limit rather than a required exact digit
            // count.
            IsAccordedInteger = false;
            Scale = 0;
            // With false, Scale acts as an upper limit rather than a required exact count of
            // fractional digits.
            IsAccordedScale = false;
        }

        /// <summary>
        /// <see cref="NumberValidator" />のインスタンスを作成
        /// </summary>
        /// <param name="targetType">省略可能。注入される型</param>
        /// <returns>
        /// <see cref="NumberValidator" />のインスタンス
        /// </returns>
        /// <remarks>
        /// 新しく生成された<see cref="NumberValidator" />のインスタンスを返却します。
        /// </remarks>
        protected override Validator DoCreateValidator(Type targetType) {
            // The properties are read when the validator is created. Changing them later does not
            // affect a validator that already exists.
            return new NumberValidator(IntegerLength, IsAccordedInteger, Scale, IsAccordedScale, MessageTemplate, Tag, Negated);
        }
        /// <summary>
        /// 整数桁数
        /// </summary>
        public int IntegerLength { get;set; }
        /// <summary>
        /// 整数桁数一致するか
        /// </summary>
        public bool IsAccordedInteger { get;set; }
        /// <summary>
        /// 小数桁数
        /// </summary>
        public int Scale { get;set; }
        /// <summary>
        /// 小数桁数一致するか
        /// </summary>
        public bool IsAccordedScale { get;set; }
    }
}
