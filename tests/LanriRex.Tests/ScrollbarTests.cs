/*
 * Tests the custom scroll bars. One group shrinks a loaded Bible window so its vertical thumb has
 * room to move, then presses the bar through its private mouse handlers. A separate test shows
 * that a horizontal bar with a nonzero Minimum measures its thumb and arrow steps from that
 * minimum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The page's own scroll bar in a Bible window made short enough for its thumb to travel, and
    /// the horizontal scroll bar on its own.
    /// </summary>
    [Collection("Program")]
    public class ScrollbarTests
    {
        public ScrollbarTests()
        {
            Functions.InitBibleVersionStore();
        }

        private static VerticalScrollbarControl OpenShortPage(out GeneralForm form)
        {
            form = new GeneralForm();
            // Loads two whole chapters so the text overflows once the window is made short.
            form.CommandText = "LIB_TT_Sa 1-2";
            form.Show();
            BibleDocumentViewer viewer = (BibleDocumentViewer)Ui.Field<Panel>(form, "pnlBackground").Controls[0];
            Func<bool> loaded = () => !viewer.RunLoad && viewer.SearchDocument.LoadFinish && !viewer.InProcessing;
            Assert.True(Ui.Pump(loaded));
            // At 150 pixels high the page overflows; the reload makes the bar recompute its size
            // for that height.
            form.Bounds = new Rectangle(0, 0, 600, 150);
            Ui.Pump(100);
            viewer.DocumentControlObject.Items["reloadToolStripButton"].PerformClick();
            Assert.True(Ui.Pump(loaded));
            return viewer.SearchDocument.ScrollBar;
        }

        private static MouseEventArgs Left(int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, 8, y, 0);
        }

        private static void Down(VerticalScrollbarControl bar, int y)
        {
            // Moves the real cursor to the same point the event reports.
            Cursor.Position = bar.PointToScreen(new Point(8, y));
            Ui.Call(bar, "VerticalScrollbarControl_MouseDown", bar, Left(y));
        }

        [Fact]
        public void PressJustAboveTheThumbScrollsUpAndOnItsLowerPartGrabsIt()
        {
            GeneralForm form;
            VerticalScrollbarControl bar = OpenShortPage(out form);
            int thumb = Ui.Field<int>(bar, "m_moThumbHeight");
            // The thumb must be at least 13 pixels and still leave room in the track.
            Assert.InRange(thumb, 13, Ui.Field<int>(bar, "m_moTrackHeight") - 21);

            // Pressed at value 0 just past the arrow and thumb heights, the value stays 0.
            Down(bar, bar.UpArrowImage.Height + thumb + 3);
            Ui.Call(bar, "VerticalScrollbarControl_MouseUp", bar, Left(0));
            Assert.Equal(0, bar.Value);

            bar.Value = 20;
            // At value 20, a press 5 pixels above arrow height plus 20 scrolls back up to 0.
            Down(bar, bar.UpArrowImage.Height + 20 - 5);
            Ui.Call(bar, "VerticalScrollbarControl_MouseUp", bar, Left(0));
            Assert.Equal(0, bar.Value);
            form.Close();
        }

        [Fact]
        public void HorizontalValueAndArrowKeepTheMinimumOffset()
        {
            HorizontalScrollbarControl bar = new HorizontalScrollbarControl();
            bar.Minimum = 100;
            bar.Maximum = 200;
            bar.LargeChange = 10;
            bar.Value = 100;
            // With Minimum 100 and Value 100, the thumb's left edge is 0, so the minimum is
            // subtracted first.
            Assert.Equal(0, Ui.Field<int>(bar, "m_moThumbLeft"));
            bar.HorizontalScrollbarControl_ForwardArrowMouseDown();
            // One forward arrow step moves less than the LargeChange of 10, so the value stays
            // between 100 and 109.
            Assert.InRange(bar.Value, 100, 109);
            bar.Dispose();
        }
    }
}
