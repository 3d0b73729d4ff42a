/*
 * Exercises the tray's Bible drop-down from end to end. A shown tray form opens the drop-down
 * through its Bible menu item, and the tests type an address and click copy. They then read the
 * clipboard and the drop-down's CommandText, covering short codes, history items, a full book
 * title with separate chapter and verse boxes, and a number name. A second class reads passages
 * directly through the IO managers.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The tray's Bible drop-down with its copy button, on the stand-in data.
    /// </summary>
    [Collection("Program")]
    public class CopyTests
    {
        /// <summary>
        /// Returns only after the combo box has items, so an address typed straight away meets a
        /// filled book list; the caller passes the tray on to Close when done.
        /// </summary>
        private static BibleDropDownForm OpenDropDown(out LanriRexForm tray)
        {
            tray = new LanriRexForm();
            tray.Show();
            Ui.Field<ToolStripMenuItem>(tray, "bibleToolStripMenuItem").PerformClick();
            BibleDropDownForm dropDown = Ui.OpenForm<BibleDropDownForm>();
            Ui.Pump(() => Box(dropDown).Items.Count > 0);
            return dropDown;
        }

        private static BlankToolStripComboBox Box(BibleDropDownForm dropDown)
        {
            return Ui.Field<BlankToolStripComboBox>(Ui.Field<BibleDropButtonItem>(dropDown, "bibleDropButtonItem"), "commandToolStripComboBox");
        }

        /// <summary>
        /// Sets the combo box text and clicks copy without waiting; callers check CommandText and
        /// the clipboard right after the click.
        /// </summary>
        private static void Copy(BibleDropDownForm dropDown, string address)
        {
            Box(dropDown).Text = address;
            Ui.Field<ToolStripButton>(Ui.Field<BibleDropButtonItem>(dropDown, "bibleDropButtonItem"), "copyToolStripButton").PerformClick();
        }

        private static void Close(BibleDropDownForm dropDown, LanriRexForm tray)
        {
            dropDown.Hide();
            tray.Dispose();
        }

        [Fact]
        public void CopyPutsTheVerseOnTheClipboardAsHtmlAndText()
        {
            LanriRexForm tray;
            BibleDropDownForm dropDown = OpenDropDown(out tray);
            Copy(dropDown, "Sa 1:1");

            Assert.Equal("LIB_TT_Sa 1:1", dropDown.CommandText);
            Assert.StartsWith("Ban đầu Đức Chúa Trời dựng nên trời đất.", Clipboard.GetText().Trim());
            // The HTML format is a header of byte offsets followed by markup, so it is sliced as
            // raw bytes: each Vietnamese letter takes several UTF-8 bytes, and cutting the decoded
            // string at these offsets would land in the wrong place.
            byte[] html = ((MemoryStream)Clipboard.GetData(DataFormats.Html)).ToArray();
            string header = Encoding.UTF8.GetString(html);
            int startHtml = Offset(header, "StartHTML"), endHtml = Offset(header, "EndHTML");
            int startFragment = Offset(header, "StartFragment"), endFragment = Offset(header, "EndFragment");
            // EndHTML must equal the full length, so nothing trails the markup.
            Assert.Equal(html.Length, endHtml);
            Assert.StartsWith("<html>", Encoding.UTF8.GetString(html, startHtml, endHtml - startHtml));
            string fragment = Encoding.UTF8.GetString(html, startFragment, endFragment - startFragment);
            Assert.StartsWith("<p vburl='Sa 1:1'>", fragment);
            Assert.EndsWith("</p>", fragment);
            // The fragment holds one verse paragraph; the id of the next verse must not appear in
            // it.
            Assert.DoesNotContain("Sa 1:2VE", fragment);
            Close(dropDown, tray);
        }

        /// <summary>
        /// Takes the digits after "name:" in the header; a missing name leaves the group empty and
        /// int.Parse throws, which fails the test.
        /// </summary>
        private static int Offset(string header, string name)
        {
            return int.Parse(Regex.Match(header, name + ":(\\d+)").Groups[1].Value);
        }

        [Fact]
        public void UnknownBookOrVersePastTheChapterCopiesNothing()
        {
            LanriRexForm tray;
            BibleDropDownForm dropDown = OpenDropDown(out tray);
            // Seeding the clipboard lets a copy that did nothing be told apart from a copy of
            // empty text.
            Clipboard.SetText("before");
            Copy(dropDown, "Zz 1:1");
            // An unknown book leaves CommandText empty; Sa 1:9, past the end of chapter 1, must
            // also leave the seeded text untouched.
            Assert.Equal("", dropDown.CommandText);
            Copy(dropDown, "Sa 1:9");
            Assert.Equal("before", Clipboard.GetText());
            Close(dropDown, tray);
        }

        [Fact]
        public void HistoryAddressAndFullTitleAreAccepted()
        {
            LanriRexForm tray;
            BibleDropDownForm dropDown = OpenDropDown(out tray);
            Copy(dropDown, "Mat 2:1");
            ToolStripSplitButton submit = Ui.Field<ToolStripSplitButton>(Ui.Field<BibleDropButtonItem>(dropDown, "bibleDropButtonItem"), "submitToolStripSplitButton");
            // The copied address appears as the first history item on the submit button's
            // drop-down, with the version prefix.
            Assert.Equal("LIB_TT_Mat 2:1", submit.DropDownItems[0].Text);

            Clipboard.SetText("before");
            // Calling the private handler with that history item brings the address back, so the
            // next copy yields Mat 2:1.
            Ui.Call(Ui.Field<BibleDropButtonItem>(dropDown, "bibleDropButtonItem"), "submitToolStripSplitButton_DropDownItemClicked", submit, new ToolStripItemClickedEventArgs(submit.DropDownItems[0]));
            Ui.Field<ToolStripButton>(Ui.Field<BibleDropButtonItem>(dropDown, "bibleDropButtonItem"), "copyToolStripButton").PerformClick();
            Assert.StartsWith("Khi Đức Chúa Jêsus đã sanh", Clipboard.GetText().Trim());

            // Here the full title sits in the combo box and chapter and verse come from their own
            // boxes, yet the copy still produces the short address Sa 1:2.
            Box(dropDown).Text = "Sáng-thế Ký";
            Ui.Field<BlankToolStripTextBox>(Ui.Field<BibleDropButtonItem>(dropDown, "bibleDropButtonItem"), "chapterToolStripTextBox").Text = "1";
            Ui.Field<BlankToolStripTextBox>(Ui.Field<BibleDropButtonItem>(dropDown, "bibleDropButtonItem"), "verseToolStripTextBox").Text = "2";
            Ui.Field<ToolStripButton>(Ui.Field<BibleDropButtonItem>(dropDown, "bibleDropButtonItem"), "copyToolStripButton").PerformClick();
            Assert.Equal("LIB_TT_Sa 1:2", dropDown.CommandText);
            Assert.StartsWith("Vả, đất là vô-hình", Clipboard.GetText().Trim());

            Copy(dropDown, "43 1:4");
            Assert.StartsWith("Trong Ngài có sự sống", Clipboard.GetText().Trim());
            Close(dropDown, tray);
        }
    }
}

namespace LanriRex.Tests
{
    [Collection("Program")]
    public class BibleReadTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the version store is set up again before
        /// every read.
        /// </summary>
        public BibleReadTests()
        {
            Functions.InitBibleVersionStore();
        }

        [Fact]
        public void VerseRangeEndsBeforeTheNextVerse()
        {
            string html = new BibleIOManager(Ui.InstallPath).Read(false, "TT_Gi 1:2-3", false, false, false, false);
            Assert.Contains("Ban đầu Ngài ở cùng", html);
            Assert.Contains("Muôn vật bởi Ngài", html);
            // The range 2-3 must stop before the verse that the number address 43 1:4 returns.
            Assert.DoesNotContain("Trong Ngài có sự sống", html);
            Assert.DoesNotContain("<s</p>", html);
        }

        [Fact]
        public void NumberNameFallsBackToTheLetterNamedFiles()
        {
            string html = new InterpretationIOManager(Ui.InstallPath).ReadBible(false, "TT", "43 1:4");
            Assert.Contains("Trong Ngài có sự sống", html);
        }
    }
}
