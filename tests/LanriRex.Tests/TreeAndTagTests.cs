/*
 * Tests the Bible window's tag drop-down and book tree, and the bookmark tree. The Bible window
 * tests build a `GeneralForm` from a command string, find its viewer as the first control of the
 * private background panel, and use `Wait` until loading is done. Each bookmark test starts by
 * deleting the bookmark file, writes one bookmark, loads it into a shown tree, and deletes the
 * file again at the end. The constructor rebuilds the version store so that each test sees the
 * default version order.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The Bible window's tag list and book tree, and the bookmark tree, on the stand-in data.
    /// </summary>
    [Collection("Program")]
    public class TreeAndTagTests
    {
        public TreeAndTagTests()
        {
            Functions.InitBibleVersionStore();
        }

        /// <summary>
        /// The viewer counts as idle only when it is not loading, its page has finished loading,
        /// and it is not processing; `Pump` fails the assertion after 10 seconds.
        /// </summary>
        private static void Wait(BibleDocumentViewer viewer)
        {
            Assert.True(Ui.Pump(() => !viewer.RunLoad && viewer.SearchDocument.LoadFinish && !viewer.InProcessing));
        }

        [Fact]
        public void TagColourChangeBeforeTheFirstLoadReadsTheTags()
        {
            GeneralForm form = new GeneralForm();
            // The command is set before the form is shown, so nothing has been loaded yet when the
            // tag is changed.
            form.CommandText = "LIB_TT_Sa 1";
            BibleDocumentViewer viewer = (BibleDocumentViewer)Ui.Field<Panel>(form, "pnlBackground").Controls[0];

            // The tag string is a name, then a bar, then the colour; changing it before the first
            // load has to read the tags so that the name can appear in the drop-down.
            viewer.ReloadTag("Sa 1:1", "Sáng-tạo|255,0,0");

            ToolStripDropDownButton tags = (ToolStripDropDownButton)viewer.DocumentControlObject.Items["tagToolStripDropDownButton"];
            // Each drop-down entry is a control host, so the test unwraps it to its `TagNoteItem`
            // and reads the tag's name from `ItemTag`.
            Assert.Contains("Sáng-tạo", tags.DropDownItems.Cast<ToolStripItem>().Select(item => ((ToolStripControlHost)item).Control)
                .OfType<TagNoteItem>().Select(tag => (string)tag.ItemTag));
            // Showing the form and waiting lets the load finish before the form is closed.
            form.Show();
            Wait(viewer);
            form.Close();
        }

        [Fact]
        public void EnterOnTheBookNodeOpensNothingAndOnAChapterOpensIt()
        {
            GeneralForm form = new GeneralForm();
            form.CommandText = "LIB_TT_Sa 1";
            form.Show();
            BibleDocumentViewer viewer = (BibleDocumentViewer)Ui.Field<Panel>(form, "pnlBackground").Controls[0];
            Wait(viewer);
            BibleTreeView tree = Ui.Field<BibleTreeView>(viewer, "m_BibleTreeView");

            tree.SelectedNode = tree.Nodes[0];
            // `OnKeyDown` is protected, so it is invoked through reflection in place of a real key
            // press.
            Ui.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Wait(viewer);
            // Enter on the book node sets no URL, so the page stays on the chapter it already had;
            // note that the command's LIB_ prefix does not appear in the page URL.
            Assert.Equal("", tree.UrlHtml);
            Assert.Equal("TT_Sa 1", viewer.DocumentCurrentUrl);

            // The second child of the book node is chapter 2, so Enter on it loads verses that
            // begin at 2:1.
            tree.SelectedNode = tree.Nodes[0].Nodes[1];
            Ui.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Wait(viewer);
            Assert.Contains("Sa 2:1VE", viewer.SearchDocument.DocumentBodyInnerHtml);
            form.Close();
        }

        /// <summary>
        /// A bookmark tree in a shown form, over a bookmark file holding one loose bookmark.
        /// </summary>
        private static BlankBookmarkTreeView Bookmarks(out Form form)
        {
            // Deleting the file first means the tree holds only the bookmark written below.
            File.Delete(BookmarkFile());
            form = new Form();
            BlankBookmarkTreeView tree = new BlankBookmarkTreeView();
            form.Controls.Add(tree);
            form.Show();
            // The last argument joins with '#' the bookmark's name, the command string and the
            // page URL, which are the same forms the viewer tests use.
            tree.Write("Sa 1", "", "", "Sa 1#LIB_TT_Sa 1#TT_Sa 1");
            tree.LoadAllBookmark();
            // Pumping lets the tree finish building, with a root node that holds the bookmark as
            // its child.
            Ui.Pump(100);
            return tree;
        }

        private static string BookmarkFile()
        {
            return Path.Combine(Ui.InstallPath, "Data", "PRI", "GEN", "ALL.bmk");
        }

        private static void Key(BlankBookmarkTreeView tree, TreeNode node, Keys key)
        {
            tree.SelectedNode = node;
            Ui.Call(tree, "OnKeyDown", new KeyEventArgs(key));
        }

        [Fact]
        public void F2EditsNeitherTheRootNorABookmark()
        {
            Form form;
            BlankBookmarkTreeView tree = Bookmarks(out form);
            TreeNode root = tree.Nodes[0];

            // Neither the root nor a bookmark can be renamed, so F2 must leave both of them out of
            // edit mode.
            Key(tree, root, Keys.F2);
            Assert.False(root.IsEditing);
            Key(tree, root.Nodes[0], Keys.F2);
            Assert.False(root.Nodes[0].IsEditing);

            form.Close();
            File.Delete(BookmarkFile());
        }

        [Fact]
        public void NewFolderBesideABookmarkAndRenamedFolderFreesItsName()
        {
            Form form;
            BlankBookmarkTreeView tree = Bookmarks(out form);
            TreeNode root = tree.Nodes[0];

            tree.SelectedNode = root.Nodes[0];
            // With a bookmark selected, the new folder is placed beside it under the root, not
            // inside the bookmark.
            tree.CreateNewFolder();
            TreeNode folder = tree.SelectedNode;
            Assert.Same(root, folder.Parent);

            // The label editor is the tree's only `TextBox` child; setting its text and then
            // calling `EndEdit(false)` commits the new name.
            tree.Controls.OfType<TextBox>().Single().Text = "B";
            folder.EndEdit(false);
            Assert.Equal("B", folder.Text);
            tree.SelectedNode = root;
            tree.CreateNewFolder();
            // Once the first folder has been renamed, a second new folder can take the default
            // name again, which shows that the rename freed it.
            Assert.Equal("Thư Mục Mới", tree.SelectedNode.Name);

            form.Close();
            File.Delete(BookmarkFile());
        }
    }
}
