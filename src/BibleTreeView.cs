/*
 * Shows a book as a tree, with one book node and one child node per chapter, built by
 * CreateBibleTreeView. Double-clicking a chapter node or pressing Enter opens that chapter. If a
 * BibleDocumentViewer is attached, the chapter opens in it; if not,
 * OnTreeView_NodeMouseDoubleClick is raised. The chapter node's Name is the address that is stored
 * in UrlHtml and handed on.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace LanriRex
{
    class BibleTreeView : TreeViewer
    {
        /// <summary>
        /// Raised only when no viewer is attached. When the Enter key triggered it, the event
        /// arguments are null, so subscribers must not rely on them.
        /// </summary>
        public System.EventHandler OnTreeView_NodeMouseDoubleClick;
        private bool m_PrivateLibrary;
        /// <summary>
        /// Only the constructor that takes a viewer sets this. The other two constructors leave it
        /// null, so they can only use the event path.
        /// </summary>
        private BibleDocumentViewer m_BibleDocumentViewer;
        private string m_VersionIndex = "LIB_TT";
        private string m_UrlHtml = "";
        public BibleTreeView()
        {
            NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(BibleTreeView_NodeMouseDoubleClick);
            KeyDown += new KeyEventHandler(BibleTreeView_KeyDown);
        }
        public BibleTreeView(BibleDocumentViewer bibDocument)
        {
            m_BibleDocumentViewer = bibDocument;
            NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(BibleTreeView_NodeMouseDoubleClick);
            KeyDown += new KeyEventHandler(BibleTreeView_KeyDown);
        }

        public BibleTreeView(IContainer container)
            : base(container)
        {
            NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(BibleTreeView_NodeMouseDoubleClick);
            KeyDown += new KeyEventHandler(BibleTreeView_KeyDown);
        }

        public string VersionIndex
        {
            get
            {
                return m_VersionIndex;
            }
            set
            {
                m_VersionIndex = value;
            }
        }

        public string UrlHtml
        {
            get
            {
                return m_UrlHtml;
            }
            set
            {
                m_UrlHtml = value;
            }
        }

        public bool PrivateLibrary
        {
            get
            {
                return m_PrivateLibrary;
            }
            set
            {
                m_PrivateLibrary = value;
            }
        }

        /// <summary>
        /// Does nothing when Chapter is zero or less, not even clearing, so clearNode only takes
        /// effect for a book with chapters. Example: TypeName "OT", Name "GEN" and Chapter 3 add
        /// node "OT_GEN" with children named "OT_GEN 1" to "OT_GEN 3", labelled "Chương 1" to
        /// "Chương 3".
        /// </summary>
        public void CreateBibleTreeView(TypeAndStore.BIBLE_INFO bibInfo, bool clearNode)
        {
            if (bibInfo.Chapter > 0)
            {
                if (clearNode)
                {
                    this.Nodes.Clear();
                }

                TreeNode bnode = new TreeNode(bibInfo.Text);
                bnode.Name = bibInfo.TypeName + "_" + bibInfo.Name;
                bnode.ImageIndex = 0;
                this.Nodes.Add(bnode);
                for (int i = 0; i < bibInfo.Chapter; i++)
                {
                    TreeNode cnode = new TreeNode("Chương " + (i + 1).ToString());
                    cnode.Name = bibInfo.TypeName + "_" + bibInfo.Name + " " + (i + 1).ToString();
                    cnode.ImageIndex = 0;
                    bnode.Nodes.Add(cnode);
                }
            }
        }

        private void BibleTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Reuses the double-click handler with null arguments. The handler works from
                // SelectedNode, so the keyboard opens the same chapter a double-click would.
                BibleTreeView_NodeMouseDoubleClick(this, null);
            }
        }
        private void BibleTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode cNode = this.SelectedNode;
            if (cNode != null)
            {
                // Only a chapter node has a book node above it; a book node opens nothing.
                TreeNode bNode = cNode.Parent;
                if (bNode != null)
                {
                    // Stored before the viewer is checked, so UrlHtml holds the last chapter
                    // chosen even when nothing gets opened.
                    m_UrlHtml = cNode.Name;
                    if (m_BibleDocumentViewer != null)
                    {
                        // If RecreateDocument returns false nothing is opened. The event is not
                        // raised either, because it is only the alternative to having a viewer.
                        if (m_BibleDocumentViewer.RecreateDocument())
                        {
                            m_BibleDocumentViewer.OpenViewer(m_UrlHtml, false,
                                m_PrivateLibrary, false, true, m_BibleDocumentViewer.ShowTitle,
                                m_BibleDocumentViewer.LineByLine);
                            m_BibleDocumentViewer.InProcessing = false;
                        }
                    }
                    else if (OnTreeView_NodeMouseDoubleClick != null)
                    {
                        OnTreeView_NodeMouseDoubleClick(this, e);
                    }
                }
            }
        }
    }
}
