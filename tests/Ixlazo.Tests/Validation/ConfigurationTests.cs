/*
 * Runs the property validator factory inside a new AppDomain whose configuration file is a chosen
 * file under Config/Validation, so that its validation section applies to Entry.
 * ConfiguredDomain.Run creates the domain, builds a ConfiguredDomain proxy in it, passes the proxy
 * to the action and unloads the domain afterwards. Check and LoadError execute in that domain and
 * hand back only strings. Entry's first twelve properties carry no attributes and are checked by
 * what the configuration declares. Name combines attributes with configured validators.
 */
using System;
using System.IO;
using Ixlazo.Validation.Validators;
using Xunit;

namespace Ixlazo.Tests.Validation
{
    public class Entry
    {
        public string Alpha { get; set; }
        public string Hankaku { get; set; }
        public string HankakuKana { get; set; }
        public string ZenkakuKana { get; set; }
        public string Bytes { get; set; }
        public string Length { get; set; }
        public string Date { get; set; }
        public string Number { get; set; }
        public string Pattern { get; set; }
        public string Url { get; set; }
        public string Required { get; set; }
        public string Contains { get; set; }

        /// <summary>
        /// The configuration adds validators to Name. A default-ruleset alphanumeric rule is tagged
        /// "config" (0-based results[0]). A Strict length limit of 2 characters reports with no tag
        /// (results[3]). Shift_JIS "あい" is 4 bytes and fails both default rules. "abcd" is also 4
        /// bytes but alphanumeric, so it fails only the byte limit.
        /// </summary>
        [ByteRangeValidator(MaxByteLength = 3, EncodingName = "shift_jis", Tag = "attribute")]
        [CapAlphaNumericStringValidator(Ruleset = "Strict")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Runs <see cref="Ixlazo.Validation.PropertyValidationFactory"/> in an application domain whose
    /// configuration file is one of Config/Validation/*.config.
    /// </summary>
    public sealed class ConfiguredDomain : MarshalByRefObject
    {
        /// <summary>
        /// Each call gets its own domain, so the named configuration file is read freshly. The
        /// finally unloads the domain even when the action throws. Anything the action returns must
        /// be able to cross back from the other domain.
        /// </summary>
        public static T Run<T>(string configName, Func<ConfiguredDomain, T> action)
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            AppDomainSetup setup = new AppDomainSetup
            {
                ApplicationBase = baseDirectory,
                ConfigurationFile = Path.Combine(baseDirectory, "Config", "Validation", configName),
            };
            AppDomain domain = AppDomain.CreateDomain(configName, null, setup);
            try
            {
                // ConfiguredDomain derives from MarshalByRefObject, so the unwrapped object is a
                // proxy and every call on it runs in the new domain with that domain's
                // configuration.
                return action((ConfiguredDomain)domain.CreateInstanceAndUnwrap(typeof(ConfiguredDomain).Assembly.FullName, typeof(ConfiguredDomain).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public string[] Check(string property, string ruleset, string value)
        {
            return AttributeTests.Check(typeof(Entry), property, ruleset, value);
        }

        /// <summary>
        /// Returns null when the validator for the property builds, otherwise the exception's type
        /// name and message. Only a string then crosses the domain boundary.
        /// </summary>
        public string LoadError(string property)
        {
            try
            {
                Ixlazo.Validation.PropertyValidationFactory.GetPropertyValidator(typeof(Entry), property);
                return null;
            }
            catch (Exception e)
            {
                return e.GetType().Name + ": " + e.Message;
            }
        }
    }

    /// <summary>Validators declared in a &lt;validation&gt; section, alone and together with attributes.</summary>
    public class ConfigurationTests
    {
        [Fact]
        public void ConfiguredValidatorsRunWithTheirSettings()
        {
            // All checks share one domain, so the configuration is loaded once for the fourteen
            // values.
            string[][] results = ConfiguredDomain.Run("Validation.config", d => new[]
            {
                d.Check("Alpha", "", "a-1"),
                d.Check("Hankaku", "", "aあ"),
                d.Check("HankakuKana", "", "ｱ"),
                d.Check("ZenkakuKana", "", "a"),
                d.Check("Bytes", "", "あああ"),
                d.Check("Length", "", "abcd"),
                d.Check("Date", "", "20230229"),
                d.Check("Number", "", "1"),
                d.Check("Pattern", "", "x"),
                d.Check("Url", "", "x"),
                d.Check("Required", "", ""),
                d.Check("Contains", "", "ab"),
                d.Check("Number", "", "12.3"),
                d.Check("Length", "", "abc"),
            });
            Assert.Equal(new[] { "'a-1'は半角英数字のみで入力してください。|" }, results[0]);
            Assert.Equal(new[] { "'aあ'は半角文字のみで入力してください。|" }, results[1]);
            Assert.Equal(new[] { "'ｱ'には半角カナ以外の文字を含めてください。|" }, results[2]);
            // The configured ZenkakuKana validator supplies its own template and the tag "Z".
            Assert.Equal(new[] { "a:kana|Z" }, results[3]);
            // '6' is the Shift_JIS byte count of "あああ", outside 1 to 4.
            Assert.Equal(new[] { "'6'はshift_jisで1バイト以上4バイト以下でなければなりません。|" }, results[4]);
            // The configured Length range is 2 to 3 inclusive: "abcd" (4) fails and "abc" (3)
            // passes in results[13].
            Assert.Equal(new[] { "文字数(4)は2文字以上3文字以下でなければなりません。|" }, results[5]);
            Assert.Equal(new[] { "'20230229'は日付の形式(yyyyMMdd)で入力してください。|" }, results[6]);
            // "1" fails the configured Number rule while "12.3" (results[12]) passes.
            Assert.Equal(new[] { "'1'は整数部2桁・小数部1桁の数値で入力してください。|" }, results[7]);
            Assert.Equal(new[] { "'x'は正しい形式ではありません。|" }, results[8]);
            Assert.Equal(new[] { "'x'はURLの形式で入力してください。|" }, results[9]);
            Assert.Equal(new[] { "値を入力してください。|" }, results[10]);
            Assert.Equal(new[] { "'ab'には'abc'の文字を全て含めてください。|" }, results[11]);
            Assert.Empty(results[12]);
            Assert.Empty(results[13]);
        }

        [Fact]
        public void MissingRequiredAttributeIsAnError()
        {
            // RequiredMissing.config leaves out integerLength for Number, so building its
            // validator throws a ConfigurationErrorsException that names the attribute.
            string message = ConfiguredDomain.Run("RequiredMissing.config", d => d.LoadError("Number"));
            Assert.StartsWith("ConfigurationErrorsException: ", message);
            Assert.Contains("integerLength", message);

            // A required attribute that is present but empty reaches the validator's own check.
            var e = Assert.Throws<ArgumentException>(() => ConfiguredDomain.Run("Validation.config", d => d.Check("Date", "EmptyFormat", "x")));
            Assert.StartsWith("引数'dateTimeFormat'は空文字列にできません。", e.Message);
        }

        [Fact]
        public void PropertyValidatorJoinsAttributesAndConfiguration()
        {
            string[][] results = ConfiguredDomain.Run("Validation.config", d => new[]
            {
                d.Check("Name", "", "あい"),
                d.Check("Name", "", "abcd"),
                d.Check("Name", "", "ab"),
                d.Check("Name", "Strict", "abc"),
            });
            Assert.Equal(new[]
            {
                "'4'はshift_jisで0バイト以上3バイト以下でなければなりません。|attribute",
                "'あい'は半角英数字のみで入力してください。|config",
            }, results[0]);
            Assert.Equal(new[] { "'4'はshift_jisで0バイト以上3バイト以下でなければなりません。|attribute" }, results[1]);
            Assert.Empty(results[2]);
            Assert.Equal(new[]
            {
                "'abc'は英字大文字・数字のみで入力してください。|",
                "文字数(3)は2文字以下でなければなりません。|",
            }, results[3]);
        }
    }
}
