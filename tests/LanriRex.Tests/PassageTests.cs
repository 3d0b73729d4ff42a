/*
 * Checks that AddVBUrlTextIntoBlock places the vburl attribute inside the opening paragraph tag.
 */
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// Passage text helpers of Functions on plain verse blocks.
    /// </summary>
    [Collection("Program")]
    public class PassageTests
    {
        [Fact]
        public void BlockUrlGoesIntoItsParagraphInEitherCase()
        {
            Assert.Equal("<p vburl='Sa 1:1'>Ban đầu</p>", Functions.AddVBUrlTextIntoBlock("<p>Ban đầu</p>", "Sa 1:1"));
            // Upper-case tags work as well, and the inner span is left as it was.
            Assert.Equal("<P vburl='Sa 1:1'><SPAN id='Sa 1:1VE'>1</SPAN> Ban đầu</P>",
                Functions.AddVBUrlTextIntoBlock("<P><SPAN id='Sa 1:1VE'>1</SPAN> Ban đầu</P>", "Sa 1:1"));
        }
    }
}
