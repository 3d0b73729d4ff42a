/*
 * Displays Bible passages in a document viewer. An address is parsed into its book part and an
 * optional "chapter:verse", "start-end" or single chapter. Header or chapter HTML is read through
 * BibleIOManager, and the chapter range, URL, titles and navigation button states are pushed into
 * the DocumentViewer base. Every toolbar event from DocumentControlObject ends in OpenViewer,
 * normally between a successful RecreateDocument and InProcessing = false. When the body finishes
 * loading, Body_LoadFinish inserts coloured note markers from the private note store, reapplies
 * saved formatting per address, and can rebuild the version drop-down and book tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LanriRex
{
    /// <summary>
    /// Bible-specific viewer. Both constructors wire the same seven DocumentControlObject events
    /// and differ only in whether the IO managers get a directory.
    /// </summary>
    class BibleDocumentViewer : DocumentViewer
    {
        // Settings constants.
        private const int NOTE_TEXT_MAXIMUM = 100;

        // Variables declaration.
        private BibleTreeView m_BibleTreeView;
        /// <summary>
        /// Source of passage HTML, book headers, verse counts per chapter, saved per-address
        /// formatting and existence checks for an address in the library or private store.
        /// </summary>
        private BibleIOManager m_BibleIOManager;
        /// <summary>
        /// Private note store, used to list tags, to find the notes carrying a tag, and to load the
        /// content of a note referenced by a ".pne" name.
        /// </summary>
        private PrivateNoteIOManager m_PrivateNoteIOManager;
        /// <summary>
        /// Cache of every tag entry (name and colour). It is null until AddAllTagIntoDropDown first
        /// runs, is rebuilt there, is patched by ReloadTag, and supplies the marker colours used by
        /// AddTagIntoText.
        /// </summary>
        private List<TypeAndStore.TAG_ENTRY> m_TagEntryBlock;
        /// <summary>
        /// Filled by ReadHeader through its ref argument. Chapter caps chapter ranges and drives
        /// NextChapterEnable, and TypeName, TypeText and Name feed the titles and m_BibName.
        /// </summary>
        private TypeAndStore.BIBLE_INFO m_BibleInfo;
        /// <summary>
        /// Set by CreateBibleTree to TypeName + "_" + Name. The command handlers compare it
        /// case-insensitively with a new address to decide whether the tree must be rebuilt. While
        /// it is still empty, any non-empty address that has no leading space yields createTree =
        /// true.
        /// </summary>
        private string m_BibName = "";

        /// <summary>
        /// Uses IO managers built without a directory; the other constructor passes one in.
        /// </summary>
        public BibleDocumentViewer()
        {
            this.m_BibleIOManager = new BibleIOManager();
            this.m_PrivateNoteIOManager = new PrivateNoteIOManager();

            // Editing the address in the control does not parse the edited text here; it reloads
            // the current URL through Reload_Click.
            DocumentControlObject.OnBibleAddress_Edit += new EventHandler(this.Reload_Click);
            DocumentControlObject.OnCopy_Click += new EventHandler(this.Copy_Click);
            DocumentControlObject.OnBibleVersionItem_CheckedChanged += new EventHandler(this.BibleVersionItem_CheckedChanged);
            DocumentControlObject.OnCommand_Enter += new EventHandler(this.Command_Enter);
            DocumentControlObject.OnTitle_CheckedChanged += new EventHandler(this.Title_CheckedChanged);
            DocumentControlObject.OnVerse_SelectChanged += new EventHandler(this.Verse_SelectChanged);
            DocumentControlObject.OnTagView_Click += new EventHandler(this.TagView_Click);

            // The command box starts hidden for this viewer.
            CommandVisible = false;
        }

        /// <summary>
        /// Same event wiring as the default constructor, but both IO managers are rooted at dir.
        /// </summary>
        public BibleDocumentViewer(string dir)
        {
            this.m_BibleIOManager = new BibleIOManager(dir);
            this.m_PrivateNoteIOManager = new PrivateNoteIOManager(dir);

            DocumentControlObject.OnBibleAddress_Edit += new EventHandler(this.Reload_Click);
            DocumentControlObject.OnCopy_Click += new EventHandler(this.Copy_Click);
            DocumentControlObject.OnBibleVersionItem_CheckedChanged += new EventHandler(this.BibleVersionItem_CheckedChanged);
            DocumentControlObject.OnCommand_Enter += new EventHandler(this.Command_Enter);
            DocumentControlObject.OnTitle_CheckedChanged += new EventHandler(this.Title_CheckedChanged);
            DocumentControlObject.OnVerse_SelectChanged += new EventHandler(this.Verse_SelectChanged);
            DocumentControlObject.OnTagView_Click += new EventHandler(this.TagView_Click);

            CommandVisible = false;
        }

        /// <summary>
        /// The toolbar overrides only forward to the public navigation methods, which check the
        /// matching Enable flag on DocumentControlObject before moving.
        /// </summary>
        public override void PreviousVersion_Click(object sender, EventArgs e)
        {
            PreviousVersion();
        }

        public override void NextVersion_Click(object sender, EventArgs e)
        {
            NextVersion();
        }

        public override void PreviousBook_Click(object sender, EventArgs e)
        {
            PreviousBook();
        }

        public override void NextBook_Click(object sender, EventArgs e)
        {
            NextBook();
        }

        public override void PreviousChapter_Click(object sender, EventArgs e)
        {
            PreviousChapter();
        }

        public override void NextChapter_Click(object sender, EventArgs e)
        {
            NextChapter();
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        /// <summary>
        /// Subscribed in OpenViewer to the search document's load-finish event, so it runs after
        /// each new body is in place. It first overlays tags and formatting on the body, then
        /// rebuilds the version list and tree if OpenViewer asked for it.
        /// </summary>
        private void Body_LoadFinish(object sender, EventArgs e)
        {
            string bodyInnerHtml = DocumentBodyInnerHtml;
            // When the body is null or empty, tag and formatting work is skipped, but the tree
            // block below still runs.
            if ((bodyInnerHtml != null) && (bodyInnerHtml.Length > 0))
            {
                // Load tag from private note
                AddAllTagIntoDropDown();
                // The original HTML is kept so the document is rewritten only when at least one
                // tag really changed it.
                string oldBodyInnerHtml = bodyInnerHtml;

                List<string> tagNameChecked = new List<string>();
                // Only tag names the user has ticked in the drop-down get markers here.
                DocumentControlObject.GetAllTagNameChecked(ref tagNameChecked);
                if (tagNameChecked.Count > 0)
                {
                    foreach (string tagName in tagNameChecked)
                    {
                        if (tagName.Length > 0)
                        {
                            List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock = new List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK>();
                            if (this.m_PrivateNoteIOManager.ReadAllPrivateNoteByTag(tagName, ref noteSearchBlock))
                            {
                                // Each tag's pass starts from the output of the previous pass, so
                                // the markers of all checked tags build up in one string.
                                bodyInnerHtml = AddTagIntoText(bodyInnerHtml, tagName, noteSearchBlock, this.m_TagEntryBlock);
                            }
                        }
                    }

                    if (oldBodyInnerHtml != bodyInnerHtml)
                    {
                        // The whole body is replaced, and RemoveForeColorFromSpan then runs on the
                        // new content.
                        DocumentBodyInnerHtml = bodyInnerHtml;
                        RemoveForeColorFromSpan();
                    }
                }

                //Load all highlight
                DocumentControlObject.ClearAllBibleAddress();
                // Url can hold several addresses. For each one, the text returned by
                // GetFirstShortByCharacter before ":", with spaces turned into "_", is the key for
                // its saved formatting.
                List<string> Url_List = new List<string>();
                if (Functions.SpiltPlanTextIntoBibleUrl(Url, ref Url_List))
                {
                    foreach (string url in Url_List)
                    {
                        string bibVersionIndex = Functions.GetFirstShortByCharacter(url, ":").Replace(" ", "_");
                        TypeAndStore.BIBLE_ADDRESS_ENTRY bibAddress = new TypeAndStore.BIBLE_ADDRESS_ENTRY();
                        bibAddress.Init();
                        // EditAll applies bold, italic, underline, fore colour and highlight only
                        // when formatting was stored for this address. The address is registered
                        // with AddAllBibleAddress either way.
                        if (m_BibleIOManager.ReadBibleAddressInfo(bibVersionIndex, url, ref bibAddress))
                        {
                            EditAll(bibAddress.m_Bold,
                                    bibAddress.m_Italic,
                                    bibAddress.m_Underline,
                                    bibAddress.ForeColorUrl(),
                                    bibAddress.ForeColor(),
                                    bibAddress.HighlightUrl(),
                                    bibAddress.HighlightColor());
                        }

                        DocumentControlObject.AddAllBibleAddress(url);
                    }
                }

                // Scrolling and scrollbar sizing run after all body rewrites above.
                ScrollToElement();
                SetScrollBarSize(true);
            }

            // CreateTree holds the createTree argument of the last successful OpenViewer. Only
            // navigation that may change book or version rebuilds the drop-downs and tree.
            if (CreateTree)
            {
                string versionIndex = VersionIndex;
                string url = ReferenceTag;
                bool privateLibrary = PrivateLibrary;

                List<string> bibVersionNameList = new List<string>();
                List<string> bibVersionTextList = new List<string>();
                // Only versions that actually contain the passage are offered in the drop-down.
                if (GetAllVersionBible(url, ref bibVersionNameList, ref bibVersionTextList))
                {
                    AddAllBibleVersionIntoDropDown(bibVersionNameList, bibVersionTextList, versionIndex);
                }

                // m_BibleInfo comes from the ReadHeader call made by the OpenViewer that produced
                // this page.
                CreateBibleTree(versionIndex, m_BibleInfo, privateLibrary);
                AddAllReferenceLinkIntoDropDown(url);
            }
        }

        /// <summary>
        /// A note link takes priority: if the click yields note HTML, the note dialog opens and
        /// reference HTML is not checked.
        /// </summary>
        public override void Body_MouseUp(object sender, EventArgs e)
        {
            CheckIsBlankPage(sender, false);
            string noteHtml = NoteHtml;
            if (noteHtml.Length > 0)
            {
                OpenDialogNoteHtml(TitleHtml, noteHtml);
                return;
            }

            string refHtml = RefHtml;
            if (refHtml.Length > 0)
            {
                OpenDialogRefHtml(refHtml);
            }
        }

        // Bible Event.
        public override void Reload_Click(object sender, EventArgs e)
        {
            // Reopens the current address unchanged, keeping the stored title and line-by-line
            // settings. ResetAllTag runs before the reopen, and recreate = true forces the read
            // even though the URL is the same.
            Cursor = Cursors.WaitCursor;

            string url = DocumentCurrentUrl;
            if (url.Length > 0)
            {
                if (RecreateDocument())
                {
                    DocumentUrl = "";
                    ResetAllTag();
                    OpenViewer(url, false, PrivateLibrary, false, true, ShowTitle, LineByLine);
                    // InProcessing is cleared only on the branch where RecreateDocument succeeded,
                    // the same pattern every navigation handler follows.
                    InProcessing = false;
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the address in the command text after a version is picked. Here createTree is
        /// computed from the raw text, before the library/private marker is stripped; Command_Enter
        /// computes it after stripping.
        /// </summary>
        private void BibleVersionItem_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            string searchText = DocumentControlObject.CommandText;
            if (searchText.Length > 0)
            {
                string upperUrl = searchText.ToUpper();
                string upperBibName = m_BibName.ToUpper();
                // Example: with m_BibName "A_B", the text "a_b 3:16" upper-cases to start with
                // "A_B ", so createTree is false and the existing tree is kept.
                bool createTree = (!upperUrl.StartsWith(upperBibName + " ") && upperUrl != upperBibName);

                // An address equal to the one shown, ignoring case, causes no reload.
                if (upperUrl != DocumentCurrentUrl.ToUpper())
                {
                    bool privateLibrary = false;
                    // Returns the address without its library marker and reports through
                    // privateLibrary which store it belongs to.
                    searchText = Functions.GetAddressShortWithLibAndPri(searchText, ref privateLibrary);

                    // Existence is checked before RecreateDocument, so an unknown address leaves
                    // the current page untouched.
                    if (m_BibleIOManager.IsUrlExist(privateLibrary, searchText))
                    {
                        if (RecreateDocument())
                        {
                            OpenViewer(searchText, false, privateLibrary, createTree, true, ShowTitle, LineByLine);
                            // Lets the host refresh its title after the new page is opened.
                            if (OnTitle_Update != null)
                            {
                                OnTitle_Update(this, e);
                            }

                            InProcessing = false;
                        }
                    }
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same flow as BibleVersionItem_CheckedChanged, driven by Enter in the command box; the
        /// marker is stripped before createTree is computed.
        /// </summary>
        private void Command_Enter(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            string searchText = CommandText;
            if (searchText.Length > 0)
            {
                bool privateLibrary = false;
                searchText = Functions.GetAddressShortWithLibAndPri(searchText, ref privateLibrary);

                string upperUrl = searchText.ToUpper();
                string upperBibName = m_BibName.ToUpper();
                bool createTree = (!upperUrl.StartsWith(upperBibName + " ") && upperUrl != upperBibName);

                if (upperUrl != DocumentCurrentUrl.ToUpper())
                {
                    if (m_BibleIOManager.IsUrlExist(privateLibrary, searchText))
                    {
                        if (RecreateDocument())
                        {
                            OpenViewer(searchText, false, privateLibrary, createTree, true, ShowTitle, LineByLine);
                            if (OnTitle_Update != null)
                            {
                                OnTitle_Update(this, null);
                            }

                            InProcessing = false;
                        }
                    }
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reopens the current address with ShowTitle and LineByLine read from the control.
        /// OpenViewer then stores those values back into the viewer's own properties.
        /// </summary>
        private void Title_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            string url = DocumentCurrentUrl;
            if (url.Length > 0)
            {
                if (RecreateDocument())
                {
                    DocumentUrl = "";
                    OpenViewer(url, false, PrivateLibrary, false, true, DocumentControlObject.ShowTitle, DocumentControlObject.LineByLine);
                    InProcessing = false;
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Identical to Title_CheckedChanged: any change of verse display options triggers a full
        /// reload with the control's current settings.
        /// </summary>
        private void Verse_SelectChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            string url = DocumentCurrentUrl;
            if (url.Length > 0)
            {
                if (RecreateDocument())
                {
                    DocumentUrl = "";
                    OpenViewer(url, false, PrivateLibrary, false, true, DocumentControlObject.ShowTitle, DocumentControlObject.LineByLine);
                    InProcessing = false;
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles four cases. Checked with the tag image visible: add markers for one tag. Checked
        /// without the image: tagName is a '|'-joined list and each part is looked up. Unchecked
        /// with the image: remove that tag's markers. Unchecked without the image: remove every
        /// note marker.
        /// </summary>
        private void TagView_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Span foreground colours are stripped before the body is read, so oldBodyInnerHtml
            // already reflects that change.
            RemoveForeColorFromSpan();

            string tagName = DocumentControlObject.TagName;
            string oldBodyInnerHtml = DocumentBodyInnerHtml;

            if ((tagName.Length > 0) && (oldBodyInnerHtml.Length > 0))
            {
                string bodyInnerHtml = oldBodyInnerHtml;
                bool tagNameChecked = DocumentControlObject.TagNameChecked;
                bool tagImageVisible = DocumentControlObject.TagImageVisible;
                if (tagNameChecked)
                {
                    if (tagImageVisible)
                    {
                        List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock = new List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK>();
                        if (this.m_PrivateNoteIOManager.ReadAllPrivateNoteByTag(tagName, ref noteSearchBlock))
                        {
                            bodyInnerHtml = AddTagIntoText(bodyInnerHtml, tagName, noteSearchBlock, this.m_TagEntryBlock);
                        }
                    }
                    else
                    {
                        // Example: "a|b" is split into "a" and "b", and each gets its own note
                        // lookup.
                        string[] tagNameBlock = tagName.Split('|');

                        foreach (string currentTagName in tagNameBlock)
                        {
                            List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock = new List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK>();
                            if (this.m_PrivateNoteIOManager.ReadAllPrivateNoteByTag(currentTagName, ref noteSearchBlock))
                            {
                                bodyInnerHtml = AddTagIntoText(bodyInnerHtml, tagName, noteSearchBlock, this.m_TagEntryBlock);
                            }
                        }
                    }

                    // The DOM is rewritten only when a marker was actually inserted.
                    if (oldBodyInnerHtml != bodyInnerHtml)
                    {
                        DocumentBodyInnerHtml = bodyInnerHtml;
                    }
                }
                else
                {
                    if (tagImageVisible)
                    {
                        // An empty colour means the tag is not in m_TagEntryBlock, and the body is
                        // left as is.
                        string rgb = Functions.GetColorFromTag(tagName, m_TagEntryBlock);
                        if (rgb.Length > 0)
                        {
                            DocumentBodyInnerHtml = RemoveTagFromText(bodyInnerHtml, tagName);
                        }
                    }
                    else
                    {
                        DocumentBodyInnerHtml = RemoveAllTagFromText(bodyInnerHtml);
                    }
                }
            }

            Cursor = Cursors.Default;
        }

        // Public function.
        public bool OpenDialogNoteHtml(string titleHtml, string noteHtml)
        {
            if ((noteHtml != null) && (noteHtml.Length > 0))
            {
                if (noteHtml.ToUpper().EndsWith(".pne".ToUpper()))
                {
                    noteHtml = m_PrivateNoteIOManager.ReadContentPrivateNote(noteHtml);
                }
                else
                {
                    if (titleHtml.Length > 0)
                    {
                        titleHtml = Functions.GetBibAddressFull(VersionIndex, titleHtml);
                    }
                }
                // The three-argument overload comes from the base viewer; false is passed here,
                // and OpenDialogRefHtml passes true.
                OpenDialogNoteHtml(titleHtml, noteHtml, false);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the referenced passage with all four Read flags false, wraps it in a body element
        /// and shows it in the note dialog. Returns false when nothing could be read.
        /// </summary>
        public override bool OpenDialogRefHtml(string refHtml)
        {
            bool privateLibrary = false;
            refHtml = Functions.GetAddressShortWithLibAndPri(refHtml, ref privateLibrary);

            string bodyInnerHtml = m_BibleIOManager.Read(privateLibrary, refHtml, false, false, false, false);
            if ((bodyInnerHtml != null) && (bodyInnerHtml.Length > 0))
            {
                string data = "<body>" + bodyInnerHtml + "</body>";
                return OpenDialogNoteHtml(refHtml, data, true);
            }
            return false;
        }

        /// <summary>
        /// Lighter variant of OpenViewer. There is no verse-count check, no tree and no navigation
        /// button state, and the separate address argument is what gets recorded as the current
        /// URL. Its versionIndex carries no "PRI_"/"LIB_" prefix.
        /// </summary>
        public bool OpenMultiViewer(string url, string address, bool writeDocument, bool privateLibrary, bool recreate)
        {
            url = url.Trim();
            // Skips the read when the URL is already shown (case-insensitive), unless recreate
            // forces it.
            if (recreate || (DocumentUrl.ToUpper() != url.ToUpper()))
            {
                string data = "";
                string fileName = url;
                string versionIndex = Functions.GetLastShortByCharacter(url, "_");
                int spaceIndex = url.IndexOf(" ");
                int chapter = -1;
                // The chapter is taken from the text after the first space. It is the part before
                // ":", or for a "-" range the part after "-" (for example "3-5" gives 5), or
                // otherwise the whole remainder. Without a space, chapter stays -1.
                if (spaceIndex > 0)
                {
                    fileName = url.Substring(0, spaceIndex);
                    string lastUrl = url.Substring(spaceIndex + 1);
                    int separatorIndex = lastUrl.IndexOf(":");
                    if (separatorIndex > 0)
                    {
                        chapter = Functions.GetChapterOrVerse(lastUrl.Substring(0, separatorIndex));
                    }
                    else
                    {
                        separatorIndex = lastUrl.IndexOf("-");
                        if (separatorIndex > 0)
                        {
                            chapter = Functions.GetChapterOrVerse(lastUrl.Substring(separatorIndex + 1));
                        }
                        else
                        {
                            chapter = Functions.GetChapterOrVerse(lastUrl);
                        }
                    }
                }

                // Header mode: only the header is read, and an empty body is appended so the
                // document is complete before the content loads.
                if (!writeDocument) // Get Header
                {
                    data = m_BibleIOManager.ReadHeader(privateLibrary, fileName, ref fileName, ref m_BibleInfo);
                    if (data.Length > 0)
                    {
                        HeaderHtml = data;
                        data += "<body></body>";
                    }
                }
                else if (chapter >= 0) // Load
                {
                    data = m_BibleIOManager.Read(privateLibrary, url, true, true, true, false);
                }
                else // If don't match Chapter
                {
                    data = m_BibleIOManager.ReadHeader(privateLibrary, url, ref fileName, ref m_BibleInfo);
                    if (data.Length > 0)
                    {
                        HeaderHtml = data;
                        data += "<body></body>";
                    }
                }

                if ((data != null) && (data.Length > 0))
                {
                    if (writeDocument)
                    {
                        DocumentWrite = data;
                    }
                    else
                    {
                        // Reload_Click is added to the search document's reload event each time a
                        // header page is set up here.
                        this.SearchDocument.OnBody_Reload += new EventHandler(this.Reload_Click);
                        // ReferenceTag is the address with a store prefix, for example "PRI_" +
                        // address for the private store.
                        ReferenceTag = (privateLibrary ? "PRI_" : "LIB_") + address;
                        PrivateLibrary = privateLibrary;

                        DocumentCurrentUrl = address;
                        DocumentUrl = address;
                        VersionIndex = versionIndex;
                        DocumentWriteHeader = data;

                        RunLoad = true;
                        Title = Functions.GetBibleVersionText(versionIndex);
                        Url = Functions.GetFirstAddressShortByCharacter(address, "_");
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Central open routine. It returns false when the address has no such verse or chapter, or
        /// when no data was read. An empty url opens the default version page and returns true.
        /// With writeDocument false, only the header is loaded, and the chapter range is handed to
        /// the base viewer to fill in.
        /// </summary>
        public bool OpenViewer(string url, bool writeDocument, bool privateLibrary, bool createTree, bool recreate, bool getTitle, bool lineByLine)
        {
            url = url.Trim();
            if (url.Length > 0)
            {
                if (recreate || (DocumentUrl.ToUpper() != url.ToUpper()))
                {
                    string data = "";
                    string fileName = url;
                    string shortUrl = url;
                    // Unlike OpenMultiViewer, the version index carries the store prefix, for
                    // example "LIB_" + the part GetLastShortByCharacter returns for "_".
                    string versionIndex = (privateLibrary ? "PRI_" : "LIB_") + Functions.GetLastShortByCharacter(url, "_");

                    int spaceIndex = url.IndexOf(" ");
                    int startChapter = -1;
                    int endChapter  = -1;
                    int endVerse = -1;
                    bool checkVerse = false;

                    // Example parses. "NAME 3:16" gives endChapter 3, startChapter 2, endVerse 16
                    // and checkVerse true. "NAME 2-4" gives startChapter 1 and endChapter 4 with
                    // no verse check. "NAME 5" gives startChapter 4 and endChapter 5 with
                    // checkVerse true. startChapter is always one less than the first chapter.
                    if (spaceIndex > 0)
                    {
                        fileName = url.Substring(0, spaceIndex);
                        string lastUrl = url.Substring(spaceIndex + 1);
                        int separatorIndex = lastUrl.IndexOf(":");

                        if (separatorIndex > 0)
                        {
                            endChapter = Functions.GetChapterOrVerse(lastUrl.Substring(0, separatorIndex));
                            startChapter = endChapter - 1;

                            endVerse = Functions.GetChapterOrVerse(lastUrl.Substring(separatorIndex + 1));
                            checkVerse = true;
                        }
                        else
                        {
                            separatorIndex = lastUrl.IndexOf("-");
                            if (separatorIndex > 0)
                            {
                                startChapter = Functions.GetChapterOrVerse(lastUrl.Substring(0, separatorIndex)) - 1;
                                endChapter = Functions.GetChapterOrVerse(lastUrl.Substring(separatorIndex + 1));
                            }
                            else
                            {
                                endChapter = Functions.GetChapterOrVerse(lastUrl);
                                startChapter = endChapter - 1;
                                checkVerse = true;
                            }
                        }
                    }

                    if (checkVerse)
                    { 
                        // A negative count means the chapter is missing. For "NAME 5", endVerse
                        // stays -1, so only the chapter's existence is tested.
                        int endVerseInChapter = m_BibleIOManager.ReadVerseInChapter(privateLibrary, url);
                        if ((endVerseInChapter < 0) || (endVerse > endVerseInChapter))
                        {
                            return false;
                        }
                    }

                    // In header mode, an address containing ":" sets ScrollType 1 and a search
                    // text with the book name substituted, so the base can scroll to the verse.
                    // Any other address clears both.
                    if (!writeDocument) // Get Header
                    {
                        data = m_BibleIOManager.ReadHeader(privateLibrary, fileName, ref fileName, ref m_BibleInfo);
                        if (data.Length > 0)
                        {
                            HeaderHtml = data;
                            data += "<body></body>";

                            if (url.Contains(":"))
                            {
                                ScrollType = 1;
                                UrlSearchText = Functions.ReplaceBibleNameIntoUrl(url, fileName);
                            }
                            else
                            {
                                ScrollType = -1;
                                UrlSearchText = "";
                            }

                            if (endChapter >= 0)
                            {
                                // Clamps to the book's chapter count. Example: "NAME 2-99" in a
                                // 50-chapter book gives UrlMaximum 50 and CurrentUrl 1.
                                if (endChapter > m_BibleInfo.Chapter)
                                {
                                    endChapter = m_BibleInfo.Chapter;
                                }

                                UrlMaximum = endChapter;
                                CurrentUrl = startChapter;
                            }
                            else
                            {
                                // No chapter given: the whole book, from 0 to Chapter.
                                UrlMaximum = m_BibleInfo.Chapter;
                                CurrentUrl = 0;
                            }
                            // From here on url is the book part, so DocumentUrl and validUrl below
                            // name the book, not the verse.
                            url = fileName;
                        }
                    }
                    else if (endChapter >= 0) // Load
                    {
                        // Direct write of one chapter's text, honouring the title and line-by-line
                        // options.
                        data = m_BibleIOManager.Read(privateLibrary, url, true, true, getTitle, lineByLine);
                    }
                    else // If don't match Chapter
                    {
                        // No chapter could be parsed: the header is loaded with the whole book as
                        // its range.
                        data = m_BibleIOManager.ReadHeader(privateLibrary, url, ref fileName, ref m_BibleInfo);
                        if (data.Length > 0)
                        {
                            HeaderHtml = data;
                            data += "<body></body>";
                            UrlMaximum = m_BibleInfo.Chapter; 
                            CurrentUrl = 0;
                        }
                    }

                    if ((data != null) && (data.Length > 0))
                    {
                        if (writeDocument)
                        {
                            DocumentWrite = data;
                        }
                        else
                        {
                            // The store prefix makes validUrl the form expected by the
                            // book-boundary checks and by ReferenceTag.
                            string validUrl = (privateLibrary ? "PRI_" : "LIB_") + url;
                            // Stored for Body_LoadFinish, which rebuilds the version list and tree
                            // only when this is true.
                            CreateTree = createTree;
                            if (CreateTree)
                            {
                                AddBibleTextIntoComboBox(versionIndex);
                                CreateBiblePage();
                            }

                            this.SearchDocument.OnBody_Reload += new EventHandler(this.Reload_Click);
                            // Body_LoadFinish applies tags and formatting once the content written
                            // from this header has loaded.
                            this.SearchDocument.OnBody_LoadFinish += new EventHandler(this.Body_LoadFinish);

                            // The book buttons are disabled at the first or last book in the
                            // store.
                            DocumentControlObject.PreviousBookEnable = !Functions.IsLastPreviousOrNextUrl(validUrl, true);
                            DocumentControlObject.NextBookEnable = !Functions.IsLastPreviousOrNextUrl(validUrl, false);

                            // Chapter buttons: endChapter 1 disables previous, and endChapter
                            // equal to the book's chapter count disables next.
                            DocumentControlObject.PreviousChapterEnable = (endChapter != 1);
                            DocumentControlObject.NextChapterEnable = (endChapter != m_BibleInfo.Chapter);

                            ReferenceTag = validUrl;
                            PrivateLibrary = privateLibrary;
                            // DocumentCurrentUrl keeps the full trimmed address including chapter
                            // and verse, while DocumentUrl keeps the book part; navigation methods
                            // parse the former.
                            DocumentCurrentUrl = shortUrl;
                            DocumentUrl = url;
                            VersionIndex = versionIndex;
                            DocumentWriteHeader = data;

                            RunLoad = true;

                            string fullText = Functions.GetBibleFullTextFromUrl(validUrl);
                            ShowTitle = getTitle;
                            LineByLine = lineByLine;
                            ShortTitle = m_BibleInfo.TypeName;
                            // The window title joins the version's type text with the full passage
                            // name derived from validUrl.
                            Title = m_BibleInfo.TypeText + " - " + fullText;
                            UrlToolTip = fullText;
                            Url = Functions.GetFirstAddressShortByCharacter(shortUrl, "_");
                        }
                        return true;
                    }
                    
                }
                return false;
            }
            else // If blank -> Open default page
            {
                // Blank address: the current version is read from the registry, and only titles,
                // page type and the version combo box are set up.
                string version = RegistryManager.GetCurrentBibleVersion();
                Title = Functions.GetBibleVersionText(version);
                ShortTitle = Functions.GetLastAddressShortByCharacter(version, "_");
                PageType = (int)TypeAndStore.PageType.BIB;
                AddBibleTextIntoComboBox(version);
                return true;
            }
        }

        /// <summary>
        /// Marks the page as a Bible page; OpenViewer calls it only when a tree is to be built.
        /// </summary>
        private void CreateBiblePage()
        {
            PageType = (int)TypeAndStore.PageType.BIB;
        }

        /// <summary>
        /// The tree view is created once and reused. Each call resets its store and version,
        /// rebuilds and expands it, and updates m_BibName and Chapter, which NextChapter later
        /// passes on.
        /// </summary>
        private void CreateBibleTree(string versionIndex, TypeAndStore.BIBLE_INFO bibInfo, bool privateLibrary)
        {
            if (m_BibleTreeView == null)
            {
                m_BibleTreeView = new BibleTreeView(this);
            }

            if (m_BibleTreeView != null)
            {
                m_BibleTreeView.PrivateLibrary = privateLibrary;
                m_BibleTreeView.VersionIndex = versionIndex;
                m_BibleTreeView.CreateBibleTreeView(bibInfo, true);
                m_BibleTreeView.ExpandAll();

                m_BibName = bibInfo.TypeName + "_" + bibInfo.Name;
                Chapter = bibInfo.Chapter;

                CreateTreeView(m_BibleTreeView);    
            }
        }

        /// <summary>
        /// Fills two parallel lists, name and display text at the same index, with every version
        /// whose store has at least one verse at the given address. Returns true when any were
        /// found.
        /// </summary>
        private bool GetAllVersionBible(string url, ref List<string> bibVersionNameList, ref List<string> bibVersionTextList)
        {
            string short_url = Functions.GetLastAddressShortByCharacter(url, "_");

            // A book-only address gets " 1" appended, so the test is whether the version has
            // chapter 1 of that book.
            if (!short_url.Contains(" "))
            {
                short_url += " 1";
            }

            List<string> bibVersionName = Functions.GetAllBibleVersionName();
            List<string> bibVersionText = Functions.GetAllBibleVersionText();
            for (int i = 0; i < bibVersionName.Count; i++)
            {
                // Example: version name "V" with short address "NAME 1" gives "V_NAME 1", which is
                // then split into store flag and address.
                string validUrl = bibVersionName[i] + "_" + short_url;
                bool privateLibrary = false;
                validUrl = Functions.GetAddressShortWithLibAndPri(validUrl, ref privateLibrary);
                if (m_BibleIOManager.ReadVerseInChapter(privateLibrary, validUrl) > 0)
                {
                    bibVersionNameList.Add(bibVersionName[i]);
                    bibVersionTextList.Add(bibVersionText[i]);
                }
            }

            return ((bibVersionNameList.Count > 0) && (bibVersionTextList.Count > 0));
        }

        /// <summary>
        /// Version switching needs a loaded document and the enable flag set on the control.
        /// </summary>
        public void PreviousVersion()
        {
            if ((DocumentUrl.Length > 0) && DocumentControlObject.PreviousVersionEnable)
            {
                GotoVersion(DocumentCurrentUrl, true);
            }
        }

        public void NextVersion()
        {
            if ((DocumentUrl.Length > 0) && DocumentControlObject.NextVersionEnable)
            {
                GotoVersion(DocumentCurrentUrl, false);
            }
        }

        /// <summary>
        /// Book moves use the full current address so GotoBook can try to keep the same chapter and
        /// verse in the neighbouring book.
        /// </summary>
        public void PreviousBook()
        {
            string url = DocumentCurrentUrl;
            if ((url.Length > 0) && DocumentControlObject.PreviousBookEnable)
            {
                GotoBook(url, true);
            }
        }

        public void NextBook()
        {
            string url = DocumentCurrentUrl;
            if ((url.Length > 0) && DocumentControlObject.NextBookEnable)
            {
                GotoBook(url, false);
            }
        }

        /// <summary>
        /// Reads the chapter between the first space and ":" (or the rest of the address) and
        /// subtracts one. Example: "NAME 3:16" opens "NAME 2", dropping the verse. From chapter 1
        /// the result is 0, which GotoChapter ignores.
        /// </summary>
        public void PreviousChapter()
        {
            string url = DocumentCurrentUrl;
            if ((url.Length > 0) && DocumentControlObject.PreviousChapterEnable)
            {
                int spaceIndex = url.IndexOf(" ");
                if (spaceIndex > 0)
                {
                    string bib = url.Substring(0, spaceIndex);
                    int chapter = 0;
                    int colonIndex = url.IndexOf(":");
                    if (colonIndex > 0)
                    {
                        chapter = Functions.GetChapterOrVerse(url.Substring(spaceIndex + 1, colonIndex - spaceIndex - 1)) - 1;
                    }
                    else
                    {
                        chapter = Functions.GetChapterOrVerse(url.Substring(spaceIndex + 1)) - 1;
                    }

                    GotoChapter(bib, chapter, true, 1);
                }
            }
        }

        /// <summary>
        /// Same parse plus one. The upper stop comes from NextChapterEnable, which OpenViewer
        /// clears on the book's last chapter.
        /// </summary>
        public void NextChapter()
        {
            string url = DocumentCurrentUrl;
            if ((url.Length > 0) && DocumentControlObject.NextChapterEnable)
            {
                int spaceIndex = url.IndexOf(" ");
                if (spaceIndex > 0)
                {
                    string bib = url.Substring(0, spaceIndex);
                    int chapter = 0;
                    int colonIndex = url.IndexOf(":");
                    if (colonIndex > 0)
                    {
                        chapter = Functions.GetChapterOrVerse(url.Substring(spaceIndex + 1, colonIndex - spaceIndex - 1)) + 1;
                    }
                    else
                    {
                        chapter = Functions.GetChapterOrVerse(url.Substring(spaceIndex + 1)) + 1;
                    }

                    GotoChapter(bib, chapter, false, Chapter);
                }
            }
        }

        /// <summary>
        /// Steps to the previous or next version and rebuilds the current address for it. When
        /// OpenViewer fails because that version lacks the passage, it keeps stepping in the same
        /// direction until one opens.
        /// </summary>
        private void GotoVersion(string url, bool previous)
        {
            string version = (previous ? Functions.GetPreviousBibleVersionName(VersionIndex) : Functions.GetNextBibleVersionName(VersionIndex));
            if (version.Length > 0)
            {
                if (RecreateDocument())
                {
                    // Each successful move resets the scroll position and clears the verse search,
                    // so the new page is not scrolled to an old verse.
                    ScrollBarValue = 0;
            
                    bool privateLibrary = false;
                    string versionUrl = Functions.GetBibAddressFull(version, url);
                    versionUrl = Functions.GetAddressShortWithLibAndPri(versionUrl, ref privateLibrary);

                    bool state = OpenViewer(versionUrl, false, privateLibrary, true, true, ShowTitle, LineByLine);
                    while (!state)
                    {
                        version = (previous ? Functions.GetPreviousBibleVersionName(version) : Functions.GetNextBibleVersionName(version));
                        versionUrl = Functions.GetBibAddressFull(version, url);
                        versionUrl = Functions.GetAddressShortWithLibAndPri(versionUrl, ref privateLibrary);
                        state = OpenViewer(versionUrl, false, privateLibrary, true, true, ShowTitle, LineByLine);
                    }

                    // VersionIndex is set to the version name that finally opened.
                    VersionIndex = version;
                    DocumentFocus();

                    ScrollType = -1;
                    UrlSearchText = "";
                    SearchText = "";

                    if (OnTitle_Update != null)
                    {
                        OnTitle_Update(this, null);
                    }

                    InProcessing = false;
                }
            }
        }

        /// <summary>
        /// Prefixes the store marker so GetPreviousOrNextUrl can find the neighbouring book. If
        /// that address will not open, a second attempt cuts it at ":" to its chapter, or else
        /// opens chapter 1 of the neighbouring book. The second result is not checked.
        /// </summary>
        private void GotoBook(string url, bool previous)
        {
            if ((url.Length > 0))
            {
                if (RecreateDocument())
                {
                    ScrollBarValue = 0;

                    bool privateLibrary = PrivateLibrary;
                    // Example: in the library store the address becomes "LIB_" + url before the
                    // neighbour lookup.
                    url = (privateLibrary ? "PRI_" : "LIB_") + url;

                    url = Functions.GetPreviousOrNextUrl(url, previous);
                    url = Functions.GetAddressShortWithLibAndPri(url, ref privateLibrary);
                    bool state = OpenViewer(url, false, privateLibrary, true, true, ShowTitle, LineByLine);
                    if (!state)
                    {
                        int colonIndex = url.IndexOf(":");
                        if (colonIndex > 0)
                        {
                            url = url.Substring(0, colonIndex);
                        }
                        else
                        {
                            int spaceIndex = url.IndexOf(" ");
                            if (spaceIndex > 0)
                            {
                                url = url.Substring(0, spaceIndex);
                            }
                            url += " 1";
                        }
                        OpenViewer(url, false, privateLibrary, true, true, ShowTitle, LineByLine);
                    }

                    DocumentFocus();

                    ScrollType = -1;
                    UrlSearchText = ""; 
                    SearchText = "";

                    if (OnTitle_Update != null)
                    {
                        OnTitle_Update(this, null);
                    }

                    InProcessing = false;
                }
            }
        }

        /// <summary>
        /// Chapter numbers of 0 or below are ignored. The book is unchanged, so createTree is false
        /// and the tree is kept.
        /// </summary>
        private void GotoChapter(string bib, int chapter, bool previous, int endChapter)
        {
            if ((chapter > 0) )
            {
                if (RecreateDocument())
                {
                    ScrollBarValue = 0;
                    // The new address has no verse part, so OpenViewer loads the whole chapter.
                    string url = bib + " " + chapter.ToString();
                    OpenViewer(url, false, PrivateLibrary, false, true, ShowTitle, LineByLine);

                    DocumentFocus();

                    ScrollType = -1;
                    UrlSearchText = ""; 
                    SearchText = "";

                    if (OnTitle_Update != null)
                    {
                        OnTitle_Update(this, null);
                    }

                    InProcessing = false;
                }
            }
        }

        /// <summary>
        /// Reloads the cache with every tag. For each tag, it looks for any note that refers to a
        /// passage inside the current Url and stops at the first hit. Only tags with such a note,
        /// together with their colours, are sent to the drop-down; the cache keeps all tags.
        /// </summary>
        private void AddAllTagIntoDropDown()
        {
            // The list is reused when it exists, so ReadAllTag always fills an empty list.
            if (m_TagEntryBlock == null)
            {
                m_TagEntryBlock = new List<TypeAndStore.TAG_ENTRY>();
            }
            else
            {
                m_TagEntryBlock.Clear();
            }

            if (this.m_PrivateNoteIOManager.ReadAllTag(ref m_TagEntryBlock))
            {
                // Read notes > add checked items
                List<string> subTagName = new List<string>();
                List<string> subColorRgb = new List<string>();
                bool state;
                foreach (TypeAndStore.TAG_ENTRY tagEntry in m_TagEntryBlock)
                {
                    state = false;
                    List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock = new List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK>();
                    if (this.m_PrivateNoteIOManager.ReadAllPrivateNoteByTag(tagEntry.Name, ref noteSearchBlock))
                    {
                        foreach (TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK noteEntry in noteSearchBlock)
                        {
                            List<string> Bible_List = new List<string>();
                            if (Functions.SpiltPlanTextIntoBibleUrl(noteEntry.Bible, ref Bible_List))
                            {
                                foreach (string bible in Bible_List)
                                {
                                    if (Functions.IsBelongToBible(bible, Url))
                                    {
                                        state = true;
                                        break;
                                    }
                                }
                            }
                            if (state)
                            {
                                break;
                            }
                        }
                    }
                    if (state)
                    {
                        subTagName.Add(tagEntry.Name);
                        subColorRgb.Add(tagEntry.Color);
                    }
                }

                // The two arrays are built in step, so names and colours share indexes.
                DocumentControlObject.AddAllTagIntoDropDown(subTagName.ToArray(), subColorRgb.ToArray(), true);
            }
        }

        /// <summary>
        /// For each note and each passage it refers to, the version part before the first "_" is
        /// dropped and the verse is located in the HTML. The insertion point is moved past the
        /// verse number's closing tags. A marker is then inserted for every content block, either
        /// at its stored offset or directly after the verse number.
        /// </summary>
        private string AddTagIntoText(string data, string tagName, List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock, List<TypeAndStore.TAG_ENTRY> tagBlock)
        {
            string result = data;
            if (data.Length > 0)
            {
                foreach (TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK noteEntry in noteSearchBlock)
                {
                    List<string> Bible_List = new List<string>();
                    if (Functions.SpiltPlanTextIntoBibleUrl(noteEntry.Bible, ref Bible_List))
                    {
                        foreach (string bible in Bible_List)
                        {
                            string verse = bible;
                            int underscoreIndex = verse.IndexOf("_");
                            if (underscoreIndex > 0)
                            {
                                verse = verse.Substring(underscoreIndex + 1);
                            }

                            // A result of 0 or below means the verse was not found, and that
                            // passage is skipped.
                            int i = Functions.GetVerseIndexOfText(data, verse, false);
                            if (i > 0)
                            {
                                string subData = data.Substring(i);
                                // The verse number is assumed to end with "</span></sup>", with a
                                // plain "</span>" tried if that is not found.
                                int iLength = ("</span></sup>").Length;
                                int j = Functions.IndexOf(subData, ("</span></sup>").ToUpper());
                                if (j < 0)
                                {
                                    iLength = ("</span>").Length;
                                    j = Functions.IndexOf(subData, ("</span>").ToUpper());
                                }

                                if (j > 0)
                                {
                                    // Example: verse at 100 and closing tags found 20 characters
                                    // later with length 13 gives i = 133, the first character
                                    // after the verse number.
                                    i = i + j + iLength;
                                }
                            }

                            if (i > 0)
                            {
                                result = data.Substring(0, i);

                                // Markers are inserted into the text after the verse number only;
                                // result holds the part before it.
                                string subTagData = data.Substring(i);

                                foreach (TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION contentBlock in noteEntry.ContentBlock)
                                {
                                    string tag_Id = contentBlock.Selected;
                                    string content = contentBlock.Content;

                                    if (tag_Id.Length > 0)
                                    {
                                        // Selected is expected as "offset@..."; only the first
                                        // part is used, and Convert.ToInt32 throws if it is not
                                        // numeric.
                                        string[] selectedBlock = tag_Id.Split('@');
                                        if (selectedBlock.Length > 1)
                                        {
                                            int zeroPos = Convert.ToInt32(selectedBlock[0]);
                                            if (zeroPos >= 0)
                                            {
                                                string rgb = Functions.GetColorHtmlFromRGB(tagBlock, contentBlock.Tag);
                                                // GetNoteIndexOfText maps the stored offset into the
                                                // text after the verse number.
                                                zeroPos = Functions.GetNoteIndexOfText(subTagData, zeroPos);
                                                // A position outside the text puts the marker after the verse number.
                                                zeroPos = (zeroPos < 0 || zeroPos > subTagData.Length ? 0 : zeroPos);
                                                // The marker is a 6px coloured box whose vbtag holds
                                                // tagName. The removal methods only drop <sup><span>
                                                // blocks that contain both vbtitle and vbcontent, so
                                                // this format and those checks must change together.
                                                string subTag = Functions.AddHandCursor("<sup><span style=\"font-family:Times New Roman; font-size:6px; background-color: {0}; width:6px; height:6px; border:1px solid #aaaaaa;\" id=vb100 vbtag=\"{1}\"> </span></sup>");
                                                subTag = String.Format(subTag, rgb, tagName);

                                                // Each marker is preceded by a space and carries the
                                                // block's title and content.
                                                subTagData = subTagData.Substring(0, zeroPos) + " " + Functions.AddTitleAndContentText(subTag, contentBlock.Title, content) + subTagData.Substring(zeroPos);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string rgb = Functions.GetColorHtmlFromRGB(tagBlock, contentBlock.Tag);
                                        string subTag = Functions.AddHandCursor("<sup><span style=\"font-family:Times New Roman; font-size:6px; background-color: {0}; width:6px; height:6px; border:1px solid #aaaaaa;\" id=vb100 vbtag=\"{1}\"> </span></sup>");
                                        subTag = String.Format(subTag, rgb, tagName);

                                        // Blocks without a stored position are placed directly
                                        // after the verse number, ahead of anything already there.
                                        subTagData = " " + Functions.AddTitleAndContentText(subTag, contentBlock.Title, content) + subTagData;
                                    }
                                }

                                result += subTagData;
                                // data is replaced with the marked-up text, so the next passage's
                                // search and offsets see the markers already inserted.
                                data = result;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the HTML piece by piece. Each "&lt;sup&gt;&lt;span" ...
        /// "&lt;/span&gt;&lt;/sup&gt;" block that contains both vbcontent= and vbtitle=
        /// (case-insensitive) is dropped, and any other block, such as a verse number, is kept. An
        /// unterminated block ends the scan with the rest copied unchanged. Empty input returns "".
        /// </summary>
        private string RemoveAllTagFromText(string data)
        {
            string bodyInnerHtml = "";
            if (data.Length > 0)
            {
                int tagIndex = 0;
                do
                {
                    tagIndex = Functions.IndexOf(data, "<sup><span");
                    if (tagIndex < 0)
                    {
                        bodyInnerHtml += data;
                        break;
                    }

                    string leftText = data.Substring(0, tagIndex);
                    string rightText = data.Substring(tagIndex);

                    int spanEnd = Functions.IndexOf(rightText, "</span></sup>");
                    if (spanEnd > 0)
                    {
                        string tagText = rightText.Substring(0, spanEnd + ("</span></sup>").Length);
                        string upperTagText = tagText.ToUpper();
                        bodyInnerHtml += leftText + ((data[tagIndex] == ' ') ? " " : "");
                        if (!((upperTagText.Contains("vbcontent=".ToUpper())) && (upperTagText.Contains("vbtitle=".ToUpper()))))
                        {
                            bodyInnerHtml += tagText;
                        }

                        // Scanning continues right after the closing "</sup>" of the block just
                        // handled.
                        data = rightText.Substring(spanEnd + ("</span></sup>").Length); 
                    }
                    else
                    {
                        bodyInnerHtml += data;
                        break;
                    }
                } while (tagIndex >= 0);
            }

            return bodyInnerHtml;
        }

        /// <summary>
        /// Same scan as RemoveAllTagFromText, but a block is dropped only if its vbtag equals
        /// tagName in double or single quotes, ignoring case, and it also has vbcontent and
        /// vbtitle. Markers of other tags survive.
        /// </summary>
        private string RemoveTagFromText(string data, string tagName)
        {
            string bodyInnerHtml = "";
            if (data.Length > 0)
            {
                int tagIndex = 0;
                do
                {
                    tagIndex = Functions.IndexOf(data, "<sup><span");
                    if (tagIndex < 0)
                    {
                        bodyInnerHtml += data;
                        break;
                    }

                    string leftText = data.Substring(0, tagIndex);
                    string rightText = data.Substring(tagIndex);

                    int spanEnd = Functions.IndexOf(rightText, "</span></sup>");
                    if (spanEnd > 0)
                    {
                        string tagText = rightText.Substring(0, spanEnd + ("</span></sup>").Length);
                        string upperTagText = tagText.ToUpper();
                        bodyInnerHtml += leftText + ((data[tagIndex] == ' ') ? " " : "");
                        if (!((upperTagText.Contains("vbtag=".ToUpper() + "\"" + tagName.ToUpper() + "\"") || upperTagText.Contains("vbtag=".ToUpper() + "'" + tagName.ToUpper() + "'")) && upperTagText.Contains("vbcontent=".ToUpper()) && upperTagText.Contains("vbtitle=".ToUpper())))
                        {
                            bodyInnerHtml += tagText;
                        }

                        data = rightText.Substring(spanEnd + ("</span></sup>").Length);
                    }
                    else
                    {
                        bodyInnerHtml += data;
                        break;
                    }
                } while (tagIndex >= 0);
            }

            return bodyInnerHtml;
        }

        /// <summary>
        /// Reduces srcUrl to the part after the last "_" and before ":", then compares it, ignoring
        /// case, with each address in destUrl cut at ":". Two addresses in the same chapter
        /// therefore match whatever their verses.
        /// </summary>
        private bool IsBelongTo(string srcUrl, string destUrl)
        {
            srcUrl = Functions.GetLastAddressShortByCharacter(srcUrl, "_");
            srcUrl = Functions.GetFirstShortByCharacter(srcUrl, ":");
            srcUrl = srcUrl.ToUpper();

            List<string> url_List = new List<string>();
            Functions.SpiltPlanTextIntoBibleUrl(destUrl, ref url_List);
            foreach (string url in url_List)
            {
                string  shortUrl = Functions.GetFirstShortByCharacter(url, ":");
                if (srcUrl == shortUrl.ToUpper())
                { 
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies a tag colour change that arrives as "name|rgb" for a passage, and only when that
        /// passage is in the current chapter. With no cached tags, it only rebuilds the drop-down
        /// and does not reload.
        /// </summary>
        public void ReloadTag(string bible, string tagAndColor)
        {
            string url = DocumentCurrentUrl;
            if ((url.Length > 0) && IsBelongTo(url, bible))
            {
                if (m_TagEntryBlock == null || m_TagEntryBlock.Count == 0)
                {
                    AddAllTagIntoDropDown();
                    return;
                }

                string[] tagAndColorBlock = tagAndColor.Split('|');
                // Input without a '|' carries no colour and is ignored.
                if (tagAndColorBlock.Length > 1)
                {
                    string tagName = tagAndColorBlock[0];
                    string rgbColor = tagAndColorBlock[1];

                    bool state = false;
                    for (int i = 0; i < m_TagEntryBlock.Count; i++)
                    {
                        TypeAndStore.TAG_ENTRY tagEntry = m_TagEntryBlock[i];
                        if (tagEntry.Name.ToUpper() == tagName.ToUpper())
                        {
                            state = true;
                            // The updated entry is removed and re-added, so a changed tag moves to
                            // the end of the cache.
                            tagEntry.Color = rgbColor;
                            m_TagEntryBlock.RemoveAt(i);
                            m_TagEntryBlock.Add(tagEntry);
                            break;
                        }
                    }

                    // The drop-down is updated only after RecreateDocument succeeds, together with
                    // the reload that redraws the markers in the new colour.
                    if (RecreateDocument())
                    {
                        if (state)
                        {
                            DocumentControlObject.ReplaceTagIntoDropDown(tagName, rgbColor);
                        }
                        else
                        {
                            TypeAndStore.TAG_ENTRY tagEntry = new TypeAndStore.TAG_ENTRY();
                            tagEntry.Name = tagName;
                            tagEntry.Color = rgbColor;
                            m_TagEntryBlock.Add(tagEntry);

                            DocumentControlObject.AddTagIntoDropDown(tagName, rgbColor);
                        }

                        // DocumentUrl is cleared before the forced reopen of the current address.
                        DocumentUrl = "";
                        OpenViewer(url, false, PrivateLibrary, false, true, ShowTitle, LineByLine);
                        InProcessing = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the version drop-down from VersionIndex + "_" + DocumentUrl. When DocumentUrl
        /// holds only the book, GetAllVersionBible tests chapter 1 of that book.
        /// </summary>
        public void LoadAllBibleVersion()
        {
            string url = VersionIndex + "_" + DocumentUrl;
            List<string> bibVersionNameList = new List<string>();
            List<string> bibVersionTextList = new List<string>();
            if (GetAllVersionBible(url, ref bibVersionNameList, ref bibVersionTextList))
            {
                AddAllBibleVersionIntoDropDown(bibVersionNameList, bibVersionTextList, VersionIndex);
            }
        }
    }
}
