/*
 * Checks that validator attributes on a property are picked up by PropertyValidationFactory for
 * the ruleset asked for, and that each failure carries the attribute's message template and tag.
 * Order's three properties mix attributes with no Ruleset, which is the default "" ruleset, and
 * attributes for "Strict". Check builds the property validator, validates a bare value and turns
 * each result into a sorted "message|tag" string. ConfigurationTests reuses it.
 */
using System.Linq;
using Ixlazo.Validation;
using Ixlazo.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Xunit;

namespace Ixlazo.Tests.Validation
{
    public class Order
    {
        [ByteRangeValidator(MinByteLength = 1, MaxByteLength = 4, EncodingName = "shift_jis", MessageTemplate = "{0}バイト", Tag = "bytes")]
        [CapAlphaNumericStringValidator(Ruleset = "Strict", Tag = "cap")]
        public string Code { get; set; }

        [NumberValidator(IntegerLength = 3, Scale = 1, IsAccordedScale = true)]
        [FloatRangeValidator(LowerBound = 1, UpperBound = 100, UpperBoundType = RangeBoundaryType.Exclusive, Ruleset = "Strict")]
        public string Amount { get; set; }

        /// <summary>
        /// Negated ZenkakuKana makes the value fail when it is made only of full-width katakana.
        /// The value must also contain "@", and under Strict it must match the regex.
        /// </summary>
        [ZenkakuKanaStringValidator(Negated = true, Tag = "kana")]
        [ContainsCharactersValidatorEx("@", MessageTemplate = "@なし: {0}")]
        [RegexValidatorEx("^[a-z@.]+$", Ruleset = "Strict")]
        public string Mail { get; set; }
    }

    /// <summary>Validator attributes on properties run for their ruleset, with their message template and tag.</summary>
    public class AttributeTests
    {
        /// <summary>Validates <paramref name="value"/> as the property's value; returns "message|tag" per failure, sorted.</summary>
        internal static string[] Check(System.Type type, string property, string ruleset, object value)
        {
            // Ordinal sorting makes the expected arrays independent of the order in which
            // validators run. A result with no tag ends in a bare "|".
            return PropertyValidationFactory.GetPropertyValidator(type, property, ruleset).Validate(value)
                .Select(r => r.Message + "|" + r.Tag).OrderBy(s => s, System.StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void AttributesRunForTheirRuleset()
        {
            Assert.Empty(Check(typeof(Order), "Code", "", "AB"));
            // "あああ" is three 2-byte characters in Shift_JIS, so 6 bytes exceed MaxByteLength 4,
            // and the template's {0} becomes 6. The cap rule is skipped because it belongs to
            // Strict.
            Assert.Equal(new[] { "6バイト|bytes" }, Check(typeof(Order), "Code", "", "あああ"));
            Assert.Equal(new[] { "'あああ'は英字大文字・数字のみで入力してください。|cap" }, Check(typeof(Order), "Code", "Strict", "あああ"));

            Assert.Empty(Check(typeof(Order), "Amount", "", "100.5"));
            Assert.Equal(new[] { "'1000.5'は整数部3桁・小数部1桁の数値で入力してください。|" }, Check(typeof(Order), "Amount", "", "1000.5"));
            // "12" has no fractional digit, and IsAccordedScale demands exactly Scale=1 of them.
            Assert.Single(Check(typeof(Order), "Amount", "", "12"));
            Assert.Empty(Check(typeof(Order), "Amount", "Strict", "1"));
            // UpperBound 100 is exclusive, so 100 itself fails.
            Assert.Equal(new[] { "'100'は1以上100未満の数値でなければなりません。|" }, Check(typeof(Order), "Amount", "Strict", "100"));
            Assert.Single(Check(typeof(Order), "Amount", "Strict", "0.5"));

            Assert.Empty(Check(typeof(Order), "Mail", "", "a@b"));
            // Both default-ruleset validators fail. "'" (0x27) sorts before "@" (0x40), so the
            // kana message comes first.
            Assert.Equal(new[] { "'メール'には全角カナ以外の文字を含めてください。|kana", "@なし: メール|" }, Check(typeof(Order), "Mail", "", "メール"));
            Assert.Equal(new[] { "'A@B'は正しい形式ではありません。|" }, Check(typeof(Order), "Mail", "Strict", "A@B"));
        }
    }
}
