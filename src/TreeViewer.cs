/*
 * Extends TreeView with book icons that follow the selection, a right-click context menu, and
 * keyboard zoom. The zoom works on a font size and an item height that rise and fall together in
 * fixed steps, starting from the designer values captured in each constructor. GetTreeNodeName
 * searches the node tree depth-first for the first node whose text appears inside a given string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

namespace LanriRex
{
    public partial class TreeViewer : TreeView
    {
        #region "Constant"

        /// <summary>
        /// Zoom step in points for the font; ITEM_HEIGHT_STEP is the matching step in pixels for
        /// each row.
        /// </summary>
        private const int ZOOM_SIZE_STEP = 2;
        private const int ITEM_HEIGHT_STEP = 2;

        #endregion

        /// <summary>
        /// Captured after InitializeComponent in every constructor, so these hold the designer font
        /// size and item height that DefaultZoom restores.
        /// </summary>
        private float DEFAULT_SIZE;
        private int DEFAULT_HEIGHT;

        private float m_FontSize;
        private int m_ItemHeight;

        private TreeNode m_CurrentTreeNode;

        private TypeAndStore.PAGE_VIEWER_TYPE m_TreeType = TypeAndStore.PAGE_VIEWER_TYPE.NONE;

        public TreeViewer()
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            DEFAULT_SIZE = m_FontSize = this.Font.Size;
            DEFAULT_HEIGHT = m_ItemHeight = ItemHeight;
        }

        public TreeViewer(string name, Point location, Size size, int index)
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            DEFAULT_SIZE = m_FontSize = this.Font.Size;
            DEFAULT_HEIGHT = m_ItemHeight = ItemHeight;

            this.Name = name;
            this.Location = location;
            this.Size = size;
            this.TabIndex = index;
        }

        public TreeViewer(System.ComponentModel.IContainer container)
        {
            // The component is registered with the container before its children are created.
            container.Add(this);
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            DEFAULT_SIZE = m_FontSize = this.Font.Size;
            DEFAULT_HEIGHT = m_ItemHeight = ItemHeight;
        }

        public int TreeType
        {
            // Any int is cast without a range check, so values outside the enum are stored as they
            // are.
            set { m_TreeType = (TypeAndStore.PAGE_VIEWER_TYPE)value; }
            get { return (int)m_TreeType; }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            TreeNode treeNode = SelectedNode;

            // Puts the closed-book icon back on the previously selected node and gives the
            // open-book icon to the new one, which is drawn with its selected image while selected.
            if (m_CurrentTreeNode != null &&
                m_CurrentTreeNode != treeNode)
            {
                m_CurrentTreeNode.ImageIndex = 0;
            }

            // Records which node currently carries the open-book icon, so the next selection can
            // reset it.
            m_CurrentTreeNode = treeNode;


            if (m_CurrentTreeNode != null)
            {
                m_CurrentTreeNode.ImageIndex = m_CurrentTreeNode.SelectedImageIndex = 1;
            }

            // Called last, so AfterSelect handlers already see the updated icons.
            base.OnAfterSelect(e);
        }
        
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // e.Location is in this control's client coordinates, so the menu opens at the
                // click point; right-clicking does not change the selection.
                ctxTreeMenu.Show(this, e.Location);
            }

            base.OnNodeMouseClick(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Ctrl+] zooms in and Ctrl+[ zooms out, acting when the key is released.
            if (e.Control)
            {
                if (e.KeyCode == Keys.OemCloseBrackets)
                {
                    ZoomIn();
                }

                else if (e.KeyCode == Keys.OemOpenBrackets)
                {
                    ZoomOut();
                }
            }

            base.OnKeyUp(e);
        }

        private void miOpenNewTab_Click(object sender, EventArgs e)
        {
        }

        private void miOpenDocument_Click(object sender, EventArgs e)
        {
        }

        #region "Zoom Efect"

        public void ZoomIn()
        {
            // There is no upper limit; from the designer values, one step gives a font of 8.25 + 2
            // = 10.25 and an item height of 24 + 2 = 26.
            m_FontSize += ZOOM_SIZE_STEP;
            m_ItemHeight += ITEM_HEIGHT_STEP;

            SetZoom(m_FontSize, m_ItemHeight);
        }

        public void ZoomOut()
        {
            // Starting from 8.25, the size steps down to 6.25, 4.25, 2.25 and then 0.25, and stops
            // there because 0.25 is not above 2; the item height falls by 2 with each step.
            if (m_FontSize > ZOOM_SIZE_STEP)
            {
                m_FontSize -= ZOOM_SIZE_STEP;
                m_ItemHeight -= ITEM_HEIGHT_STEP;
                SetZoom(m_FontSize, m_ItemHeight);
            }
        }

        public void DefaultZoom()
        {
            m_FontSize = DEFAULT_SIZE;
            m_ItemHeight = DEFAULT_HEIGHT;

            SetZoom(m_FontSize, m_ItemHeight);
        }

        private void SetZoom(float fontSize, int itemHeight)
        {
            string fontName = this.Font.OriginalFontName;
            // The font family is kept, but the style is reset to Regular and the size is given in
            // points.
            this.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ItemHeight = itemHeight;
        }

        #endregion

        public string GetTreeNodeName(string text)
        {
            string nodeName = "";
            // Pre-order, depth-first search that stops at the first match. A node matches when the
            // search text contains its Text, so a node with empty Text matches any input.
            foreach (TreeNode item in Nodes)
            {
                if (text.Contains(item.Text))
                {
                    nodeName = item.Name;
                    break;
                }

                nodeName = GetTreeNodeName(item, text);
                if (nodeName.Length > 0)
                {
                    break;
                }
            }

            // The first root's name is always prepended. With no match the result is that name
            // plus a trailing space, and if the first root itself matches, its name appears twice.
            // An empty tree makes Nodes[0] throw.
            return Nodes[0].Name + " " + nodeName;
        }

        public string GetTreeNodeName(TreeNode parent, string text)
        {
            string nodeName = "";
            // A null parent yields "", which callers read the same way as no match.
            if (parent != null)
            {
                foreach (TreeNode item in parent.Nodes)
                {
                    if (text.Contains(item.Text))
                    {
                        nodeName = item.Name;
                        break;
                    }

                    nodeName = GetTreeNodeName(item, text);
                    if (nodeName.Length > 0)
                    {
                        break;
                    }
                }
            }

            return nodeName;
        }
    }
}
