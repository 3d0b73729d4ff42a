/*
 * Tests for LanriRexForm's About page and BlankPage search, driven through the forms' own controls
 * and handlers. The first test opens About twice and hides the form once by the close button and
 * once by Escape. The length check shows the second opening does not rebuild the page. The
 * BlankPage tests share one fixed HTML string. "Đức" appears twice in its body, once in each case,
 * so the expected counts can be traced by hand.
 */
using System.Windows.Forms;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The Program collection makes xUnit run these tests one at a time with the other classes in
    /// that collection, not in parallel.
    /// </summary>
    [Collection("Program")]
    public class AboutTests
    {
        [Fact]
        public void AboutShowsTheIntroductionOnceAndCloseHidesIt()
        {
            LanriRexForm form = new LanriRexForm();
            form.Show();
            Ui.Pump(100);
            BlankPage page = Ui.Field<BlankPage>(form, "blankPage");
            ToolStripMenuItem about = Ui.Field<ToolStripMenuItem>(form, "aboutToolStripMenuItem");

            about.PerformClick();
            Assert.True(form.Visible);
            Assert.Equal(1d, form.Opacity);
            Assert.StartsWith("<html>", page.DocumentText);
            Assert.Contains("LỜI NÓI ĐẦU", page.DocumentBodyInnerHtml);
            // Kept so that after the form is hidden and About is clicked again, an equal length
            // shows the introduction was not added a second time.
            int length = page.DocumentText.Length;

            // The close button is a CloseButton control, and the test clicks the Button named
            // btnClick inside it.
            Ui.Field<Button>(Ui.Field<CloseButton>(form, "btnClose"), "btnClick").PerformClick();
            Assert.False(form.Visible);

            about.PerformClick();
            Assert.Equal(length, page.DocumentText.Length);
            // The KeyDown handler is called directly with Escape rather than through a real key
            // press.
            Ui.Call(form, "LanriRexForm_KeyDown", form, new KeyEventArgs(Keys.Escape));
            Assert.False(form.Visible);
            form.Dispose();
        }
    }

    [Collection("Program")]
    public class BlankPageFindTests
    {
        private static BlankPage Page()
        {
            BlankPage page = new BlankPage();
            page.DocumentText = "<html><head><title>x</title></head><body><p>Ban đầu <b>Đức</b> Chúa Trời.</p><p>đức tin; Ngôi Lời</p></body></html>";
            return page;
        }

        [Fact]
        public void SearchAllCountsMatchesWithAndWithoutMatchCase()
        {
            BlankPage page = Page();
            Assert.Equal(2, page.SearchAll("Đức", true, false));
            Assert.Equal(1, page.SearchAll("Đức", true, true));
            // "title" is only in the head, so a result of 0 shows the head is not searched;
            // whitespace-only text also finds nothing.
            Assert.Equal(0, page.SearchAll("title", true, false));
            Assert.Equal(0, page.SearchAll("   ", true, false));
            Assert.True(page.Search("đức", true, true, false, true));
            Assert.False(page.Search("", true, true, false, true));
        }

        [Fact]
        public void HighlightAllMarksTheMatchesInTheHeldHtml()
        {
            BlankPage page = Page();
            page.HighlightAll("Ngôi", true, true, true);
            Assert.Contains("<span style=\"background-color: yellow\" id=vb100>Ngôi</span> Lời", page.DocumentBodyInnerHtml);
            // DocumentText still starts with the original markup, so the span is seen only in the
            // body HTML.
            Assert.StartsWith("<html><head><title>x</title></head><body><p>Ban", page.DocumentText);
        }

        [Fact]
        public void FindBarOpensWithCtrlFAndItsCloseButtonHidesIt()
        {
            Form form = new Form();
            BlankPage page = Page();
            form.Controls.Add(page);
            form.Show();
            // An empty Message with Ctrl+F is passed to ProcessCmdKey, as the key shortcut would
            // be.
            Ui.Call(page, "ProcessCmdKey", new Message(), Keys.Control | Keys.F);
            Assert.True(page.SearchTool.Visible);
            page.SearchTool.SearchText = "đức";
            // The result label is updated after the text changes, so the test pumps messages until
            // it reads 2, one for each case of "đức".
            Assert.True(Ui.Pump(() => Ui.Field<ToolStripLabel>(page.SearchTool, "resultToolStripLabel").Text == "2"));
            Ui.Field<ToolStripButton>(page.SearchTool, "closeToolStripButton").PerformClick();
            Assert.False(page.SearchTool.Visible);
            form.Dispose();
        }
    }
}
