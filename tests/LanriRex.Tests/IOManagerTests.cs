/*
 * Runs the IO managers on the installed Bible data and on private data written into a fresh
 * temporary folder. InFolder points the static IOManger.m_CurrentDirectory at that folder and sets
 * it back afterwards. Pack builds compressed index and text files in the same layout the readers
 * open. Because that field is shared static state, the Program collection keeps these tests from
 * running alongside the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The IO managers on the stand-in Bible data, and on private data they write into a folder of
    /// their own, which is then removed and the install folder set back.
    /// </summary>
    [Collection("Program")]
    public class IOManagerTests
    {
        /// <summary>
        /// Runs the body with the managers' data folder set to a new empty folder.
        /// </summary>
        private static void InFolder(Action<string> body)
        {
            // Appending a new Guid gives each run its own empty folder.
            string dir = Path.Combine(Path.GetTempPath(), "lanrirex-io-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                IOManger.m_CurrentDirectory = dir;
                body(dir);
            }
            finally
            {
                // Runs even when the body throws, so the next test reads from the install path
                // again and the folder with its contents is removed.
                IOManger.m_CurrentDirectory = Ui.InstallPath;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Packs lines as the suite's .idxz (XML, one string) or .ftrz (each line on its own) file.
        /// </summary>
        private static void Pack(string file, bool xml, params string[] lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // With xml true, all lines are joined with CRLF, ended with one more CRLF, and encoded
            // as a single string; otherwise each line is encoded on its own and followed by CRLF.
            string packed = xml
                ? EncDecManager.ObfuscateSISO(string.Join("\r\n", lines) + "\r\n")
                : string.Concat(lines.Select(line => EncDecManager.ObfuscateSISO(line) + "\r\n"));
            // Written as UTF-8 without a BOM to a .tmp file, which GZipManager then compresses to
            // the real name; the .tmp file goes away with the folder.
            File.WriteAllText(file + ".tmp", packed, new UTF8Encoding(false));
            GZipManager.CompressFile(file + ".tmp", file);
        }

        [Fact]
        public void BareBookAddressReadsTheWholeBook()
        {
            TypeAndStore.BIBLE_INFO info = new TypeAndStore.BIBLE_INFO();
            // Without a chapter, the address reads the whole book, so verse ids from both chapter
            // 1 and chapter 2 appear.
            string book = new BibleIOManager().Read(false, "TT_Sa", ref info);

            Assert.Contains("Sa 1:1VE", book);
            Assert.Contains("Sa 2:3VE", book);
        }

        [Fact]
        public void ComparedVersionsKeepACellUnderEachName()
        {
            List<string> name = new List<string>(), toolTip = new List<string>();
            // Two addresses joined by @ produce two names and exactly one <td cell for each.
            string table = new CompareVersionIOManager().CreateCompareVersion("LIB_TT_Sa 2:4@LIB_TTHD_Sa 2:4", "Sa", true, true, ref name, ref toolTip);
            Assert.Equal(2, name.Count);
            Assert.Equal(name.Count, Regex.Matches(table, "<td").Count);

            name.Clear();
            toolTip.Clear();
            // Asking for Sa 1:2 with both flags false still returns rows that reach Sa 1:4, each
            // with its own version's wording.
            table = new CompareVersionIOManager().CreateCompareVersion("LIB_TT_Sa 1:2@LIB_TTHD_Sa 1:2", "Sa", false, false, ref name, ref toolTip);
            Assert.Contains("vburl=\"Sa 1:4\"", table);
            Assert.Contains("thấy sự sáng là tốt-lành", table);
            Assert.Contains("thấy ánh sáng là tốt đẹp", table);
        }

        [Fact]
        public void EmptyBookmarkFolderHasNoItem()
        {
            InFolder(dir =>
            {
                BookmarkIOManager bookmarks = new BookmarkIOManager();
                IOManger.m_CurrentDirectory = dir;
                // A bookmark with empty entry fields creates only the folder, which reads back
                // with no entries.
                Assert.True(bookmarks.Write("", "Sáng-thế", "", ""));

                List<TypeAndStore.BOOKMARK_ENTRY> read = new List<TypeAndStore.BOOKMARK_ENTRY>();
                Assert.True(bookmarks.Read(ref read));
                Assert.Equal("Sáng-thế", read.Single().FolderName);
                Assert.Empty(read.Single().Entry);
            });
        }

        [Fact]
        public void NoteSetPassageIsReadThroughItsOwnIndex()
        {
            InFolder(dir =>
            {
                // The index item Sa 1 has begin and end both set to 2, so reading GCN 1 returns
                // only the second packed text line and not the first.
                Pack(dir + "/Data/NIT/GCN.idxz", true, "<?xml version=\"1.0\" encoding=\"utf-8\"?>", "<all>",
                    "<nit name=\"GCN\" text=\"Giải nghĩa\" type=\"\" versionname=\"TT\" versiontext=\"Truyền Thống\" bible=\"Sa\">",
                    "<item type=\"1\" url=\"1\" content=\"\" name=\"Sa 1\" begin=\"2\" end=\"2\"/>", "</nit>", "</all>");
                Pack(dir + "/Data/NIT/GCN.ftrz", false, "<p>Đầu</p>", "<p>Chương một</p>");

                TypeAndStore.NOTE_INTERPRETATION_INFO info = new TypeAndStore.NOTE_INTERPRETATION_INFO();
                List<TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION> blocks = new List<TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION>();
                Assert.Equal("<p>Chương một</p>", new NoteInterpretationIOManager(dir).Read(false, "GCN 1", ref info, ref blocks));
            });
        }

        [Fact]
        public void PrivateNoteTitlesAndTagsReadBackAsSaved()
        {
            InFolder(dir =>
            {
                PrivateNoteIOManager notes = new PrivateNoteIOManager(dir);
                // Quotes, ampersands and angle brackets in the title and the selection must read
                // back unchanged, and two notes under the same address stay separate.
                Assert.True(notes.SavePrivateNote("Sa 1:1", "Sa_1_1_01", "\"Ban đầu\" & <trời>", "trời & đất", "a", "15/01/2024", ""));
                Assert.True(notes.SavePrivateNote("Sa 1:1", "Sa_1_1_02", "Sự sáng & tối", "", "b", "15/01/2024", ""));
                TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK note = new TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK();
                Assert.True(notes.ReadPrivateNote("Sa_1_1_01", ref note));
                Assert.Equal("\"Ban đầu\" & <trời>", note.ContentBlock[0].Title);
                Assert.Equal("trời & đất", note.ContentBlock[0].Selected);
                Assert.True(notes.ReadPrivateNote("Sa_1_1_02", ref note));
                Assert.Equal("Sự sáng & tối", note.ContentBlock[0].Title);

                notes.SaveTag("Sáng-tạo", "255,215,0");
                notes.SaveTag("Cầu nguyện", "0,0,255");
                // Deleting by name alone, with every other argument empty, removes that tag and
                // keeps the other one.
                Assert.True(notes.DeleteTag("", "", "", "", "", "Sáng-tạo"));
                List<TypeAndStore.TAG_ENTRY> tags = new List<TypeAndStore.TAG_ENTRY>();
                notes.ReadAllTag(ref tags);
                Assert.Equal("Cầu nguyện", tags.Single().Name);
            });
        }

        [Fact]
        public void LayoutSavesAfterARenameWithNoIndex()
        {
            InFolder(dir =>
            {
                LayoutIOManager layouts = new LayoutIOManager();
                IOManger.m_CurrentDirectory = dir;
                // The three-argument save fails while there is no layout index yet; the
                // six-argument save after it succeeds and creates one.
                Assert.False(layouts.SaveLayout("L1", "Cũ", "Mới"));
                Assert.True(layouts.SaveLayout("L2", "<p>x</p>", "Bố cục", "Thứ Hai", "15/01/2024", "08:00"));

                List<TypeAndStore.LAYOUT_SEARCH_BLOCK> read = new List<TypeAndStore.LAYOUT_SEARCH_BLOCK>();
                Assert.True(layouts.ReadAllLayoutInfos(ref read));
                Assert.Equal("Bố cục", read.Single().ContentBlock.Single().Title);
            });
        }
    }
}
