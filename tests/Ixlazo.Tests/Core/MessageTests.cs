/*
 * Checks that message resources fill their templates with format-style arguments. GetMessage with
 * no arguments returns the template unchanged, leaves placeholders it has no argument for as
 * written, and ignores surplus arguments.
 */
using Ixlazo.Properties;
using Xunit;

namespace Ixlazo.Tests.Core
{
    /// <summary>
    /// Message texts from Ixlazo.Properties.Resources.
    /// </summary>
    public class MessageTests
    {
        [Fact]
        public void GetMessageFormatsTheResourceText()
        {
            // The single argument "name" fills the template's only placeholder.
            Assert.Equal("引数'name'は空文字列にできません。",
                MessageResources.ErrorInvalidArgumentEmptyString.GetMessage("name"));

            // Missing or extra arguments do not fail.
            string template = MessageResources.ErrorInitializationFailed.MessageTemplate;

            Assert.Equal(template, MessageResources.ErrorInitializationFailed.GetMessage());
            // With one argument, {0} becomes "A" and {1} stays literally in the text; with three
            // arguments, "C" has no placeholder and is dropped.
            Assert.Equal("クラス'A'のObjectstaticメソッド'{1}'の初期化に失敗しました。",
                MessageResources.ErrorInitializationFailed.GetMessage("A"));
            Assert.Equal("クラス'A'のObjectstaticメソッド'B'の初期化に失敗しました。",
                MessageResources.ErrorInitializationFailed.GetMessage("A", "B", "C"));
        }
    }
}
