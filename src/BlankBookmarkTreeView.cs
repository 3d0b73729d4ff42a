/*
 * Displays bookmarks as a tree under one bold root node and keeps the bookmark store, reached
 * through BookmarkIOManager, in step with creating, renaming and deleting. Folders are nodes whose
 * Tag is null, and bookmarks carry their url string in Tag and use image 2. Store paths are node
 * paths with the root name and its backslash removed, so root\A\B is stored as "A\B" and a
 * top-level folder as its bare name. Selecting a node refreshes the flags and PathLabel that
 * listeners read after OnLabel_AfterSelect. LoadAllBookmark must run first, because it creates the
 * root node the other edits add to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanriRex
{
    public class BlankBookmarkTreeView : TreeView
    {
        #region Events

        public EventHandler OnLabel_AfterEdit = null;
        public EventHandler OnLabel_AfterSelect = null;
        public EventHandler OnLabel_DoubleClick = null;

        #endregion Events

        #region Constants

        private const string DELETE_FOLDER_MESSAGE = "Bạn có muốn xóa thư mục này?";
        private const string DELETE_FOLDER_CAPTION = "Xóa Thư Mục";
        private const string DELETE_FILE_MESSAGE = "Bạn có muốn xóa lưu trữ này?";
        private const string DELETE_FILE_CAPTION = "Xóa Lưu Trữ";

        private const string RENAME_LABEL_ERROR_MESSAGE = "Thư mục này đã được sử dụng. Xin bạn chọn đặt tên thư mục khác.";
        private const string RENAME_LABEL_ERROR_CAPTION = "Tên Thư Mục";

        /// <summary>
        /// Text of the root node and also its Name. Every stored path drops this prefix, and no
        /// folder may be renamed to it in any letter case.
        /// </summary>
        private const string BOOKMARK_FOLDER_NAME = "Những Cửa Sổ Yêu Thích";
        private const string NEW_FOLDER_TEXT = "Thư Mục Mới";

        private const string NAME_CAPTION = "Tên Thư Mục";
        private const string CHECK_FOLDER_CAPTION = "Tạo Thư Mục Mới";

        /// <summary>
        /// Only shown to the user in the rejection message; the check itself is done by
        /// Functions.IsContainSpecialCharacter.
        /// </summary>
        private const string ENCODE_SPECIAL_CHARACTER = "&nbsp, &NBSP, &, ', $, %, @, |, #, <, >, \", /, \\";
        private const string CLOSE_BUTTON_TEXT = "Đóng";
        private const string DELETE_BOOKMARK = "Xóa";
        private const string REMAIN_BOOKMARK = "Không";

        #endregion Constants

        #region Data members

        /// <summary>
        /// Tag of the last selected node, or empty for a folder.
        /// </summary>
        private string m_UrlLabel = "";
        /// <summary>
        /// Store path of the folder last selected, created or renamed, without the root prefix; the
        /// root itself maps to the root name.
        /// </summary>
        private string m_PathLabel = "";
        private BookmarkIOManager m_BookmarkIOManager = null;
        // tree nodes for tree-view
        private TreeNode m_BookmarkTreeNode = null;
        /// <summary>
        /// Describe the last selected node; CreateNewFolder, RemoveFolder and the load and clear
        /// methods also set them directly.
        /// </summary>
        private bool m_IsNodeRoot = false;
        private bool m_IsNodeFolder = false;

        #endregion Data members

        #region Initial methods

        public BlankBookmarkTreeView()
        {
            InitializeComponent();
            m_BookmarkIOManager = new BookmarkIOManager();
        }

        public BlankBookmarkTreeView(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            m_BookmarkIOManager = new BookmarkIOManager();
        }

        #endregion Initial methods

        #region Public properties

        public bool IsNodeRoot
        {
            get { return m_IsNodeRoot; }
        }

        public bool IsNodeFolder
        {
            get { return m_IsNodeFolder; }
        }

        public string PathLabel
        {
            get { return m_PathLabel; }
        }

        public string UrlLabel
        {
            get { return m_UrlLabel; }
        }

        #endregion Public properties

        #region Event methods

        /// <summary>
        /// Delete asks before removing the selected node. F2 starts a rename only when the current
        /// selection allows editing. Return acts as a double click with null event arguments, which
        /// the double-click handler never reads.
        /// </summary>
        private void BlankBookmarkTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                RemoveFolder();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                TreeNode node = this.SelectedNode;
                if (node != null && LabelEdit)
                {
                    node.BeginEdit();
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                BlankBookmarkTreeView_NodeMouseDoubleClick(sender, null);
            }
        }

        private void BlankBookmarkTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node == null)
            {
                return;
            }

            m_UrlLabel = node.Tag != null ? node.Tag.ToString() : "";
            m_IsNodeRoot = node == m_BookmarkTreeNode;
            m_IsNodeFolder = node.Tag == null;

            // Only folders are renamed, as the store renames folder lines only; the root cannot be
            // renamed. Editing is turned back on as soon as another folder is selected.
            LabelEdit = !m_IsNodeRoot && m_IsNodeFolder;

            // PathLabel is only refreshed when a listener is attached.
            if (OnLabel_AfterSelect != null)
            {
                // Folder nodes (ImageIndex 0) report their own path, while a bookmark reports its
                // parent folder's path. For example, a bookmark in root\A\B gives "A\B", and one
                // directly under the root gives the root name.
                if (m_IsNodeRoot)
                {
                    m_PathLabel = BOOKMARK_FOLDER_NAME;
                }
                else if (node.ImageIndex == 0)
                {
                    m_PathLabel = node.FullPath.Replace(BOOKMARK_FOLDER_NAME + "\\", "");
                }
                else if (node.Parent == m_BookmarkTreeNode)
                {
                    m_PathLabel = BOOKMARK_FOLDER_NAME;
                }
                else
                {
                    m_PathLabel = node.Parent.FullPath.Replace(BOOKMARK_FOLDER_NAME + "\\", "");
                }

                OnLabel_AfterSelect(this, e);
            }
        }

        /// <summary>
        /// Runs before the tree applies the new label, so e.Node.Text still holds the old name, and
        /// setting CancelEdit keeps that old name on screen. e.Label is null when the user cancels
        /// the edit, which is rejected without a message.
        /// </summary>
        private void BlankBookmarkTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node == null || e.Label == null || e.Label.Length == 0)
            {
                e.CancelEdit = true;
                return;
            }

            // The checks below use the trimmed text, so surrounding spaces do not make a name
            // different or non-empty.
            string text = e.Label.Trim();
            if (text.Length == 0)
            {
                MessageBoxManager.ShowDialog(this, string.Format("Xin nhập lại {0}. {0} đang để trống.", NAME_CAPTION, ENCODE_SPECIAL_CHARACTER), CHECK_FOLDER_CAPTION, MessageBoxButtons.OK, CLOSE_BUTTON_TEXT, "", "");
                e.CancelEdit = true;
                return;
            }

            if (Functions.IsContainSpecialCharacter(text))
            {
                MessageBoxManager.ShowDialog(this, string.Format("{0} chứa một trong các ký tự đặc biệt sau:\n {1}.", NAME_CAPTION, ENCODE_SPECIAL_CHARACTER), CHECK_FOLDER_CAPTION, MessageBoxButtons.OK, CLOSE_BUTTON_TEXT, "", "");
                e.CancelEdit = true;
                return;
            }

            if (BOOKMARK_FOLDER_NAME.ToUpper() == text.ToUpper())
            {
                MessageBoxManager.ShowDialog(this, RENAME_LABEL_ERROR_MESSAGE, RENAME_LABEL_ERROR_CAPTION, MessageBoxButtons.OK, CLOSE_BUTTON_TEXT, "", "");
                e.CancelEdit = true;
                return;
            }

            // Siblings are compared through each node's Name, which this class keeps equal to the
            // node's text. A node with no parent is checked against the root's children.
            TreeNode parentNode = e.Node.Parent;
            if (parentNode == null)
            {
                if (m_BookmarkTreeNode.Nodes.ContainsKey(text))
                {
                    MessageBoxManager.ShowDialog(this, RENAME_LABEL_ERROR_MESSAGE, RENAME_LABEL_ERROR_CAPTION, MessageBoxButtons.OK, CLOSE_BUTTON_TEXT, "", "");
                    e.CancelEdit = true;
                    return;
                }
            }
            else if (parentNode.Nodes.ContainsKey(text))
            {
                MessageBoxManager.ShowDialog(this, RENAME_LABEL_ERROR_MESSAGE, RENAME_LABEL_ERROR_CAPTION, MessageBoxButtons.OK, CLOSE_BUTTON_TEXT, "", "");
                e.CancelEdit = true;
                return;
            }

            // From here on the rename is accepted and the node gets the new label, and the new
            // Name the sibling checks look up.
            m_IsNodeRoot = false;
            e.Node.Name = text;

            // Builds the old and new store paths from the old Text and the new label. For example,
            // renaming B in root\A\B to C rewrites "A\B" to "A\C", and a top-level B simply
            // becomes C.
            string fullPath = e.Node.Parent.FullPath;
            string currentPath = "";
            string newPath = "";

            if (fullPath == BOOKMARK_FOLDER_NAME)
            {
                currentPath = e.Node.Text.Trim();
                m_PathLabel = newPath = e.Label.Trim();
            }
            else
            {
                fullPath = fullPath.Replace(BOOKMARK_FOLDER_NAME + "\\", "");
                currentPath = fullPath + "\\" + e.Node.Text.Trim();
                m_PathLabel = newPath = fullPath + "\\" + e.Label.Trim();
            }

            // The store is updated before OnLabel_AfterEdit fires, so listeners see the renamed
            // folder with PathLabel already holding the new path.
            m_BookmarkIOManager.Rewrite(currentPath, newPath);

            if (OnLabel_AfterEdit != null)
            {
                OnLabel_AfterEdit(this, e);
            }
        }

        /// <summary>
        /// Raised only for bookmarks (non-null Tag). It uses SelectedNode rather than e, so the
        /// Return key can call it with null arguments.
        /// </summary>
        private void BlankBookmarkTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = this.SelectedNode;
            if (node != null && node.Tag != null && OnLabel_DoubleClick != null)
            {
                OnLabel_DoubleClick(this, e);
            }
        }

        #endregion Event methods

        #region Public methods

        /// <summary>
        /// Removes every child but keeps the root node itself, ready for LoadAllBookmark to refill
        /// it.
        /// </summary>
        public void ClearAllNode()
        {
            m_IsNodeRoot = true;
            if (m_BookmarkTreeNode != null)
            {
                m_BookmarkTreeNode.Nodes.Clear();
            }
        }

        public void CreateNewFolder()
        {
            TreeNode parentNode = SelectedNode;
            // A bookmark holds no folders, so the folder goes beside it.
            if (parentNode != null && parentNode.Tag != null)
            {
                parentNode = parentNode.Parent;
            }

            // With nothing selected, the folder goes under the root.
            TreeNode treeNode = (parentNode != null) ? parentNode : m_BookmarkTreeNode;

            // Picks the first free name among the siblings: the plain text, then " (1)" through "
            // (99)". For example, if the plain name and " (1)" exist, i = 1 fails and i = 2 gives
            // " (2)". If all of them are taken, the plain name is kept.
            string newFolderName = NEW_FOLDER_TEXT;
            for (int i = 0; i < 100; i++)
            {
                if (i == 0)
                {
                    if (treeNode.Nodes.ContainsKey(newFolderName))
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                else if (!treeNode.Nodes.ContainsKey(newFolderName + " (" + i.ToString() + ")"))
                {
                    newFolderName = newFolderName + " (" + i.ToString() + ")";
                    break;
                }
            }

            // Name must match the text, because the sibling checks and CreateTree look nodes up by
            // Name.
            TreeNode newTreeNode = new TreeNode(newFolderName);
            newTreeNode.Name = newFolderName;
            newTreeNode.ImageIndex = 0;

            if (parentNode != null)
            {
                parentNode.Nodes.Add(newTreeNode);
            }
            else
            {
                m_BookmarkTreeNode.Nodes.Add(newTreeNode);
            }

            m_IsNodeRoot = false;
            m_IsNodeFolder = true;
            // Selecting raises AfterSelect, which also turns LabelEdit on for the new folder.
            // BeginEdit at the end needs that, since it throws while LabelEdit is off.
            this.SelectedNode = newTreeNode;

            // PathLabel is recomputed after selecting because AfterSelect may have overwritten it;
            // a top-level folder is stored by its bare name.
            string fullPath = newTreeNode.Parent.FullPath;
            if (fullPath == BOOKMARK_FOLDER_NAME)
            {
                m_PathLabel = newTreeNode.Text.Trim();
            }
            else
            {
                fullPath = fullPath.Replace(BOOKMARK_FOLDER_NAME + "\\", "");
                m_PathLabel = fullPath + "\\" + newTreeNode.Text.Trim();
            }

            // An empty name, tag and item record just the folder in the store before the user
            // renames it. The later rename then goes through AfterLabelEdit and Rewrite.
            m_BookmarkIOManager.Write("", m_PathLabel, "", "");
            if (OnLabel_AfterEdit != null)
            {
                // Listeners get null event arguments here, unlike after a rename.
                OnLabel_AfterEdit(this, null);
            }

            newTreeNode.BeginEdit();
        }

        /// <summary>
        /// Returns true only when the user confirmed and the node was removed; the root or an empty
        /// selection returns false without a prompt.
        /// </summary>
        public bool RemoveFolder()
        {
            TreeNode treeNode = SelectedNode;

            if (treeNode != null && treeNode != m_BookmarkTreeNode)
            {
                string message = (treeNode.Tag != null) ? DELETE_FILE_MESSAGE : DELETE_FOLDER_MESSAGE;
                string caption = (treeNode.Tag != null) ? DELETE_FILE_CAPTION : DELETE_FOLDER_CAPTION;
                if (MessageBoxManager.ShowDialog(this, message, caption, MessageBoxButtons.YesNo, DELETE_BOOKMARK, REMAIN_BOOKMARK, "") == System.Windows.Forms.DialogResult.Yes)
                {
                    // A bookmark is removed by its folder path and Name, with an empty path when
                    // it sits directly under the root. A folder is removed by its own full store
                    // path.
                    if (treeNode.Tag != null)
                    {
                        string name = treeNode.Name;
                        string path = treeNode.Parent.FullPath;
                        if (path == BOOKMARK_FOLDER_NAME)
                        {
                            path = "";
                        }
                        else
                        {
                            path = path.Replace(BOOKMARK_FOLDER_NAME + "\\", "");
                        }

                        m_BookmarkIOManager.Remove(path, name);
                    }
                    else
                    {
                        string fullPath = treeNode.FullPath.Replace(BOOKMARK_FOLDER_NAME + "\\", "");
                        m_BookmarkIOManager.Remove(fullPath);
                    }
                    m_BookmarkTreeNode.Nodes.Remove(treeNode);

                    // After removal the root is selected and becomes the current path.
                    m_IsNodeRoot = true;
                    m_IsNodeFolder = true;
                    m_PathLabel = BOOKMARK_FOLDER_NAME;
                    this.SelectedNode = m_BookmarkTreeNode;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Thin pass-throughs to the store that leave the tree unchanged.
        /// </summary>
        public bool Write(string name, string folder, string tag, string item)
        {
            return m_BookmarkIOManager.Write(name, folder, tag, item);
        }

        private bool Remove(string folder)
        {
            return m_BookmarkIOManager.Remove(folder);
        }

        public bool ReadFolder(ref List<string> bookmarkFolder)
        {
            return m_BookmarkIOManager.ReadFolder(ref bookmarkFolder);
        }

        /// <summary>
        /// Creates the root on the first call only. Later calls reuse it and append the stored
        /// entries to its existing children, and ClearAllNode empties them while keeping the root.
        /// </summary>
        public void LoadAllBookmark()
        {
            if (m_BookmarkTreeNode == null)
            {
                m_BookmarkTreeNode = new TreeNode(BOOKMARK_FOLDER_NAME);
                m_BookmarkTreeNode.Name = BOOKMARK_FOLDER_NAME;
                m_BookmarkTreeNode.ForeColor = System.Drawing.Color.DarkBlue;
                m_BookmarkTreeNode.NodeFont = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
                m_BookmarkTreeNode.ImageIndex = 0;
                m_BookmarkTreeNode.SelectedImageIndex = 1;
                this.Nodes.Add(m_BookmarkTreeNode);
            }

            List<TypeAndStore.BOOKMARK_ENTRY> lstBookmarkEntry = new List<TypeAndStore.BOOKMARK_ENTRY>();
            if (m_BookmarkIOManager.Read(ref lstBookmarkEntry))
            {
                foreach (TypeAndStore.BOOKMARK_ENTRY bmEntry in lstBookmarkEntry)
                {
                    // An entry with a blank folder name holds bookmarks that sit directly under
                    // the root; other entries name a backslash-separated folder path.
                    if (bmEntry.FolderName.Trim().Length == 0)
                    {
                        foreach (TypeAndStore.DOCUMENT_ENTRY docEntry in bmEntry.Entry)
                        {
                            string url = docEntry.Url;
                            // A url is shown only when it splits on '#' into at least two parts.
                            // With three or more, the tooltip takes part 2 as the category key and
                            // part 1 as the text, so "x#Title#DIC_y" gives "Từ Điển - Title".
                            string[] items = url.Split('#');
                            if (items.Length > 1)
                            {
                                TreeNode newNode = new TreeNode(docEntry.Text);
                                newNode.Name = docEntry.Text;
                                newNode.ForeColor = System.Drawing.Color.Brown;
                                newNode.Tag = url;
                                if (items.Length > 2)
                                {
                                    newNode.ToolTipText = GetToolTipText(items[2], items[1]);
                                }
                                newNode.ImageIndex = 2;
                                newNode.SelectedImageIndex = 2;
                                m_BookmarkTreeNode.Nodes.Add(newNode);
                            }
                        }
                    }
                    else
                    {
                        string[] folder = bmEntry.FolderName.Split('\\');
                        CreateTree(m_BookmarkTreeNode, folder, 0, bmEntry.Entry);
                    }
                }
            }

            // Ends with every node expanded and the root selected, which raises AfterSelect for
            // the root.
            ExpandAll();
            m_IsNodeRoot = true;
            this.SelectedNode = m_BookmarkTreeNode;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Handles one path segment per call: it finds the child by Name among direct children
        /// only, or creates it as a folder, and adds the bookmarks to the node for the last
        /// segment. For example, "A\B" finds or creates A under the root, recurses to find or
        /// create B, then fills B. A null parent or an index past the end does nothing.
        /// </summary>
        private void CreateTree(TreeNode parentNode, string[] arrayFolder, int index, List<TypeAndStore.DOCUMENT_ENTRY> lstEntry)
        {
            if (parentNode != null && index < arrayFolder.Length)
            {
                string nodeName = arrayFolder[index];
                TreeNode[] arrNodes = parentNode.Nodes.Find(nodeName, false);
                if (arrNodes == null || arrNodes.Length == 0)
                {
                    arrNodes = new TreeNode[1];
                    arrNodes[0] = new TreeNode(nodeName);
                    arrNodes[0].Name = nodeName;
                    arrNodes[0].ForeColor = System.Drawing.Color.DarkBlue;
                    arrNodes[0].ImageIndex = 0;
                    arrNodes[0].SelectedImageIndex = 1;
                    parentNode.Nodes.Add(arrNodes[0]);
                }

                if (index == arrayFolder.Length - 1)
                {
                    foreach (TypeAndStore.DOCUMENT_ENTRY docEntry in lstEntry)
                    {
                        string url = docEntry.Url;
                        string[] items = url.Split('#');
                        if (items.Length > 1)
                        {
                            TreeNode newNode = new TreeNode(docEntry.Text);
                            newNode.Name = docEntry.Text;
                            newNode.ForeColor = System.Drawing.Color.Brown;
                            newNode.Tag = url;
                            if (items.Length > 2)
                            {
                                newNode.ToolTipText = GetToolTipText(items[2], items[1]);
                            }
                            newNode.ImageIndex = 2;
                            newNode.SelectedImageIndex = 2;
                            arrNodes[0].Nodes.Add(newNode);
                        }
                    }
                }
                else
                {
                    CreateTree(arrNodes[0], arrayFolder, index + 1, lstEntry);
                }
            }
        }

        /// <summary>
        /// Matching ignores case because both the title and each node's text are upper-cased.
        /// </summary>
        public void GotoNode(string title)
        {
            title = title.ToUpper();
            TreeNode selectedNode = GotoNode(m_BookmarkTreeNode, title);
            if (selectedNode != null)
            {
                this.SelectedNode = selectedNode;
            }
        }

        /// <summary>
        /// Searches depth first, testing each child before that child's own children, and returns
        /// the first node whose text contains the title. The start node itself is never tested, and
        /// a null start returns null.
        /// </summary>
        private TreeNode GotoNode(TreeNode parent, string title)
        {
            if (parent != null)
            {
                foreach (TreeNode node in parent.Nodes)
                {
                    if (node.Text.ToUpper().Contains(title))
                    {
                        return node;
                    }
                    TreeNode result = GotoNode(node, title);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Maps the url's leading prefix to a category shown as "category - text", and unknown
        /// prefixes fall back to the same category as TT_. No listed prefix begins another, so the
        /// order of the tests does not change the result.
        /// </summary>
        private string GetToolTipText(string url, string text)
        {
            string category = "";
            if (url.StartsWith("TT_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("TTHD_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("HDTT_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("BDM_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("HD_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("DNB_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("NC_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("BPT_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("GKPV_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("BDPX_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("LHPLVS_"))
            {
                category = "Kinh Thánh";
            }
            else if (url.StartsWith("BOK_"))
            {
                category = "Sách";
            }
            else if (url.StartsWith("DIC_"))
            {
                category = "Từ Điển";
            }
            else if (url.StartsWith("INT_"))
            {
                category = "Thánh Kinh Giải Nghĩa";
            }
            else if (url.StartsWith("NIT_"))
            {
                category = "Thánh Kinh Chú Giải";
            }
            else if (url.StartsWith("NOT_"))
            {
                category = "Thánh Kinh Chú Thích";
            }
            else if (url.StartsWith("COM_"))
            {
                category = "Thánh Kinh Đối Chiếu";
            }
            else if (url.StartsWith("CVR_"))
            {
                category = "So Sánh Bản Dịch";
            }
            else if (url.StartsWith("PNE_"))
            {
                category = "Ghi Chú Riêng";
            }
            else if (url.StartsWith("SEA_"))
            {
                category = "Tìm Kiếm";
            }
            else if (url.StartsWith("SME_"))
            {
                category = "Xem Thêm";
            }
            else if (url.StartsWith("SDC_"))
            {
                category = "Từ Điển";
            }
            else if (url.StartsWith("MAP_"))
            {
                category = "Bản Đồ";
            }
            else
            {
                category = "Kinh Thánh";
            }

            return category + " - " + text;
        }

        #endregion Private methods

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// By the key names set below, image 0 is the closed folder, 1 the open folder and 2 a
        /// bookmark, matching the indexes folder and bookmark nodes use.
        /// </summary>
        private System.Windows.Forms.ImageList iltFolderIcon;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlankBookmarkTreeView));
            this.iltFolderIcon = new System.Windows.Forms.ImageList(components);
            this.SuspendLayout();

            // 
            // iltFolderIcon
            // 
            this.iltFolderIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltFolderIcon.ImageStream")));
            this.iltFolderIcon.TransparentColor = System.Drawing.Color.White;
            this.iltFolderIcon.Images.SetKeyName(0, "Folder-Close.png");
            this.iltFolderIcon.Images.SetKeyName(1, "Folder.png");
            this.iltFolderIcon.Images.SetKeyName(2, "Node.png");

            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DimGray;
            this.FullRowSelect = true;
            this.ImageIndex = 0;
            this.ImageList = this.iltFolderIcon;
            this.ItemHeight = 22;
            this.LabelEdit = true;
            this.LineColor = System.Drawing.Color.DimGray;
            this.SelectedImageIndex = 0;
            this.ShowLines = false;
            this.ShowNodeToolTips = true;
            this.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.BlankBookmarkTreeView_NodeMouseDoubleClick);
            this.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.BlankBookmarkTreeView_AfterLabelEdit);
            this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.BlankBookmarkTreeView_AfterSelect);
            this.KeyDown += new KeyEventHandler(this.BlankBookmarkTreeView_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion Designer generated code
    }
}
