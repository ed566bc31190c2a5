/*
 * Builds each validator family directly through its constructor and validates bare values,
 * covering the plain rule, the negated rule and the default Japanese message. The last constructor
 * argument negates the rule. Empty or null input passes the character-class, date, number, regex,
 * URL and contains validators. ByteRange and Required reject empty input, and FloatRange reports
 * any value it cannot read as a number.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Ixlazo.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Xunit;

namespace Ixlazo.Tests.Validation
{
    /// <summary>Each validator family checks by its rule, negated or not, with its default message.</summary>
    public class ValidatorTests
    {
        /// <summary>Validates a bare value; returns null when valid, else the single failure message.</summary>
        internal static string Check(Validator validator, object value)
        {
            ValidationResults results = validator.Validate(value);
            // Single throws if a validator reports more than one result, so each case must fail
            // exactly once.
            return results.IsValid ? null : results.Single().Message;
        }

        [Fact]
        public void ByteRangeCountsBytesInTheEncoding()
        {
            var sjis = new ByteRangeValidator(1, 4, "shift_jis", null, null, false);
            // In Shift_JIS "a" is 1 byte, "あ" is 2 and half-width "ｱ" is 1, giving 4, within 1 to
            // 4. In UTF-8 the same string is 1+3+3 = 7 bytes, so the check at 233 fails.
            Assert.Null(Check(sjis, "aあｱ"));
            // Null is skipped, but "" counts as 0 bytes and fails the minimum of 1.
            Assert.Null(Check(sjis, null));
            Assert.Equal("'6'はshift_jisで1バイト以上4バイト以下でなければなりません。", Check(sjis, "あああ"));
            Assert.Equal("'0'はshift_jisで1バイト以上4バイト以下でなければなりません。", Check(sjis, ""));
            Assert.NotNull(Check(new ByteRangeValidator(0, 4, "utf-8", null, null, false), "aあｱ"));

            var negated = new ByteRangeValidator(1, 4, "shift_jis", null, null, true);
            Assert.Null(Check(negated, "あああ"));
            Assert.Equal("'2'はshift_jisで1バイト以上4バイト以下の範囲外でなければなりません。", Check(negated, "ab"));
            // A non-string value is reported as a failure even by the negated validator.
            Assert.NotNull(Check(negated, 12));

            // The constructor checks its arguments: an unknown charset name raises
            // ArgumentException and a negative minimum raises ArgumentOutOfRangeException.
            var e = Assert.Throws<ArgumentException>(() => new ByteRangeValidator(0, 4, "no-such-charset", null, null, false));
            Assert.StartsWith("'encodingName'に指定された文字セット'no-such-charset'はサポートされていません。", e.Message);
            var r = Assert.Throws<ArgumentOutOfRangeException>(() => new ByteRangeValidator(-1, 4, "utf-8", null, null, false));
            Assert.StartsWith("'minByteLength'は0以上の値でなければなりません。", r.Message);
        }

        [Fact]
        public void StringLengthRangeChoosesTheMessageByBoundaries()
        {
            // The message wording follows the boundary types. Inclusive lower reads 以上 and
            // exclusive upper 未満. Exclusive lower reads 超 and inclusive upper 以下. Ignore drops
            // that side, as at 257. Empty input passes even though 0 is below 2.
            var inEx = new StringLengthRangeValidator(2, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Exclusive, null, false);
            Assert.Null(Check(inEx, "ab"));
            Assert.Null(Check(inEx, ""));
            Assert.Equal("文字数(4)は2文字以上4文字未満でなければなりません。", Check(inEx, "abcd"));
            Assert.Equal("文字数(1)は2文字以上4文字未満でなければなりません。", Check(inEx, "a"));

            var igIn = new StringLengthRangeValidator(0, RangeBoundaryType.Ignore, 3, RangeBoundaryType.Inclusive, null, false);
            Assert.Null(Check(igIn, "abc"));
            Assert.Equal("文字数(4)は3文字以下でなければなりません。", Check(igIn, "abcd"));

            // Negated over (2, 4]: "ab" has length 2, outside the range, and passes, while "abc"
            // (3) lies inside and fails.
            var negated = new StringLengthRangeValidator(2, RangeBoundaryType.Exclusive, 4, RangeBoundaryType.Inclusive, null, true);
            Assert.Null(Check(negated, "ab"));
            Assert.Equal("文字数(3)は2文字超4文字以下の範囲外でなければなりません。", Check(negated, "abc"));
        }

        [Fact]
        public void DateTimeFormatParsesExactly()
        {
            var v = new DateTimeFormatValidator("yyyyMMdd", null, null, false);
            // 2024 is a leap year, so 20240229 parses. 20230229 names no real date and fails the
            // exact parse.
            Assert.Null(Check(v, "20240229"));
            Assert.Null(Check(v, ""));
            Assert.Equal("'20230229'は日付の形式(yyyyMMdd)で入力してください。", Check(v, "20230229"));
            Assert.Equal("'20240101'は日付の形式(yyyyMMdd)以外で入力してください。",
                Check(new DateTimeFormatValidator("yyyyMMdd", null, null, true), "20240101"));
        }

        [Fact]
        public void HankakuAcceptsAsciiAndHankakuKana()
        {
            // Half-width covers ASCII letters, digits, space and hyphen as well as half-width kana
            // and the half-width voiced mark.
            Assert.Null(Check(new HankakuStringValidator(null, null, false), "Ab1 -ｱﾞ"));
            Assert.Null(Check(new HankakuStringValidator(null, null, false), ""));
            Assert.Equal("'abあ'は半角文字のみで入力してください。", Check(new HankakuStringValidator(null, null, false), "abあ"));
            Assert.Equal("'ab'には半角文字以外の文字を含めてください。", Check(new HankakuStringValidator(null, null, true), "ab"));
        }

        [Fact]
        public void HankakuKanaAcceptsOnlyHankakuKana()
        {
            Assert.Null(Check(new HankakuKanaStringValidator(null, null, false), "ｶﾞｯｺｰ"));
            Assert.Null(Check(new HankakuKanaStringValidator(null, null, false), null));
            Assert.Equal("'ｶa'は半角カナのみで入力してください。", Check(new HankakuKanaStringValidator(null, null, false), "ｶa"));
            // Full-width katakana is not half-width kana.
            Assert.Equal("'ガ'は半角カナのみで入力してください。", Check(new HankakuKanaStringValidator(null, null, false), "ガ"));
            Assert.Equal("'ｶ'には半角カナ以外の文字を含めてください。", Check(new HankakuKanaStringValidator(null, null, true), "ｶ"));
        }

        [Fact]
        public void ZenkakuKanaAcceptsOnlyZenkakuKana()
        {
            // Full-width katakana including ヴ passes. Hiragana and half-width kana fail.
            Assert.Null(Check(new ZenkakuKanaStringValidator(null, null, false), "ガッコーヴ"));
            Assert.Null(Check(new ZenkakuKanaStringValidator(null, null, false), ""));
            Assert.Equal("'がっこう'は全角カナのみで入力してください。", Check(new ZenkakuKanaStringValidator(null, null, false), "がっこう"));
            Assert.Equal("'ｶ'は全角カナのみで入力してください。", Check(new ZenkakuKanaStringValidator(null, null, false), "ｶ"));
            Assert.Equal("'カ'には全角カナ以外の文字を含めてください。", Check(new ZenkakuKanaStringValidator(null, null, true), "カ"));
        }

        [Fact]
        public void AlphaNumericAcceptsHalfWidthLettersAndDigits()
        {
            Assert.Null(Check(new AlphaNumericStringValidator(null, null, false), "azAZ09"));
            Assert.Equal("'ab-1'は半角英数字のみで入力してください。", Check(new AlphaNumericStringValidator(null, null, false), "ab-1"));
            // A full-width letter is rejected even though it is alphanumeric.
            Assert.Equal("'ａ'は半角英数字のみで入力してください。", Check(new AlphaNumericStringValidator(null, null, false), "ａ"));
            Assert.Equal("'a1'には半角英数字以外の文字を含めてください。", Check(new AlphaNumericStringValidator(null, null, true), "a1"));
        }

        [Fact]
        public void CapAlphaNumericAcceptsUpperCaseLettersAndDigits()
        {
            Assert.Null(Check(new CapAlphaNumericStringValidator(null, null, false), "AZ09"));
            Assert.Equal("'Ab1'は英字大文字・数字のみで入力してください。", Check(new CapAlphaNumericStringValidator(null, null, false), "Ab1"));
            Assert.Equal("'A1'には英字大文字・数字以外の文字を含めてください。", Check(new CapAlphaNumericStringValidator(null, null, true), "A1"));
            // Negated, a lowercase letter already makes the value something other than
            // uppercase-and-digits, so it passes. Empty input passes as well.
            Assert.Null(Check(new CapAlphaNumericStringValidator(null, null, true), "a1"));
            Assert.Null(Check(new CapAlphaNumericStringValidator(null, null, true), ""));
        }

        [Fact]
        public void NumberChecksIntegerDigitsAndScale()
        {
            // Up to 3 integer digits and up to 2 fractional digits, with a leading minus allowed.
            // A decimal value is checked like its text. Exponents, a trailing dot and a trailing
            // newline are all rejected.
            var upTo = new NumberValidator(3, false, 2, false, null, null, false);
            Assert.Null(Check(upTo, "123.45"));
            Assert.Null(Check(upTo, "-1.5"));
            Assert.Null(Check(upTo, 12.5m));
            Assert.Null(Check(upTo, ""));
            Assert.Equal("'1234'は整数部3桁・小数部2桁の数値で入力してください。", Check(upTo, "1234"));
            Assert.NotNull(Check(upTo, "1.234"));
            Assert.NotNull(Check(upTo, "1e2"));
            Assert.NotNull(Check(upTo, "1."));
            Assert.NotNull(Check(upTo, "12\n"));

            // The true flags require exact digit counts. "12.34" has 2 integer digits instead of
            // 3, and "123.4" has 1 fractional digit instead of 2.
            var exact = new NumberValidator(3, true, 2, true, null, null, false);
            Assert.Null(Check(exact, "123.45"));
            Assert.NotNull(Check(exact, "12.34"));
            Assert.NotNull(Check(exact, "123.4"));
            Assert.Equal("'123.45'は整数部3桁・小数部2桁の数値以外で入力してください。",
                Check(new NumberValidator(3, false, 2, false, null, null, true), "123.45"));

            // integerLength must be greater than 0. A negative scale is rejected too.
            var e = Assert.Throws<ArgumentOutOfRangeException>(() => new NumberValidator(0, false, 0, false, null, null, false));
            Assert.StartsWith("'integerLength'は0より大きい値でなければなりません。", e.Message);
            Assert.Throws<ArgumentOutOfRangeException>(() => new NumberValidator(1, false, -1, false, null, null, false));
        }

        [Fact]
        public void FloatRangeConvertsAndChecksBounds()
        {
            // Strings are parsed and float values accepted. Unparseable text fails with the range
            // message, and a double fails even when 2.5 lies within [1.5, 3).
            var v = new FloatRangeValidator(1.5f, RangeBoundaryType.Inclusive, 3f, RangeBoundaryType.Exclusive, null, false);
            Assert.Null(Check(v, "1.5"));
            Assert.Null(Check(v, 2.5f));
            Assert.Equal("'3'は1.5以上3未満の数値でなければなりません。", Check(v, "3"));
            Assert.Equal("'abc'は1.5以上3未満の数値でなければなりません。", Check(v, "abc"));
            Assert.NotNull(Check(v, 2.5d));

            // With the upper side ignored, only the lower bound appears in the message: 0 is not
            // greater than 0.
            var lowerOnly = new FloatRangeValidator(0f, RangeBoundaryType.Exclusive, 0f, RangeBoundaryType.Ignore, null, false);
            Assert.Equal("'0'は0超の数値でなければなりません。", Check(lowerOnly, "0"));

            var negated = new FloatRangeValidator(1.5f, RangeBoundaryType.Inclusive, 3f, RangeBoundaryType.Inclusive, null, true);
            Assert.Null(Check(negated, "4"));
            Assert.Equal("'2'は1.5以上3以下の数値の範囲外でなければなりません。", Check(negated, "2"));
            // Unparseable text fails whether or not the range is negated.
            Assert.NotNull(Check(negated, "abc"));
        }

        [Fact]
        public void RegexAndUrlLetEmptyPass()
        {
            // Empty and null pass, negated or not. A negated regex fails on a matching value with
            // the same message as the plain one, unlike the other families, whose wording changes.
            var regex = new RegexValidatorEx("^[0-9]+$", null, null, RegexOptions.None, null, false);
            Assert.Null(Check(regex, ""));
            Assert.Null(Check(regex, null));
            Assert.Null(Check(regex, "12"));
            Assert.Equal("'1a'は正しい形式ではありません。", Check(regex, "1a"));
            Assert.Null(Check(new RegexValidatorEx("^[0-9]+$", null, null, RegexOptions.None, null, true), ""));
            Assert.Equal("'12'は正しい形式ではありません。", Check(new RegexValidatorEx("^[0-9]+$", null, null, RegexOptions.None, null, true), "12"));

            var url = new UrlValidator(null, null, false);
            // http and https in any case are accepted, with port, path and query. Other schemes
            // and a non-numeric port fail.
            Assert.Null(Check(url, "http://example.com:8080/a?b=c"));
            Assert.Null(Check(url, "HTTPS://example.com"));
            Assert.Null(Check(url, ""));
            Assert.Equal("'ftp://example.com'はURLの形式で入力してください。", Check(url, "ftp://example.com"));
            Assert.NotNull(Check(url, "http://example.com:port"));
            Assert.Equal("'http://a'はURLの形式以外で入力してください。", Check(new UrlValidator(null, null, true), "http://a"));
        }

        [Fact]
        public void RequiredRejectsNullAndEmpty()
        {
            var v = new RequiredValidator(null, null, false);
            Assert.Null(Check(v, "a"));
            // Only null and the empty string count as missing: the integer 0 passes.
            Assert.Null(Check(v, 0));
            Assert.Equal("値を入力してください。", Check(v, null));
            Assert.Equal("値を入力してください。", Check(v, ""));

            var negated = new RequiredValidator(null, null, true);
            Assert.Null(Check(negated, null));
            Assert.Null(Check(negated, ""));
            Assert.Equal("'a'は入力できません。", Check(negated, "a"));
        }

        [Fact]
        public void ContainsCharactersChecksAnyOrAll()
        {
            // Any passes when at least one of the listed characters occurs. All needs every one of
            // them, in any order. Empty and null pass.
            var any = new ContainsCharactersValidatorEx("abc", ContainsCharacters.Any, null, false);
            Assert.Null(Check(any, "xxc"));
            Assert.Null(Check(any, ""));
            Assert.Null(Check(any, null));
            Assert.Equal("'xyz'には'abc'のいずれかの文字を含めてください。", Check(any, "xyz"));

            var all = new ContainsCharactersValidatorEx("abc", ContainsCharacters.All, null, false);
            Assert.Null(Check(all, "cxba"));
            Assert.Equal("'ab'には'abc'の文字を全て含めてください。", Check(all, "ab"));

            // Negated All fails only when every listed character is present: "ab" lacks "c" and
            // passes, "cab" fails. Negated Any fails as soon as one listed character occurs.
            Assert.Null(Check(new ContainsCharactersValidatorEx("abc", ContainsCharacters.All, null, true), "ab"));
            Assert.Equal("'cab'に'abc'の文字を全て含めることはできません。",
                Check(new ContainsCharactersValidatorEx("abc", ContainsCharacters.All, null, true), "cab"));
            Assert.Equal("'xa'に'abc'の文字を含めることはできません。",
                Check(new ContainsCharactersValidatorEx("abc", ContainsCharacters.Any, null, true), "xa"));
            Assert.Null(Check(new ContainsCharactersValidatorEx("abc", ContainsCharacters.Any, null, true), ""));
        }
    }
}
