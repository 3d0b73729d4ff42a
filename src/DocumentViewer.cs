using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    /// <summary>
    /// Base of the reading viewers: a toolbar (DocumentControlObject) over a BlankPage, with a
    /// left panel for the book tree. The page keeps the HTML; the viewer adds paging (the page
    /// holds chapters CurrentUrl of UrlMaximum, and OnWindow_Scroll asks the host for the next
    /// one), the popups, and wires the toolbar and the page to its virtual members.
    /// </summary>
    public class DocumentViewer : UserControl
    {
        #region Declarations
        /// <summary>
        /// Raised by derived viewers when the title changes.
        /// </summary>
        public EventHandler OnTitle_Update;
        /// <summary>
        /// Raised, with this viewer as sender, after CurrentUrl has moved to the next chapter: the
        /// host then opens that chapter with writeDocument, which appends it to the page.
        /// </summary>
        public EventHandler OnWindow_Scroll;
        public EventHandler OnBody_Escape;

        /// <summary>
        /// The search words' highlight span (Functions.AddForeColorIntoSpan); with the find bar's
        /// (BlankPage.HIGHLIGHT_SPAN) it is not part of the text. Tag markers carry vb100 too but
        /// are different spans, so they stay.
        /// </summary>
        private const string SEARCH_SPAN = "<span style=\"color: red\" id=vb100>";

        private IContainer components;
        private DocumentToolStrip tspDocument;
        private Panel pnlLeft;
        private Splitter splLeft;
        private BlankPage bpgPage;

        private string m_DocumentUrl = "";
        private string m_DocumentCurrentUrl = "";
        private string m_Url = "";
        private string m_ReferenceTag = "";
        private string m_Title = "";
        private string m_ShortTitle = "";
        private string m_UrlToolTip = "";
        private bool m_PrivateLibrary;
        private bool m_ShowTitle = true;
        private bool m_LineByLine;
        private bool m_CreateTree;
        private bool m_InProcessing;
        private bool m_RunLoad;
        private bool m_CommandVisible = true;
        private int m_Chapter;
        #endregion

        #region Construct & Destructor
        public DocumentViewer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tspDocument = new LanriRex.DocumentToolStrip();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.splLeft = new System.Windows.Forms.Splitter();
            this.bpgPage = new LanriRex.BlankPage(this.components);
            this.SuspendLayout();
            // 
            // tspDocument
            // 
            this.tspDocument.Dock = System.Windows.Forms.DockStyle.Top;
            this.tspDocument.Name = "tspDocument";
            this.tspDocument.OnPreviousVersion_Click += new System.EventHandler(this.PreviousVersion_Click);
            this.tspDocument.OnNextVersion_Click += new System.EventHandler(this.NextVersion_Click);
            this.tspDocument.OnPreviousBook_Click += new System.EventHandler(this.PreviousBook_Click);
            this.tspDocument.OnNextBook_Click += new System.EventHandler(this.NextBook_Click);
            this.tspDocument.OnPreviousChapter_Click += new System.EventHandler(this.PreviousChapter_Click);
            this.tspDocument.OnNextChapter_Click += new System.EventHandler(this.NextChapter_Click);
            this.tspDocument.OnReload_Click += new System.EventHandler(this.Reload_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(180, 300);
            // 
            // splLeft
            // 
            this.splLeft.Name = "splLeft";
            this.splLeft.Size = new System.Drawing.Size(3, 300);
            // 
            // bpgPage
            // 
            this.bpgPage.AllowCopy = true;
            this.bpgPage.CurrentUrl = -1;
            this.bpgPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bpgPage.Name = "bpgPage";
            this.bpgPage.UrlMaximum = -1;
            this.bpgPage.Zoom = 100;
            this.bpgPage.OnBody_LoadFinish = new System.EventHandler(this.Page_LoadFinish);
            this.bpgPage.OnBody_ScrollBottom += new System.EventHandler(this.Page_ScrollBottom);
            this.bpgPage.OnBody_Escape += new System.EventHandler(this.Page_Escape);
            this.bpgPage.OnBody_MouseUp += new System.EventHandler(this.Page_MouseUp);
            // 
            // DocumentViewer
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bpgPage);
            this.Controls.Add(this.splLeft);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.tspDocument);
            this.Name = "DocumentViewer";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The toolbar.
        /// </summary>
        public DocumentToolStrip DocumentControlObject
        {
            get { return this.tspDocument; }
        }

        /// <summary>
        /// The page. Its OnBody_Reload and OnBody_LoadFinish are for the derived viewer, which
        /// attaches them on each open; RecreateDocument detaches them. OnBody_LoadFinish runs once
        /// the page holds its first chapter.
        /// </summary>
        public BlankPage SearchDocument
        {
            get { return this.bpgPage; }
        }

        /// <summary>
        /// The address typed into the toolbar, completed with the page's version and library:
        /// "Sa 2" gives "LIB_TT_Sa 2", "TTHD_Sa 2" gives "LIB_TTHD_Sa 2".
        /// </summary>
        public string CommandText
        {
            get
            {
                string text = this.tspDocument.CommandText.Trim();
                if (text.Length > 0 && !text.StartsWith("LIB_") && !text.StartsWith("PRI_"))
                {
                    if (Functions.GetFirstShortByCharacter(text, " ").Contains("_"))
                        text = (this.m_PrivateLibrary ? "PRI_" : "LIB_") + text;
                    else
                        text = this.VersionIndex + "_" + text;
                }
                return text;
            }
        }

        /// <summary>
        /// Whether the viewer shows a command box of its own beside the toolbar's address box.
        /// The Bible viewer clears it; no viewer here has such a box, so it is only kept.
        /// </summary>
        public bool CommandVisible
        {
            get { return this.m_CommandVisible; }
            set { this.m_CommandVisible = value; }
        }

        /// <summary>
        /// Shows the left panel with the tree given to CreateTreeView.
        /// </summary>
        public bool LeftBlankVisible
        {
            get { return this.pnlLeft.Visible; }
            set { this.pnlLeft.Visible = this.splLeft.Visible = value; }
        }

        /// <summary>
        /// The page address: the book and the chapter the host pages from ("TT_Sa").
        /// </summary>
        public string DocumentUrl
        {
            get { return this.m_DocumentUrl; }
            set { this.m_DocumentUrl = (value == null ? "" : value); }
        }

        /// <summary>
        /// The address opened ("TT_Sa 1"); it is shown in the toolbar's address box.
        /// </summary>
        public string DocumentCurrentUrl
        {
            get { return this.m_DocumentCurrentUrl; }
            set { this.tspDocument.CommandText = this.m_DocumentCurrentUrl = (value == null ? "" : value); }
        }

        /// <summary>
        /// The address without its version ("Sa 1").
        /// </summary>
        public string Url
        {
            get { return this.m_Url; }
            set { this.m_Url = (value == null ? "" : value); }
        }

        public string ReferenceTag
        {
            get { return this.m_ReferenceTag; }
            set { this.m_ReferenceTag = value; }
        }

        public string Title
        {
            get { return this.m_Title; }
            set { this.m_Title = value; }
        }

        public string ShortTitle
        {
            get { return this.m_ShortTitle; }
            set { this.m_ShortTitle = value; }
        }

        public string UrlToolTip
        {
            get { return this.m_UrlToolTip; }
            set { this.m_UrlToolTip = value; }
        }

        public bool PrivateLibrary
        {
            get { return this.m_PrivateLibrary; }
            set { this.m_PrivateLibrary = value; }
        }

        /// <summary>
        /// The options the page was read with; the toolbar shows them.
        /// </summary>
        public bool ShowTitle
        {
            get { return this.m_ShowTitle; }
            set { this.tspDocument.ShowTitle = this.m_ShowTitle = value; }
        }

        public bool LineByLine
        {
            get { return this.m_LineByLine; }
            set { this.tspDocument.LineByLine = this.m_LineByLine = value; }
        }

        public bool CreateTree
        {
            get { return this.m_CreateTree; }
            set { this.m_CreateTree = value; }
        }

        /// <summary>
        /// Set by RecreateDocument; the caller clears it when the new page is open.
        /// </summary>
        public bool InProcessing
        {
            get { return this.m_InProcessing; }
            set { this.m_InProcessing = value; }
        }

        /// <summary>
        /// Set after DocumentWriteHeader: once the header has loaded, the page takes its first
        /// chapter and OnBody_LoadFinish runs; then it is false again.
        /// </summary>
        public bool RunLoad
        {
            get { return this.m_RunLoad; }
            set { this.m_RunLoad = value; }
        }

        /// <summary>
        /// The number of chapters of the book shown.
        /// </summary>
        public int Chapter
        {
            get { return this.m_Chapter; }
            set { this.m_Chapter = value; }
        }

        public bool AllowCopy
        {
            get { return this.bpgPage.AllowCopy; }
        }

        /// <summary>
        /// The last chapter on the page.
        /// </summary>
        public int CurrentUrl
        {
            get { return this.bpgPage.CurrentUrl; }
            set { this.bpgPage.CurrentUrl = value; }
        }

        /// <summary>
        /// The last chapter the page may take.
        /// </summary>
        public int UrlMaximum
        {
            get { return this.bpgPage.UrlMaximum; }
            set { this.bpgPage.UrlMaximum = value; }
        }

        public int PageType
        {
            get { return this.bpgPage.PageType; }
            set { this.bpgPage.PageType = value; }
        }

        public int Zoom
        {
            get { return this.bpgPage.Zoom; }
            set { this.bpgPage.Zoom = value; }
        }

        public int ScrollBarValue
        {
            get { return this.bpgPage.ScrollBarValue; }
            set { this.bpgPage.ScrollBarValue = value; }
        }

        /// <summary>
        /// 1 scrolls to the verse in UrlSearchText after loading, -1 starts at the top.
        /// </summary>
        public int ScrollType
        {
            get { return (int)this.bpgPage.ScrollType; }
            set { this.bpgPage.ScrollType = (TypeAndStore.SCROLL_TYPE)value; }
        }

        public int OpenWindowType
        {
            get { return (int)this.bpgPage.OpenWindowType; }
            set { this.bpgPage.OpenWindowType = (TypeAndStore.OPEN_WINDOW_TYPE)value; }
        }

        public string VersionIndex
        {
            get { return this.bpgPage.VersionIndex; }
            set { this.bpgPage.VersionIndex = value; }
        }

        public string UrlSearchText
        {
            get { return this.bpgPage.UrlSearchText; }
            set { this.bpgPage.UrlSearchText = value; }
        }

        public string SearchText
        {
            get { return this.bpgPage.SearchText; }
            set { this.bpgPage.SearchText = value; }
        }

        public string HeaderHtml
        {
            get { return this.bpgPage.HeaderHtml; }
            set { this.bpgPage.HeaderHtml = value; }
        }

        /// <summary>
        /// The note of the element clicked last (a tag marker's content or a note).
        /// </summary>
        public string NoteHtml
        {
            get { return this.bpgPage.NoteHtml; }
        }

        public string TitleHtml
        {
            get { return this.bpgPage.TitleHtml; }
        }

        /// <summary>
        /// The cross-reference address of the element clicked last.
        /// </summary>
        public string RefHtml
        {
            get { return this.bpgPage.RefHtml; }
        }

        public string DocumentBodyInnerHtml
        {
            get { return this.bpgPage.DocumentBodyInnerHtml; }
            set { this.bpgPage.DocumentBodyInnerHtml = value; }
        }

        /// <summary>
        /// Starts a new page from a header; set RunLoad after it.
        /// </summary>
        public string DocumentWriteHeader
        {
            set { this.bpgPage.DocumentWriteHeader = value; }
        }

        /// <summary>
        /// Appends a chapter to the page's body.
        /// </summary>
        public string DocumentWrite
        {
            set { this.bpgPage.DocumentWrite = value; }
        }
        #endregion

        #region Virtual methods (toolbar and page)
        public virtual void PreviousVersion_Click(object sender, EventArgs e)
        {
        }

        public virtual void NextVersion_Click(object sender, EventArgs e)
        {
        }

        public virtual void PreviousBook_Click(object sender, EventArgs e)
        {
        }

        public virtual void NextBook_Click(object sender, EventArgs e)
        {
        }

        public virtual void PreviousChapter_Click(object sender, EventArgs e)
        {
        }

        public virtual void NextChapter_Click(object sender, EventArgs e)
        {
        }

        public virtual void Reload_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A click in the page: the derived viewer opens the note or cross-reference clicked.
        /// </summary>
        public virtual void Body_MouseUp(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the passage of a cross-reference in a popup; this viewer has no reader for it.
        /// </summary>
        public virtual bool OpenDialogRefHtml(string refHtml)
        {
            return false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Empties the page for a new open. False while the viewer is busy; otherwise it is busy
        /// until the caller clears InProcessing. The page's hooks for the derived viewer go, so
        /// the next open attaches them once.
        /// </summary>
        public bool RecreateDocument()
        {
            if (this.m_InProcessing)
                return false;

            this.m_InProcessing = true;
            this.m_RunLoad = false;
            this.bpgPage.OnBody_LoadFinish = new EventHandler(this.Page_LoadFinish);
            this.bpgPage.OnBody_Reload = null;
            this.bpgPage.DocumentText = "";
            this.bpgPage.NoteHtml = this.bpgPage.TitleHtml = this.bpgPage.RefHtml = "";
            return true;
        }

        /// <summary>
        /// Reads the note (a tag marker's content or a note), title and cross-reference of the
        /// element under the mouse into NoteHtml, TitleHtml and RefHtml; over no note they are
        /// cleared unless keep. Only a browser with a document can tell the element; without one
        /// they stay as they are. True when sender is the page.
        /// </summary>
        public bool CheckIsBlankPage(object sender, bool keep)
        {
            HtmlDocument document = this.bpgPage.Browser.Document;
            if (document != null)
            {
                HtmlElement element = document.GetElementFromPoint(this.bpgPage.Browser.PointToClient(Control.MousePosition));
                while (element != null && (element.GetAttribute(Constants.vbStrContent) + element.GetAttribute(Constants.vbStrNote) + element.GetAttribute(Constants.vbStrRef)).Length == 0)
                    element = element.Parent;
                if (element != null || !keep)
                {
                    this.bpgPage.NoteHtml = (element == null ? "" : element.GetAttribute(Constants.vbStrContent) + element.GetAttribute(Constants.vbStrNote));
                    this.bpgPage.TitleHtml = (element == null ? "" : element.GetAttribute(Constants.vbStrTitle));
                    this.bpgPage.RefHtml = (element == null ? "" : element.GetAttribute(Constants.vbStrRef));
                }
            }
            return (sender == this.bpgPage);
        }

        /// <summary>
        /// Shows a note in a window of its own: a GeneralForm with a SeeMoreViewer. html is a whole
        /// body when bodyHtml is set, else a fragment that is put in one.
        /// </summary>
        public bool OpenDialogNoteHtml(string titleHtml, string html, bool bodyHtml)
        {
            if (string.IsNullOrEmpty(html))
                return false;

            SeeMoreViewer seeMoreViewer = new SeeMoreViewer();
            seeMoreViewer.Title = titleHtml;
            seeMoreViewer.Zoom = RegistryManager.GetSeeMoreZoom();
            seeMoreViewer.DocumentText = (bodyHtml ? html : "<body>" + html + "</body>");

            GeneralForm form = new GeneralForm();
            form.Text = titleHtml;
            form.Size = new Size(480, 320);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.DocumentControl = seeMoreViewer;
            form.Owner = this.FindForm();
            form.Show();
            return true;
        }

        /// <summary>
        /// Puts the tree into the left panel.
        /// </summary>
        public void CreateTreeView(TreeViewer treeView)
        {
            if (!this.pnlLeft.Controls.Contains(treeView))
            {
                this.pnlLeft.Controls.Clear();
                treeView.Dock = DockStyle.Fill;
                this.pnlLeft.Controls.Add(treeView);
            }
        }

        public void AddAllBibleVersionIntoDropDown(List<string> bibVersionNameList, List<string> bibVersionTextList, string currentVersion)
        {
            this.tspDocument.AddAllBibleVersionIntoDropDown(bibVersionNameList, bibVersionTextList, currentVersion);
        }

        public void AddAllReferenceLinkIntoDropDown(string refTag)
        {
            this.tspDocument.AddAllReferenceLinkIntoDropDown(refTag);
        }

        public void AddBibleTextIntoComboBox(string versionIndex)
        {
            this.tspDocument.AddBibleTextIntoComboBox(versionIndex);
        }

        /// <summary>
        /// The next open starts the tag list afresh: every tag as the viewer lists it.
        /// </summary>
        public void ResetAllTag()
        {
            this.tspDocument.ResetAllTag();
        }

        /// <summary>
        /// Applies the saved styles to the verses of the page: each list holds verse addresses
        /// ("Sa 1:2"), the colour lists the colour of the address at the same index.
        /// </summary>
        public void EditAll(List<string> bold, List<string> italic, List<string> underline,
                            List<string> foreColorUrl, List<string> foreColor, List<string> highlightUrl, List<string> highlightColor)
        {
            string html = DocumentBodyInnerHtml;
            string oldHtml = html;
            foreach (string url in bold)
                html = EditVerse(html, url, "<b id=vb100>", "</b>");
            foreach (string url in italic)
                html = EditVerse(html, url, "<i id=vb100>", "</i>");
            foreach (string url in underline)
                html = EditVerse(html, url, "<u id=vb100>", "</u>");
            for (int i = 0; i < foreColorUrl.Count && i < foreColor.Count; i++)
                html = EditVerse(html, foreColorUrl[i], "<font color=\"" + foreColor[i] + "\" id=vb100>", "</font>");
            for (int i = 0; i < highlightUrl.Count && i < highlightColor.Count; i++)
                html = EditVerse(html, highlightUrl[i], "<font style=\"background-color: " + highlightColor[i] + "\" id=vb100>", "</font>");

            if (html != oldHtml)
                DocumentBodyInnerHtml = html;
        }

        /// <summary>
        /// Wraps the text of each verse span of url (&lt;span vburl='url'&gt;) in begin and end.
        /// </summary>
        private static string EditVerse(string html, string url, string begin, string end)
        {
            string key = "<span vburl='" + url + "'>";
            for (int index = html.IndexOf(key, StringComparison.OrdinalIgnoreCase); index >= 0; index = html.IndexOf(key, index + 1, StringComparison.OrdinalIgnoreCase))
            {
                int textIndex = index + key.Length;
                int endIndex = html.IndexOf("</span>", textIndex, StringComparison.OrdinalIgnoreCase);
                if (endIndex < 0)
                    break;
                html = html.Substring(0, textIndex) + begin + html.Substring(textIndex, endIndex - textIndex) + end + html.Substring(endIndex);
            }
            return html;
        }

        /// <summary>
        /// Removes the find bar's and the search words' highlight from the page; tag markers stay.
        /// </summary>
        public void RemoveForeColorFromSpan()
        {
            string html = DocumentBodyInnerHtml;
            string text = Functions.RemoveForeColorFromSpan(html, BlankPage.HIGHLIGHT_SPAN, BlankPage.HIGHLIGHT_SPAN, "</span>");
            text = Functions.RemoveForeColorFromSpan(text, SEARCH_SPAN, SEARCH_SPAN, "</span>");
            if (text != html)
                DocumentBodyInnerHtml = text;
        }

        /// <summary>
        /// Copies the text selected in the page, or the whole page, as HTML and plain text.
        /// </summary>
        public void Copy()
        {
            if (AllowCopy)
            {
                string html = (string.IsNullOrEmpty(this.bpgPage.SelectedText) ? DocumentBodyInnerHtml : this.bpgPage.SelectedText);
                if (html.Length > 0)
                    Functions.CopyHTMLToClipBoard(html);
            }
        }

        public void DocumentFocus()
        {
            this.bpgPage.ScrollBar.Focus();
        }

        /// <summary>
        /// With ScrollType 1, brings the verse UrlSearchText into view; only a browser with a
        /// document can scroll to it.
        /// </summary>
        public void ScrollToElement()
        {
            HtmlDocument document = this.bpgPage.Browser.Document;
            if (document != null && ScrollType == 1 && UrlSearchText.Length > 0)
            {
                HtmlElement element = document.GetElementById(Functions.GetFirstAddressShortByCharacter(UrlSearchText, "_") + "VE");
                if (element != null)
                    element.ScrollIntoView(true);
            }
        }

        public void SetScrollBarSize(bool top)
        {
            this.bpgPage.SetScrollBarSize(top);
        }

        /// <summary>
        /// Asks the host for the chapter after CurrentUrl, up to UrlMaximum.
        /// </summary>
        private bool NextPage()
        {
            if (CurrentUrl < UrlMaximum && CurrentUrl >= 0)
            {
                CurrentUrl = CurrentUrl + 1;
                if (this.OnWindow_Scroll != null)
                    this.OnWindow_Scroll(this, EventArgs.Empty);
                return true;
            }
            return false;
        }
        #endregion

        #region Page events
        /// <summary>
        /// Runs first on the page's load: after a header opened with RunLoad, the page takes its
        /// first chapter before the derived viewer's OnBody_LoadFinish handlers run.
        /// </summary>
        private void Page_LoadFinish(object sender, EventArgs e)
        {
            if (this.m_RunLoad)
            {
                this.m_RunLoad = false;
                NextPage();
            }
        }

        private void Page_ScrollBottom(object sender, EventArgs e)
        {
            if (!this.m_InProcessing && NextPage())
                SetScrollBarSize(false);
        }

        private void Page_Escape(object sender, EventArgs e)
        {
            if (this.OnBody_Escape != null)
                this.OnBody_Escape(this, e);
        }

        /// <summary>
        /// The note clicked belongs to that click only, so it is cleared afterwards.
        /// </summary>
        private void Page_MouseUp(object sender, EventArgs e)
        {
            Body_MouseUp(sender, e);
            this.bpgPage.NoteHtml = this.bpgPage.TitleHtml = this.bpgPage.RefHtml = "";
        }
        #endregion
    }
}
