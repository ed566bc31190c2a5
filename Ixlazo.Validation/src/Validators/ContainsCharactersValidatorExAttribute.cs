using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Ixlazo.Validation.Validators {
    /// <summary>
    /// 検証対象の文字列の全てが、指定した文字列に含まれる文字、もしくは含まない文字が含まれているかを確認を行う <see
    /// cref="ContainsCharactersValidatorEx" />を生成するための情報を格納する設定要素クラス
    /// </summary>
    [AttributeUsage(AttributeTargets.Method|AttributeTargets.Property|AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class ContainsCharactersValidatorExAttribute:ValueValidatorAttribute {
        /// <summary>
        /// <see cref="ContainsCharactersValidatorExAttribute" />クラスの新しいインスタンス作成
        /// </summary>
        /// <param name="characterSet">検証する文字列</param>
        public ContainsCharactersValidatorExAttribute(string characterSet)
        : this(characterSet, ContainsCharacters.Any) {
        }

        /// <summary>
        /// <para><see cref="ContainsCharactersValidatorExAttribute" />クラスの新しいインスタンス作成</para>
        /// </summary>
        /// <param name="characterSet">検証する文字列</param>
        /// <param name="containsCharacters">検証する文字を指定する</param>
        /// <remarks>
        /// <paramref
        /// name="characterSet" />を検証する、指定した検証範囲<paramref
        /// name="containsCharacters" />であるか否かを検証する<see
        /// cref="ContainsCharactersValidatorEx" />クラスの新しいインスタンスを作成します
        /// </remarks>
        public ContainsCharactersValidatorExAttribute(string characterSet, ContainsCharacters containsCharacters) {
            // Both values are fixed in the constructor. The properties have private setters, so
            // attribute usage cannot change them.
            CharacterSet = characterSet;
            ContainsCharacters = containsCharacters;
        }
        /// <summary>
        /// <para><see cref="ContainsCharactersValidatorEx" />のインスタンスを作成する</para>
        /// </summary>
        /// <param name="targetType">検証するターゲットオブジェクトのタイプ</param>
        /// <remarks>
        /// <para>予め設定された検証文字列、指定された検証文字含み含められないの判定で検証を行う<see
        /// cref="ContainsCharactersValidatorEx" />を作成し、返却する</para>
        /// </remarks>
        protected override Validator DoCreateValidator(Type targetType) {
            // The tag is not passed on to the validator it creates.
            return new ContainsCharactersValidatorEx(CharacterSet, ContainsCharacters, MessageTemplate, Negated);
        }
        /// <summary>
        /// 検証する文字の含み方を指定
        /// </summary>
        public ContainsCharacters ContainsCharacters { get; private set; }

        /// <summary>
        /// 検証対象文字列
        /// </summary>
        public string CharacterSet { get; private set; }
    }
}
