/*
 * Runs searches through GeneralForm.StartSearch on version LIB_TT and reads the results from the
 * viewer's controls. The count comes from the title strip's label, and the listed results come
 * from the paragraphs in the page body. The tests check totals across book ranges, case handling,
 * highlighting, and stopping partway through.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The search job as the tray hands it to GeneralForm.StartSearch, on the stand-in data.
    /// </summary>
    [Collection("Program")]
    public class SearchTests
    {
        public SearchTests()
        {
            Functions.InitBibleVersionStore();
        }

        private static SearchViewer Search(string text, string from, string to, bool wait = true)
        {
            GeneralForm form = new GeneralForm();
            form.StartSearch(text, "LIB_TT", from, to);
            SearchViewer viewer = Find<SearchViewer>(form);
            if (wait)
                Assert.True(Ui.Pump(() => !viewer.IsSearching));
            return viewer;
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                // Searches depth first in Controls order and returns the first match at any depth,
                // or null when there is none.
                T found = (control as T) ?? Find<T>(control);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static int Count(SearchViewer viewer)
        {
            return int.Parse(Find<ToolStrip>(Find<SearchTitle>(viewer)).Items["numberResultToolStripLabel"].Text);
        }

        private static int Listed(SearchViewer viewer)
        {
            // Each result is one <p> paragraph, so this counts the results actually shown.
            return Regex.Matches(Find<BlankPage>(viewer).DocumentBodyInnerHtml, "<p>").Count;
        }

        [Fact]
        public void ResultsListEachMatchingVerseWithTheWordHighlighted()
        {
            SearchViewer viewer = Search("Ban", "Sa", "Kh");
            string html = Find<BlankPage>(viewer).DocumentBodyInnerHtml;

            Assert.Equal(DockStyle.Fill, viewer.Dock);
            Assert.Equal(Listed(viewer), Count(viewer));
            Assert.Equal(4, Count(viewer));
            Assert.Contains("<b>Sáng-thế Ký 1:1</b>", html);
            Assert.Contains(">Ban</u></b> đầu Đức Chúa Trời", html);
            // All four matches are underlined with the same id whether they are written Ban or
            // ban.
            Assert.Equal(4, Regex.Matches(html, "<u id=vb100>[Bb]an</u>").Count);
        }

        [Fact]
        public void TestamentAndBookRangesNarrowTheResults()
        {
            // 12 across Sa to Kh equals 5 for Sa to Mal plus 7 for Mat to Kh.
            Assert.Equal(12, Count(Search("Chúa", "Sa", "Kh")));
            Assert.Equal(5, Count(Search("Chúa", "Sa", "Mal")));
            Assert.Equal(7, Count(Search("Chúa", "Mat", "Kh")));
            Assert.Equal(5, Count(Search("Chúa", "Gi", "Gi")));
        }

        [Fact]
        public void MissingWordGivesNoneAndCaseIsIgnored()
        {
            Assert.Equal(0, Count(Search("xyzzyq", "Sa", "Kh")));
            Assert.Equal(0, Listed(Search("xyzzyq", "Sa", "Kh")));
            // Upper-case input returns the same 12 results.
            Assert.Equal(12, Count(Search("CHÚA", "Sa", "Kh")));
        }

        [Fact]
        public void StopEndsTheSearchWithTheResultsSoFar()
        {
            SearchViewer viewer = Search("Chúa", "Sa", "Kh", false);
            Assert.True(Ui.Pump(() => Count(viewer) > 0));
            Find<ToolStrip>(Find<SearchTitle>(viewer)).Items["stopToolStripButton"].PerformClick();
            int count = Count(viewer);
            Ui.Pump(300);

            Assert.False(viewer.IsSearching);
            // Stopped before the full 12, the count stays fixed after the pause and matches the
            // paragraphs shown.
            Assert.InRange(count, 1, 11);
            Assert.Equal(count, Count(viewer));
            Assert.Equal(count, Listed(viewer));
        }
    }
}
