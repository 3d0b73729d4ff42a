/*
 * Builds a nested table of contents for one library item (book, dictionary, interpretation, note
 * interpretation, note or comparison) inside a tree control, and opens the chosen entry in a
 * LibraryDocumentViewer. Each CreateLibraryTreeView overload clears the tree and adds one root
 * node. It then passes each content block to the CreateLibraryTreeViewRecursive of the same block
 * type, which nests the block under the deepest existing node whose Begin–End range contains it,
 * tested by the matching IsChild. Child nodes keep the block's Url in their Name, and the
 * recursive step reads that Name back to find the block a node came from. m_LibName records which
 * item is shown, so building the same name again does nothing. Double-clicking a node or pressing
 * Enter sends the selected node's Name to the viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriRex
{
    class LibraryTreeView : TreeViewer
    {
        /// <summary>
        /// Target for opening nodes. Only the LibraryDocumentViewer constructor sets it, and while
        /// it is null the double-click and Enter handlers do nothing.
        /// </summary>
        LibraryDocumentViewer m_LibraryDocumentViewer;
        /// <summary>
        /// Forwarded to OpenViewer on every open. It is set through PrivateLibrary and has no other
        /// effect in this class.
        /// </summary>
        bool m_PrivateLibrary;
        /// <summary>
        /// Name of the library whose tree is currently built. Each build compares it with the
        /// incoming Name in upper case, so "abc" and "ABC" count as the same and the rebuild is
        /// skipped. It is assigned only after the whole tree is filled.
        /// </summary>
        private string m_LibName = "";

        #region LibraryTreeView(Constructors)
        /// <summary>
        /// Initializes LibraryTreeView's new instance.
        /// </summary>
        public LibraryTreeView()
        {
            // Every constructor wires both handlers, and Enter is routed to the same open logic as
            // a double-click.
            this.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(LibraryTreeView_NodeMouseDoubleClick);
            this.KeyDown += new KeyEventHandler(LibraryTreeView_KeyDown);
        }
        /// <summary>
        /// Initializes LibraryTreeView's new instance.
        /// <param name="libDocument">The viewer where the content is displayed.</param>
        /// </summary>
        public LibraryTreeView(LibraryDocumentViewer libDocument)
        {
            // Only this constructor attaches a viewer, so only trees built through it can open
            // documents.
            this.m_LibraryDocumentViewer = libDocument;
            this.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(LibraryTreeView_NodeMouseDoubleClick);
            this.KeyDown += new KeyEventHandler(LibraryTreeView_KeyDown);
        }

        /// <summary>
        /// Initializes LibraryTreeView's new instance that has the specified container.
        /// </summary>
        /// <param name="container">An IContainer that represents the container for the LibraryTreeView.</param>
        public LibraryTreeView(IContainer container)
            : base(container)
        {
            // Passes the container to TreeViewer and subscribes the same two handlers as the other
            // constructors.
            this.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(LibraryTreeView_NodeMouseDoubleClick);
            this.KeyDown += new KeyEventHandler(LibraryTreeView_KeyDown);
        }
        #endregion

        /// <summary>
        /// Get or set value if private library or not.
        /// </summary>
        public bool PrivateLibrary
        {
            get { return this.m_PrivateLibrary; }
            set { this.m_PrivateLibrary = value; }
        }

        #region Methods
        void LibraryTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes null event args. The double-click handler reads only SelectedNode and never
            // touches e, so the null is never dereferenced.
            if (e.KeyCode == Keys.Enter)//Specifies the key code for the ENTER key. 
                this.LibraryTreeView_NodeMouseDoubleClick(this, null);
        }
        /// <summary>
        /// Event when double click in a node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LibraryTreeView_NodeMouseDoubleClick(object sender,
           TreeNodeMouseClickEventArgs e)
        {
            // Get the selected node.
            TreeNode theNode = this.SelectedNode;

            // The handler uses SelectedNode rather than the clicked node from e, so the Enter
            // path, which passes null, behaves the same. Without a viewer or a selection nothing
            // happens.
            if (m_LibraryDocumentViewer != null && theNode != null)
            {
                // A non-null SelectedNode means at least one root exists, so Nodes[0] is in range
                // here.
                TreeNode topNode = this.Nodes[0];
                if(topNode != null)
                {
                    // For a child node this is the block Url stored when the node was built. For
                    // the root it is the library item's Name.
                    String Url = theNode.Name;

                    // The viewer must report a successful RecreateDocument before anything is
                    // opened. On false the selection is ignored and InProcessing is left as it
                    // was.
                    if(m_LibraryDocumentViewer.RecreateDocument())
                    {
                        // Only the header is opened, and the library's private flag is passed
                        // through to the viewer.
                        m_LibraryDocumentViewer.OpenViewer(Url, this.TreeType, false, this.m_PrivateLibrary, false);
                        // Cleared after OpenViewer returns, so it is reset only on the path that
                        // actually opened something.
                        m_LibraryDocumentViewer.InProcessing = false;
                    }
                }
            }
        }
        #region Create Tree View
        #region Create Book Tree View
        /// <summary>
        /// Builds the book tree. If the same book (compared case-insensitively) is already shown,
        /// nothing changes; otherwise every node is replaced by one root labelled bokInfo.Text.
        /// Only blocks whose Type is CHAPTER are placed, but the whole contentBlock list is passed
        /// down because the recursive step looks blocks up by position in it. A null bokInfo.Name
        /// makes ToUpper throw before the tree is touched.
        /// </summary>
        public void CreateLibraryTreeView(TypeAndStore.BOOK_INFO bokInfo,
                    List<TypeAndStore.BOOK_BLOCK_POSTION> contentBlock)
        {
            if (m_LibName.ToUpper() != bokInfo.Name.ToUpper())
            {
                // Clearing before adding keeps exactly one root, which the double-click handler
                // reads as Nodes[0].
                Nodes.Clear();
                TreeNode topLeveNode = new TreeNode(bokInfo.Text);
                topLeveNode.Name = bokInfo.Name;
                topLeveNode.ImageIndex = 0;
                Nodes.Add(topLeveNode);

                // Order matters: a block can nest only under nodes already added. A containing
                // chapter must therefore come before the chapters it contains, or both end up side
                // by side under the root.
                foreach (TypeAndStore.BOOK_BLOCK_POSTION block in contentBlock)
                {
                    if (block.Type == TypeAndStore.DOCUMENT_TYPE.CHAPTER)
                    {
                        // False means no existing top-level entry contains the block, so it
                        // becomes a new entry under the root. The first chapter never gets here,
                        // because the recursive call adds it to the empty root and returns true.
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, contentBlock, block, bokInfo.Name);
                        if(!success)
                        {
                            TreeNode childNode = new TreeNode(block.Content);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }
                }

                // Set last, so if building throws part-way the old name stays and the next call
                // rebuilds.
                m_LibName = bokInfo.Name;
            }
        }
        
        /// <summary>
        /// Places block under parent or one of its descendants and returns true, or returns false
        /// so the caller adds it. Example: ch1 [0,100] is already under the root, then a section
        /// [10,20] arrives; ch1 contains it and has no children, so the section goes under ch1.
        /// Then ch2 [101,200] arrives; ch1 does not contain it, false is returned, and the caller
        /// adds ch2 beside ch1.
        /// </summary>
        public bool CreateLibraryTreeViewRecursive(TreeNode parent, List<TypeAndStore.BOOK_BLOCK_POSTION> contentBlock, TypeAndStore.BOOK_BLOCK_POSTION block, string bookName)
        {
            #region Level 1
            if (parent != null)
            {
                // There is no containment check here. Any block reaching a node without children
                // becomes its first child, which is how the first block lands under the root.
                if (parent.Nodes.Count == 0)
                {
                    TreeNode childNode = new TreeNode(block.Content);
                    childNode.Name = block.Url;
                    childNode.ImageIndex = 0;
                    parent.Nodes.Add(childNode);

                    return true;
                }
                else
                {
                    foreach (TreeNode lvNode in parent.Nodes)
                    {
                        string nodeName = lvNode.Name;
                        // Child names are Urls, and only the text after the first space is used
                        // for the lookup, so "p q" becomes "q". A name with no space, or whose
                        // first space is at position 0, is used whole.
                        int index = nodeName.IndexOf(" ");
                        if (index > 0)
                        {
                            nodeName = nodeName.Substring(index + 1);
                        }
                        // The returned number is treated as a 1-based position in contentBlock, so
                        // 3 selects contentBlock[2]. In this book version it must lie between 1
                        // and contentBlock.Count, or the List indexer throws
                        // ArgumentOutOfRangeException.
                        int iBlock = Functions.GetChapterOrVerse(nodeName);
                        TypeAndStore.BOOK_BLOCK_POSTION chapter = contentBlock[iBlock -1];
                        // Only the first containing child is followed. Later siblings are not
                        // tried, even if they also contain block.
                        if (this.IsChild(chapter, block))
                        {
                            // Descending first puts block at the deepest containing level. False
                            // from below means lvNode has children but none of them contains
                            // block, so block is added directly under lvNode.
                            bool success = CreateLibraryTreeViewRecursive(lvNode, contentBlock, block, bookName);
                            if (!success)
                            {
                                TreeNode childNode = new TreeNode(block.Content);
                                childNode.Name = block.Url;
                                childNode.ImageIndex = 0;
                                lvNode.Nodes.Add(childNode);
                            }
                            // Returns true whether block went deeper or sat directly under lvNode,
                            // so the caller never adds it a second time.
                            return true;
                        }
                    }
                }
            }
            // Reached when parent is null or no child contains block; the caller then adds block
            // at its own level.
            return false;
            #endregion

        }
        private bool IsChild(TypeAndStore.BOOK_BLOCK_POSTION parentBlock,
                                     TypeAndStore.BOOK_BLOCK_POSTION block)
        {
            // Containment is inclusive. A parent spanning 10–50 holds blocks 10–50 and 12–40, but
            // not 5–20, which starts before it, and not 40–60, which ends after it.
            return block.Begin >= parentBlock.Begin && block.End <= parentBlock.End;
        }
        #endregion

        #region Create Dictionary Tree View
        /// <summary>
        /// Builds a dictionary tree from search results, one header at a time. Each header whose
        /// Name differs, case-insensitively, from the last one built clears the tree and rebuilds
        /// it, so after the loop the tree holds the last header and earlier ones are discarded. A
        /// header with the same name as the one before it is skipped. An empty list leaves the tree
        /// as it was.
        /// </summary>
        public void CreateLibraryTreeView(List<TypeAndStore.DICTIONARY_SEARCH_BLOCK> dicSearchInfo)
        {
            foreach (TypeAndStore.DICTIONARY_SEARCH_BLOCK header in dicSearchInfo)
            {
                if (m_LibName.ToUpper() != header.Name.ToUpper())
                {
                    Nodes.Clear();
                    // The root label joins Text and Character with " - ", so Text "A" and
                    // Character "B" give "A - B".
                    String rootText = header.Text + " - " + header.Character;
                    TreeNode topLeveNode = new TreeNode(rootText);
                    topLeveNode.Name = header.Name;
                    topLeveNode.ImageIndex = 0;
                    Nodes.Add(topLeveNode);

                    // Unlike the book overload there is no CHAPTER filter, so every block in the
                    // header's ContentBlock is placed.
                    foreach (TypeAndStore.DICTIONARY_BLOCK_POSTION block in header.ContentBlock)
                    {
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, header.ContentBlock, block,header.Name);
                        if (!success)
                        {
                            TreeNode childNode = new TreeNode(block.Content);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }

                    // Updated inside the loop so the next header is compared against this one.
                    m_LibName = header.Name;
                }
            }
        }
        /// <summary>
        /// Builds a single dictionary: rebuilt only when dicInfo.Name differs from m_LibName, with
        /// the root labelled Text - Character and every block placed without a Type filter.
        /// </summary>
        public void CreateLibraryTreeView(TypeAndStore.DICTIONARY_INFO dicInfo,
                            List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock)
        {
            if (m_LibName.ToUpper() != dicInfo.Name.ToUpper())
            {
                Nodes.Clear();
                String rootText = dicInfo.Text + " - " + dicInfo.Character;
                TreeNode topLeveNode = new TreeNode(rootText);
                topLeveNode.Name = dicInfo.Name;
                topLeveNode.ImageIndex = 0;
                Nodes.Add(topLeveNode);

                foreach (TypeAndStore.DICTIONARY_BLOCK_POSTION block in contentBlock)
                {

                    // False means no top-level entry contains the block, so it is added directly
                    // under the root.
                    bool success = CreateLibraryTreeViewRecursive(topLeveNode, contentBlock, block, dicInfo.Name);
                    if (!success)
                    {
                        TreeNode childNode = new TreeNode(block.Content);
                        childNode.Name = block.Url;
                        childNode.ImageIndex = 0;
                        topLeveNode.Nodes.Add(childNode);
                    }

                }

                m_LibName = dicInfo.Name;
            }
        }

        /// <summary>
        /// Dictionary version of the placement rule, with one difference from the book version: a
        /// child whose name yields a number of 0 or less is skipped rather than looked up. Blocks
        /// can then never be nested below that child from this level.
        /// </summary>
        public bool CreateLibraryTreeViewRecursive(TreeNode parent, List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock, TypeAndStore.DICTIONARY_BLOCK_POSTION block, string dicName)
        {
            #region Level 1
            if (parent != null)
            {
                if (parent.Nodes.Count == 0)
                {

                    TreeNode childNode = new TreeNode(block.Content);
                    childNode.Name = block.Url;
                    childNode.ImageIndex = 0;
                    parent.Nodes.Add(childNode);
                    return true;
                }
                else
                {
                    foreach (TreeNode lvNode in parent.Nodes)
                    {
                        string nodeName = lvNode.Name;
                        int index = nodeName.IndexOf(" ");
                        if (index > 0)
                        {
                            nodeName = nodeName.Substring(index + 1);
                        }
                        int iBlock = Functions.GetChapterOrVerse(nodeName);
                        // Skips children whose number would map to position -1 or lower in
                        // contentBlock.
                        if (iBlock > 0)
                        {
                            TypeAndStore.DICTIONARY_BLOCK_POSTION nodeBlock = contentBlock[iBlock - 1];
                            // Range test with the dictionary IsChild overload; the first
                            // containing child wins.
                            if (this.IsChild(nodeBlock, block))
                            {
                                bool success = CreateLibraryTreeViewRecursive(lvNode, contentBlock, block, dicName);
                                if (!success)
                                {
                                    TreeNode childNode = new TreeNode(block.Content);
                                    childNode.Name = block.Url;
                                    childNode.ImageIndex = 0;
                                    lvNode.Nodes.Add(childNode);
                                }
                                // Block is now placed somewhere below lvNode, so the caller must
                                // not add it again.
                                return true;
                            }
                        }

                    }
                }
            }
            // No containing child was found (or parent is null), so the caller adds block beside
            // its siblings.
            return false;
            #endregion
        }
        private bool IsChild(TypeAndStore.DICTIONARY_BLOCK_POSTION parentBlock,
                             TypeAndStore.DICTIONARY_BLOCK_POSTION block)
        {
            // Same inclusive Begin/End containment as the book IsChild, applied to dictionary
            // blocks.
            return block.Begin >= parentBlock.Begin && block.End <= parentBlock.End;
        }
        #endregion

        #region Create Interpretation Tree View
        /// <summary>
        /// Interpretation search results follow the dictionary search pattern: each header with a
        /// new name replaces the tree, so the last header's tree remains. The root is labelled with
        /// header.Content, and no Type filter applies.
        /// </summary>
        public void CreateLibraryTreeView(List<TypeAndStore.INTERPRETATION_SEARCH_BLOCK> intSearchInfo)
        {
            foreach (TypeAndStore.INTERPRETATION_SEARCH_BLOCK header in intSearchInfo)
            {
                if (m_LibName.ToUpper() != header.Name.ToUpper())
                {
                    Nodes.Clear();
                    TreeNode topLeveNode = new TreeNode(header.Content);
                    topLeveNode.Name = header.Name;
                    topLeveNode.ImageIndex = 0;
                    Nodes.Add(topLeveNode);

                    foreach (TypeAndStore.INTERPRETATION_BLOCK_POSTION block in header.ContentBlock)
                    {
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, header.ContentBlock, block, header.Name);
                        if (!success)
                        {
                            // Interpretation entries show Content plus the trimmed Name in
                            // parentheses when Name is non-empty. Content "A" with Name " B "
                            // gives "A (B)"; with a Name of length 0 the label is just "A".
                            String nodeText = block.Content;
                            if (block.Name.Length > 0)
                                nodeText += " (" + block.Name.Trim() + ")";

                            TreeNode childNode = new TreeNode(nodeText);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }

                    // Updated per header so a following header with the same name is skipped.
                    m_LibName = header.Name;
                }
            }
        }


        /// <summary>
        /// Builds a single interpretation. As in the book overload, only CHAPTER blocks are placed,
        /// while the full contentBlock list remains available for position lookups. The root is
        /// labelled intInfo.Text.
        /// </summary>
        public void CreateLibraryTreeView(TypeAndStore.INTERPRETATION_INFO intInfo, List<TypeAndStore.INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            if (m_LibName.ToUpper() != intInfo.Name.ToUpper())
            {
                Nodes.Clear();
                TreeNode topLeveNode = new TreeNode(intInfo.Text);
                topLeveNode.Name = intInfo.Name;
                topLeveNode.ImageIndex = 0;
                Nodes.Add(topLeveNode);

                foreach (TypeAndStore.INTERPRETATION_BLOCK_POSTION block in contentBlock)
                {
                    if (block.Type == TypeAndStore.DOCUMENT_TYPE.CHAPTER)
                    {
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, contentBlock, block, intInfo.Name);
                        if (!success)
                        {
                            // Uses the same label rule as nested interpretation nodes, so
                            // top-level and nested entries read alike.
                            String nodeText = block.Content;
                            if (block.Name.Length > 0)
                                nodeText += " (" + block.Name.Trim() + ")";

                            TreeNode childNode = new TreeNode(nodeText);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }
                }

                m_LibName = intInfo.Name;
            }
        }
        /// <summary>
        /// Interpretation placement: an empty parent takes block directly; otherwise the first
        /// child whose looked-up block contains it is descended into. Children whose number is 0 or
        /// less are skipped, and false is returned when nothing contains block.
        /// </summary>
        public bool CreateLibraryTreeViewRecursive(TreeNode parent, List<TypeAndStore.INTERPRETATION_BLOCK_POSTION> contentBlock, TypeAndStore.INTERPRETATION_BLOCK_POSTION block, string intName)
        {
            if (parent != null)
            {
                if (parent.Nodes.Count == 0)
                {
                    // Label rule: Content, plus " (Name)" when Name has any characters.
                    String nodeText = block.Content;
                    if (block.Name.Length > 0)
                        nodeText += " (" + block.Name.Trim() + ")";

                    TreeNode childNode = new TreeNode(nodeText);
                    childNode.Name = block.Url;
                    childNode.ImageIndex = 0;
                    parent.Nodes.Add(childNode);

                    return true;
                }
                else
                {
                    foreach (TreeNode lvNode in parent.Nodes)
                    {
                        // The node's Name is the Url it was given, trimmed after its first space
                        // before the lookup.
                        string nodeName = lvNode.Name;
                        int index = nodeName.IndexOf(" ");
                        if (index > 0)
                        {
                            nodeName = nodeName.Substring(index + 1);
                        }
                        int iBlock = Functions.GetChapterOrVerse(nodeName);
                        // Guards the iBlock - 1 lookup against positions below zero.
                        if (iBlock > 0)
                        {
                            TypeAndStore.INTERPRETATION_BLOCK_POSTION nodeBlock = contentBlock[iBlock - 1];
                            if (this.IsChild(nodeBlock, block))
                            {
                                // Recursing first places block at the deepest interpretation entry
                                // that contains it.
                                bool success = CreateLibraryTreeViewRecursive(lvNode, contentBlock, block, intName);
                                if (!success)
                                {
                                    String nodeText = block.Content;
                                    if (block.Name.Length > 0)
                                        nodeText += " (" + block.Name.Trim() + ")";

                                    TreeNode childNode = new TreeNode(nodeText);
                                    childNode.Name = block.Url;
                                    childNode.ImageIndex = 0;
                                    lvNode.Nodes.Add(childNode);
                                }
                                // True stops the caller from also adding block at its own level.
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        private bool IsChild(TypeAndStore.INTERPRETATION_BLOCK_POSTION parentBlock,
                                      TypeAndStore.INTERPRETATION_BLOCK_POSTION block)
        {
            // Inclusive Begin/End containment for interpretation blocks.
            return block.Begin >= parentBlock.Begin && block.End <= parentBlock.End;
        }
        #endregion

        #region Create Note Interpretation Tree View
        /// <summary>
        /// Note-interpretation search results use the same replace-per-new-name loop as the other
        /// search overloads. The root is labelled header.Content, and every block is placed.
        /// </summary>
        public void CreateLibraryTreeView(List<TypeAndStore.NOTE_INTERPRETATION_SEARCH_BLOCK> nitSearchInfo)
        {
            foreach (TypeAndStore.NOTE_INTERPRETATION_SEARCH_BLOCK header in nitSearchInfo)
            {
                if (m_LibName.ToUpper() != header.Name.ToUpper())
                {
                    Nodes.Clear();
                    TreeNode topLeveNode = new TreeNode(header.Content);
                    topLeveNode.Name = header.Name;
                    topLeveNode.ImageIndex = 0;
                    Nodes.Add(topLeveNode);

                    foreach (TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION block in header.ContentBlock)
                    {
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, header.ContentBlock, block,header.Name);
                        if (!success)
                        {
                            // Note-interpretation entries are labelled with block.Name, not
                            // Content, and carry no parenthesised suffix.
                            TreeNode childNode = new TreeNode(block.Name);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }

                    m_LibName = header.Name;
                }
            }
        }
        /// <summary>
        /// Builds a single note interpretation, placing only CHAPTER blocks under a root labelled
        /// nitInfo.Text.
        /// </summary>
        public void CreateLibraryTreeView(TypeAndStore.NOTE_INTERPRETATION_INFO nitInfo,
                                List<TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            if (m_LibName.ToUpper() != nitInfo.Name.ToUpper())
            {
                Nodes.Clear();
                TreeNode topLeveNode = new TreeNode(nitInfo.Text);
                topLeveNode.Name = nitInfo.Name;
                topLeveNode.ImageIndex = 0;
                Nodes.Add(topLeveNode);

                foreach (TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION block in contentBlock)
                {
                    if (block.Type == TypeAndStore.DOCUMENT_TYPE.CHAPTER)
                    {
                        // False means no top-level entry contains this chapter, so it goes
                        // directly under the root.
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, contentBlock, block,nitInfo.Name);
                        if (!success)
                        {
                            TreeNode childNode = new TreeNode(block.Name);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }
                }

                // Recorded after the build so a repeated call for this name is skipped.
                m_LibName = nitInfo.Name;
            }
        }

        /// <summary>
        /// Note-interpretation placement; the flow matches the interpretation version, but every
        /// label comes from block.Name.
        /// </summary>
        public bool CreateLibraryTreeViewRecursive(TreeNode parent, List<TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION> contentBlock, TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION block, string intName)
        {
            #region Level 1
            if (parent != null)
            {
                if (parent.Nodes.Count == 0)
                {
                    TreeNode childNode = new TreeNode(block.Name);
                    childNode.Name = block.Url;
                    childNode.ImageIndex = 0;
                    parent.Nodes.Add(childNode);
                    return true;
                }
                else
                {
                    foreach (TreeNode lvNode in parent.Nodes)
                    {
                        string nodeName = lvNode.Name;
                        int index = nodeName.IndexOf(" ");
                        if (index > 0)
                        {
                            nodeName = nodeName.Substring(index + 1);
                        }
                        int iBlock = Functions.GetChapterOrVerse(nodeName);
                        // Children whose number is 0 or less cannot be looked up and are passed
                        // over.
                        if (iBlock > 0)
                        {
                            TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION nodeBlock = contentBlock[iBlock - 1];
                            // The first child whose range contains block is the only one descended
                            // into.
                            if (this.IsChild(nodeBlock, block))
                            {
                                bool success = CreateLibraryTreeViewRecursive(lvNode, contentBlock, block, intName);
                                if (!success)
                                {
                                    TreeNode childNode = new TreeNode(block.Name);
                                    childNode.Name = block.Url;
                                    childNode.ImageIndex = 0;
                                    lvNode.Nodes.Add(childNode);
                                }
                                // Placed below lvNode, so the caller adds nothing.
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
            #endregion
        }
        private bool IsChild(TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION parentBlock,
                                      TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION block)
        {
            // Inclusive Begin/End containment for note-interpretation blocks.
            return block.Begin >= parentBlock.Begin && block.End <= parentBlock.End;
        }
        #endregion

        #region Create Note Tree View
        /// <summary>
        /// Note search results: each header with a new name replaces the whole tree, so only the
        /// last header's notes remain. Its root is labelled header.Content.
        /// </summary>
        public void CreateLibraryTreeView(List<TypeAndStore.NOTE_SEARCH_BLOCK> notSearchInfo)
        {
            foreach (TypeAndStore.NOTE_SEARCH_BLOCK header in notSearchInfo)
            {
                if (m_LibName.ToUpper() != header.Name.ToUpper())
                {
                    Nodes.Clear();
                    TreeNode topLeveNode = new TreeNode(header.Content);
                    topLeveNode.Name = header.Name;
                    topLeveNode.ImageIndex = 0;
                    Nodes.Add(topLeveNode);

                    foreach (TypeAndStore.NOTE_BLOCK_POSTION block in header.ContentBlock)
                    {
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, header.ContentBlock, block,header.Name);
                        if (!success)
                        {
                            // Note entries are labelled with block.Name.
                            TreeNode childNode = new TreeNode(block.Name);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }

                    m_LibName = header.Name;
                }
            }
        }
        /// <summary>
        /// Builds a single note, placing only CHAPTER blocks under a root labelled notInfo.Text,
        /// and skips the build when the same name is already shown.
        /// </summary>
        public void CreateLibraryTreeView(TypeAndStore.NOTE_INFO notInfo,
                            List<TypeAndStore.NOTE_BLOCK_POSTION> contentBlock)
        {
            if (m_LibName.ToUpper() != notInfo.Name.ToUpper())
            {
                Nodes.Clear();
                TreeNode topLeveNode = new TreeNode(notInfo.Text);
                topLeveNode.Name = notInfo.Name;
                topLeveNode.ImageIndex = 0;
                Nodes.Add(topLeveNode);

                foreach (TypeAndStore.NOTE_BLOCK_POSTION block in contentBlock)
                {
                    if (block.Type == TypeAndStore.DOCUMENT_TYPE.CHAPTER)
                    {
                        // The recursive call may nest this chapter under an earlier one whose
                        // range contains it.
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, contentBlock, block, notInfo.Name);
                        if (!success)
                        {
                            TreeNode childNode = new TreeNode(block.Name);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }
                }

                m_LibName = notInfo.Name;
            }
        }
        /// <summary>
        /// Note placement: an empty parent takes block directly; otherwise block descends into the
        /// first child whose block, found by the number in the child's name, contains it. Returns
        /// false when no child does.
        /// </summary>
        public bool CreateLibraryTreeViewRecursive(TreeNode parent, List<TypeAndStore.NOTE_BLOCK_POSTION> contentBlock, TypeAndStore.NOTE_BLOCK_POSTION block, string notName)
        {
            #region Level 1
            if (parent != null)
            {
                if (parent.Nodes.Count == 0)
                {
                    TreeNode childNode = new TreeNode(block.Name);
                    childNode.Name = block.Url;
                    childNode.ImageIndex = 0;
                    parent.Nodes.Add(childNode);
                    return true;
                }
                else
                {
                    foreach (TreeNode lvNode in parent.Nodes)
                    {
                        string nodeName = lvNode.Name;
                        int index = nodeName.IndexOf(" ");
                        if (index > 0)
                        {
                            nodeName = nodeName.Substring(index + 1);
                        }
                        int iBlock = Functions.GetChapterOrVerse(nodeName);
                        // Skips children whose number is 0 or less, which have no position in
                        // contentBlock.
                        if (iBlock > 0)
                        {
                            TypeAndStore.NOTE_BLOCK_POSTION nodeBlock = contentBlock[iBlock - 1];
                            if (this.IsChild(nodeBlock, block))
                            {
                                bool success = CreateLibraryTreeViewRecursive(lvNode, contentBlock, block, notName);
                                if (!success)
                                {
                                    TreeNode childNode = new TreeNode(block.Name);
                                    childNode.Name = block.Url;
                                    childNode.ImageIndex = 0;
                                    lvNode.Nodes.Add(childNode);
                                }
                                // True tells the caller block is already in the tree.
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
            #endregion
        }
        private bool IsChild(TypeAndStore.NOTE_BLOCK_POSTION parentBlock,
                                      TypeAndStore.NOTE_BLOCK_POSTION block)
        {
            // Inclusive Begin/End containment for note blocks.
            return block.Begin >= parentBlock.Begin && block.End <= parentBlock.End;
        }
        #endregion

        #region Create Comparison Tree View
        /// <summary>
        /// Comparison search results: the same replace-per-new-name loop, with the root labelled
        /// header.Content and every block placed without a Type filter.
        /// </summary>
        public void CreateLibraryTreeView(List<TypeAndStore.COMPARISON_SEARCH_BLOCK> comSearchInfo)
        {
            foreach (TypeAndStore.COMPARISON_SEARCH_BLOCK header in comSearchInfo)
            {
                if (m_LibName.ToUpper() != header.Name.ToUpper())
                {
                    Nodes.Clear();
                    TreeNode topLeveNode = new TreeNode(header.Content);
                    topLeveNode.Name = header.Name;
                    topLeveNode.ImageIndex = 0;
                    Nodes.Add(topLeveNode);

                    foreach (TypeAndStore.COMPARISON_BLOCK_POSTION block in header.ContentBlock)
                    {
                        
                        // False means block sits outside every existing top-level entry, so it is
                        // added under the root.
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, header.ContentBlock, block,header.Name);
                        if (!success)
                        {
                            TreeNode childNode = new TreeNode(block.Name);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }

                    m_LibName = header.Name;
                }
            }
        }
        /// <summary>
        /// Builds a single comparison, placing only CHAPTER blocks under a root labelled
        /// comInfo.Text.
        /// </summary>
        public void CreateLibraryTreeView(TypeAndStore.COMPARISON_INFO comInfo,
                            List<TypeAndStore.COMPARISON_BLOCK_POSTION> contentBlock)
        {
            if (m_LibName.ToUpper() != comInfo.Name.ToUpper())
            {
                Nodes.Clear();
                TreeNode topLeveNode = new TreeNode(comInfo.Text);
                topLeveNode.Name = comInfo.Name;
                topLeveNode.ImageIndex = 0;
                Nodes.Add(topLeveNode);

                foreach (TypeAndStore.COMPARISON_BLOCK_POSTION block in contentBlock)
                {
                    if (block.Type == TypeAndStore.DOCUMENT_TYPE.CHAPTER)
                    {
                        // The full contentBlock list is passed so node names can be mapped back to
                        // their blocks by position.
                        bool success = CreateLibraryTreeViewRecursive(topLeveNode, contentBlock, block, comInfo.Name);
                        if (!success)
                        {
                            TreeNode childNode = new TreeNode(block.Name);
                            childNode.Name = block.Url;
                            childNode.ImageIndex = 0;
                            topLeveNode.Nodes.Add(childNode);
                        }
                    }
                }

                m_LibName = comInfo.Name;
            }
        }
        /// <summary>
        /// Comparison placement, following the same rule as the other block types. Labels come from
        /// block.Name, and children whose number is 0 or less are skipped.
        /// </summary>
        public bool CreateLibraryTreeViewRecursive(TreeNode parent, List<TypeAndStore.COMPARISON_BLOCK_POSTION> contentBlock, TypeAndStore.COMPARISON_BLOCK_POSTION block, string comName)
        {
            #region Level 1
            if (parent != null)
            {
                if (parent.Nodes.Count == 0)
                {
                    TreeNode childNode = new TreeNode(block.Name);
                    childNode.Name = block.Url;
                    childNode.ImageIndex = 0;
                    parent.Nodes.Add(childNode);
                    return true;
                }
                else
                {
                    foreach (TreeNode lvNode in parent.Nodes)
                    {
                        string nodeName = lvNode.Name;
                        int index = nodeName.IndexOf(" ");
                        if (index > 0)
                        {
                            nodeName = nodeName.Substring(index + 1);
                        }
                        int iBlock = Functions.GetChapterOrVerse(nodeName);
                        // Guards the iBlock - 1 lookup against positions below zero.
                        if (iBlock > 0)
                        {
                            TypeAndStore.COMPARISON_BLOCK_POSTION nodeBlock = contentBlock[iBlock - 1];
                            if (this.IsChild(nodeBlock, block))
                            {
                                bool success = CreateLibraryTreeViewRecursive(lvNode, contentBlock, block, comName);
                                if (!success)
                                {
                                    TreeNode childNode = new TreeNode(block.Name);
                                    childNode.Name = block.Url;
                                    childNode.ImageIndex = 0;
                                    lvNode.Nodes.Add(childNode);
                                }
                                // Placed below lvNode, so the caller must not add it again.
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
            #endregion
        }
        private bool IsChild(TypeAndStore.COMPARISON_BLOCK_POSTION parentBlock,
                                                      TypeAndStore.COMPARISON_BLOCK_POSTION block)
        {
            // Inclusive Begin/End containment for comparison blocks.
            return block.Begin >= parentBlock.Begin && block.End <= parentBlock.End;
        }
        #endregion
        #endregion
        #endregion
    }
}
