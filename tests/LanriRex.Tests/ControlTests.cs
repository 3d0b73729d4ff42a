using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The small controls as the tool strip's items hold them.
    /// </summary>
    [Collection("Program")]
    public class ControlTests
    {
        [Fact]
        public void CheckItemCaptionKeepsEachStyleSetOnIt()
        {
            using (ShowVerseItem options = new ShowVerseItem())
            {
                CheckItem title = Ui.Field<CheckItem>(options, "showTitleCheckItem");
                title.Bold = true;
                title.Italic = true;

                Assert.True(title.Bold);
                Assert.True(title.Italic);
            }
        }
    }
}
