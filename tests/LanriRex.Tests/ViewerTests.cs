/*
 * Drives the Bible window through its tool strip, typed address, pickers, view options, tags, find
 * box, note popup and window keys. The checks look at the page body HTML, where each verse span
 * has the id "book chapter:verseVE" and each tag marker contains "vbtag=". `Open` sets the command
 * before showing a new window and waits until it is idle, and each test closes its window at the
 * end. `RangeTests` reads passages straight through `BibleIOManager`, with no window, and checks
 * range membership with `IsBelongToBible`.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The Bible window as the tray builds it (GeneralForm.CommandText), driven through its tool
    /// strip and page on the stand-in data.
    /// </summary>
    [Collection("Program")]
    public class ViewerTests
    {
        public ViewerTests()
        {
            Functions.InitBibleVersionStore();
        }

        /// <summary>
        /// The command has to be set before `Show` because the form builds its viewer from it; the
        /// viewer is the first control on the private background panel.
        /// </summary>
        private static BibleDocumentViewer Open(string command, out GeneralForm form)
        {
            form = new GeneralForm();
            form.CommandText = command;
            form.Show();
            BibleDocumentViewer viewer = (BibleDocumentViewer)Ui.Field<Panel>(form, "pnlBackground").Controls[0];
            Wait(viewer);
            return viewer;
        }

        private static void Wait(BibleDocumentViewer viewer)
        {
            Assert.True(Ui.Pump(() => !viewer.RunLoad && viewer.SearchDocument.LoadFinish && !viewer.InProcessing));
        }

        private static string Body(BibleDocumentViewer viewer)
        {
            return viewer.SearchDocument.DocumentBodyInnerHtml;
        }

        /// <summary>
        /// Every button click can start a reload, so the helper waits until the viewer is idle
        /// again before the caller reads the body.
        /// </summary>
        private static void Click(BibleDocumentViewer viewer, string button)
        {
            viewer.DocumentControlObject.Items[button].PerformClick();
            Wait(viewer);
        }

        /// <summary>
        /// Each tag marker puts one "vbtag=" into the body, so this count is the number of markers
        /// shown.
        /// </summary>
        private static int Markers(BibleDocumentViewer viewer)
        {
            return Regex.Matches(Body(viewer), "vbtag=").Count;
        }

        [Fact]
        public void PassageOpensWithItsVersesTitlesAndTagMarker()
        {
            GeneralForm form;
            BibleDocumentViewer viewer = Open("LIB_TT_Sa 1", out form);

            // Opening chapter 1 shows its verses and a title block but none of chapter 2, and the
            // one tag on this chapter produces exactly one marker.
            Assert.Contains("Sa 1:4VE", Body(viewer));
            Assert.Contains("id=vbtitle", Body(viewer));
            Assert.DoesNotContain("Sa 2:1VE", Body(viewer));
            Assert.Equal(1, Markers(viewer));
            // The window title is the version text and the book's full name, joined by " - ".
            Assert.Equal("Truyền Thống - Sáng-thế Ký", viewer.Title);
            form.Close();
        }

        [Fact]
        public void ChapterBookAndVersionButtonsMoveThePage()
        {
            GeneralForm form;
            BibleDocumentViewer viewer = Open("LIB_TT_Sa 1", out form);

            Click(viewer, "nextChapterToolStripButton");
            Assert.Contains("Sa 2:1VE", Body(viewer));
            Click(viewer, "previousChapterToolStripButton");
            Assert.Contains("Sa 1:1VE", Body(viewer));
            // The next-book button moves from Sa to Xu and opens that book at verse 1:1.
            Click(viewer, "nextBookToolStripButton");
            Assert.Contains("Xu 1:1VE", Body(viewer));
            Click(viewer, "previousBookToolStripButton");
            Assert.Contains("Sa 1:1VE", Body(viewer));
            // The next version after LIB_TT is LIB_TTHD, the same neighbour that
            // `GetNextBibleVersionName` returns, and the same passage now shows that version's
            // wording.
            Click(viewer, "nextVersionToolStripButton");
            Assert.Equal("LIB_TTHD", viewer.VersionIndex);
            Assert.Contains("sáng tạo", Body(viewer));
            Click(viewer, "previousVersionToolStripButton");
            Assert.Equal("LIB_TT", viewer.VersionIndex);
            Assert.Contains("dựng nên", Body(viewer));
            form.Close();
        }

        [Fact]
        public void TypedAddressVersionPickAndBookPickOpenThem()
        {
            GeneralForm form;
            BibleDocumentViewer viewer = Open("LIB_TT_Sa 1", out form);
            DocumentToolStrip bar = viewer.DocumentControlObject;
            // The reference drop-down lists the links for the current chapter, in their listed
            // order.
            Assert.Equal(new[] { "Sáng tạo (Wikipedia)", "Ánh sáng (Wikipedia)" }, ((ToolStripDropDownButton)bar.Items["referenceToolStripDropDownButton"]).DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));

            bar.CommandText = "Gi 2:1";
            // The Enter handler is called directly; the address has no version part, so the
            // current version is kept, and the body also holds Gi 2:3, so the page is not cut down
            // to the one verse typed.
            bar.OnCommand_Enter(bar, System.EventArgs.Empty);
            Wait(viewer);
            Assert.Contains("Gi 2:3VE", Body(viewer));

            ((ToolStripDropDownButton)bar.Items["versionToolStripDropDownButton"]).DropDownItems["LIB_TTHD"].PerformClick();
            // Picking a version keeps the passage the page already showed, Gi 2.
            Wait(viewer);
            Assert.Equal("LIB_TTHD", viewer.VersionIndex);
            Assert.Contains("Gi 2:1VE", Body(viewer));

            ((ToolStripComboBox)bar.Items["bookToolStripComboBox"]).SelectedItem = "Ma-thi-ơ";
            // Choosing a book by its full name opens it at chapter 1, and the reference button is
            // disabled for the new page.
            Wait(viewer);
            Assert.Contains("Mat 1:1VE", Body(viewer));
            Assert.False(bar.Items["referenceToolStripDropDownButton"].Enabled);
            form.Close();
        }

        [Fact]
        public void TitleOffAndVersePerLineChangeThePage()
        {
            GeneralForm form;
            BibleDocumentViewer viewer = Open("LIB_TT_Sa 1", out form);
            ShowVerseItem options = Ui.Field<ShowVerseItem>(viewer.DocumentControlObject, "showVerseItem");

            // Calling the title option's change handler reloads the page, and the title text is
            // gone from the body.
            Ui.Call(Ui.Field<CheckItem>(options, "showTitleCheckItem"), "CheckedChanged", System.EventArgs.Empty);
            Wait(viewer);
            Assert.DoesNotContain("Sự sáng", Body(viewer));

            // With one verse per line, each verse after the first begins with a line break.
            Ui.Call(Ui.Field<OptionItem>(options, "lineByLineOptionItem"), "Item_Click", options, System.EventArgs.Empty);
            Wait(viewer);
            Assert.Contains("<br><sup><span id='Sa 1:2VE'>", Body(viewer));
            form.Close();
        }

        [Fact]
        public void TagUncheckedRemovesItsMarkerCheckedAndReloadKeepOne()
        {
            GeneralForm form;
            BibleDocumentViewer viewer = Open("LIB_TT_Sa 1", out form);
            ToolStripDropDownButton tags = (ToolStripDropDownButton)viewer.DocumentControlObject.Items["tagToolStripDropDownButton"];
            // The last drop-down entry is the tag whose marker appears on Sa 1.
            TagNoteItem tag = tags.DropDownItems.Cast<ToolStripItem>().Select(item => (TagNoteItem)((ToolStripControlHost)item).Control).Last();
            CheckItem check = Ui.Field<CheckItem>(tag, "onlyTextCheckItem");

            // The first call to the handler removes the marker and the second restores it;
            // reloading afterwards still shows exactly one marker, not two.
            Ui.Call(check, "CheckedChanged", System.EventArgs.Empty);
            Assert.Equal(0, Markers(viewer));
            Ui.Call(check, "CheckedChanged", System.EventArgs.Empty);
            Assert.Equal(1, Markers(viewer));
            Click(viewer, "reloadToolStripButton");
            Assert.Equal(1, Markers(viewer));
            form.Close();
        }

        [Fact]
        public void FindNotePopupPagingAndWindowKeys()
        {
            GeneralForm form;
            BibleDocumentViewer viewer = Open("LIB_TT_Sa 1-2", out form);
            BlankPage page = viewer.SearchDocument;
            // Ctrl+F through `ProcessCmdKey` opens the find tool, and the result label then shows
            // the number of matches, 4 here.
            Ui.Call(page, "ProcessCmdKey", new Message(), Keys.Control | Keys.F);
            page.SearchTool.SearchText = "Đức Chúa Trời";
            Assert.True(Ui.Pump(() => Ui.Field<ToolStripLabel>(page.SearchTool, "resultToolStripLabel").Text == "4"));

            // Only the start of the two-chapter range is on the page at first; chapter 2 appears
            // only after scrolling to the bottom.
            Assert.DoesNotContain("Sa 2:1VE", Body(viewer));
            page.ScrollDown(page.ScrollBar.Maximum);
            Assert.Contains("Sa 2:1VE", Body(viewer));

            page.NoteHtml = "Sa_1_1_01.pne";
            page.TitleHtml = "Ban đầu";
            // With a note and a title set, the mouse-up handler opens a popup `GeneralForm` whose
            // `SeeMoreViewer` shows that title.
            page.OnBody_MouseUp(page, System.EventArgs.Empty);
            GeneralForm popup = Ui.OpenForm<GeneralForm>();
            Assert.IsType<SeeMoreViewer>(popup.DocumentControl);
            Assert.Contains("Ban đầu", ((SeeMoreViewer)popup.DocumentControl).DocumentText);
            popup.Close();

            form.WindowState = FormWindowState.Maximized;
            // Pumping lets the maximise take effect before Escape on the scroll bar brings the
            // window back to normal size.
            Ui.Pump(100);
            page.ScrollBar.OnScrollBar_Escape(page.ScrollBar, System.EventArgs.Empty);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            // Ctrl+W closes and disposes the window without any need to pump.
            Ui.Call(form, "GeneralForm_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.W));
            Assert.True(form.IsDisposed);
        }
    }

    [Collection("Program")]
    public class RangeTests
    {
        public RangeTests()
        {
            Functions.InitBibleVersionStore();
        }

        private static string Read(string url)
        {
            // The passage HTML for a URL is read by a new `BibleIOManager` over the install path,
            // with no window involved.
            return new BibleIOManager(Ui.InstallPath).Read(false, url, false, true, false, false);
        }

        [Fact]
        public void CrossChapterAndChapterRangesReadEveryVerse()
        {
            // A range that crosses chapters runs from 1:3 through 2:1, so it includes 1:4 and
            // stops before 2:2.
            string cross = Read("TT_Sa 1:3-2:1");
            Assert.Contains("Sa 1:4VE", cross);
            Assert.Contains("Sa 2:1VE", cross);
            Assert.DoesNotContain("Sa 2:2VE", cross);
            // A chapter range reads every verse of both chapters, from 1:1 through 2:3.
            string chapters = Read("TT_Sa 1-2");
            Assert.Contains("Sa 1:1VE", chapters);
            Assert.Contains("Sa 2:3VE", chapters);
        }

        [Fact]
        public void IsBelongToBibleHonoursBothEndsOfARange()
        {
            // Both ends of a range count: "Gi 3:16-4:2" holds 3:18 and 4:1 but neither 3:15 nor
            // 4:3, and "Gi 3-4:2" starts at the beginning of chapter 3, so it holds 3:5.
            Assert.True(Functions.IsBelongToBible("Gi 3:18", "Gi 3:16-4:2"));
            Assert.True(Functions.IsBelongToBible("Gi 4:1", "Gi 3:16-4:2"));
            Assert.False(Functions.IsBelongToBible("Gi 3:15", "Gi 3:16-4:2"));
            Assert.False(Functions.IsBelongToBible("Gi 4:3", "Gi 3:16-4:2"));
            Assert.True(Functions.IsBelongToBible("Gi 3:5", "Gi 3-4:2"));
            Assert.False(Functions.IsBelongToBible("Gi 4:3", "Gi 3-4:2"));
        }
    }
}
