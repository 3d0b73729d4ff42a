/*
 * Keeps the page's HTML in m_Html and treats it as the real document: every body, text and write
 * property reads or splices that string and then goes through the DocumentText setter. That setter
 * resets the search position and pushes the HTML to the browser. Find (Search, SearchAll,
 * HighlightAll) works on the plain text of the stored body, not on the browser's document.
 * Scroll-bar events become ScrollDown calls or direct value changes. Reload, Escape and MouseUp
 * from the bar are raised again as the page's own events, with the page as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    /// <summary>
    /// The HTML page of every viewer: a BlankWebBrowser with its own vertical scroll bar and a find
    /// bar at the bottom (Ctrl+F). The page keeps the HTML it is given in its own field and hands
    /// it on to the browser, so its text properties and the find logic work on that HTML even
    /// where the browser has no document.
    /// </summary>
    public class BlankPage : UserControl
    {
        #region Declarations
        /// <summary>
        /// Raised when the scroll bar asks for a reload (F5).
        /// </summary>
        public EventHandler OnBody_Reload;
        /// <summary>
        /// Raised once after a header written through DocumentWriteHeader has loaded.
        /// </summary>
        public EventHandler OnBody_LoadFinish;
        /// <summary>
        /// Raised when the page is scrolled down to its bottom.
        /// </summary>
        public EventHandler OnBody_ScrollBottom;
        /// <summary>
        /// Raised, with the page as sender, when the scroll bar reports Escape.
        /// </summary>
        public EventHandler OnBody_Escape;
        /// <summary>
        /// Raised, with the page as sender, on the scroll bar's mouse-up.
        /// </summary>
        public EventHandler OnBody_MouseUp;

        private IContainer components;
        private BlankWebBrowser wbrBrowser;
        private VerticalScrollbarControl vscScrollBar;
        private SearchDocumentTool sdtSearchTool;

        /// <summary>
        /// Never null: it starts as "" and the only writer, the DocumentText setter, turns null
        /// into "".
        /// </summary>
        private string m_Html = "";
        private string m_HeaderHtml = "";
        /// <summary>
        /// Start of the last match in the plain body text, or -1 when there is none. It is reset on
        /// every document change, so the next forward Search begins at 0 (-1 + 1).
        /// </summary>
        private int m_SearchIndex = -1;

        /// <summary>
        /// The span HighlightAll puts round each match.
        /// </summary>
        public const string HIGHLIGHT_SPAN = "<span style=\"background-color: yellow\" id=vb100>";
        #endregion

        #region Construct & Destructor
        public BlankPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the page to the container lets that container dispose it along with its other
        /// components.
        /// </summary>
        public BlankPage(IContainer container)
        {
            container.Add(this);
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
        #endregion

        #region Properties
        public bool AllowBold { get; set; }
        public bool AllowCopy { get; set; }
        public bool AllowDrag { get; set; }
        public bool AllowForeColor { get; set; }
        public bool AllowHighlight { get; set; }
        public bool AllowItalic { get; set; }
        public bool AllowPaste { get; set; }
        public bool AllowShowContextMenu { get; set; }
        public bool AllowUnderline { get; set; }
        public bool AllowZoom { get; set; }
        /// <summary>
        /// False from DocumentWriteHeader until BeginLoad's timer ticks, then true.
        /// </summary>
        public bool LoadFinish { get; set; }
        public bool CompareByVerse { get; set; }
        public bool MutilWindow { get; set; }
        public bool SearchBible { get; set; }
        public int CurrentUrl { get; set; }
        public int UrlMaximum { get; set; }
        public int PageType { get; set; }
        public int MaximizeZoomIndex { get; set; }
        public int MinimizeZoomIndex { get; set; }
        public string DocumentStyle { get; set; }
        public string LinkHtml { get; set; } = "";
        public string MenuUrlText { get; set; } = "";
        public string NoteHtml { get; set; } = "";
        public string RefHtml { get; set; } = "";
        public string TitleHtml { get; set; } = "";
        public string UrlHtml { get; set; } = "";
        public string ScrollUrl { get; set; } = "";
        public string SearchText { get; set; } = "";
        public string SelectedText { get; set; } = "";
        public string UrlSearchText { get; set; } = "";
        public string VersionIndex { get; set; } = "";
        public TypeAndStore.OPEN_WINDOW_TYPE OpenWindowType { get; set; }
        public TypeAndStore.SCROLL_TYPE ScrollType { get; set; }

        /// <summary>
        /// The browser's own scroll bars are turned off in InitializeComponent, so this bar is the
        /// only one the page shows.
        /// </summary>
        public bool VerticalScrollBarEnabled
        {
            get { return vscScrollBar.Visible; }
            set { vscScrollBar.Visible = value; }
        }

        public int ScrollBarValue
        {
            get { return vscScrollBar.Value; }
            set { vscScrollBar.Value = value; }
        }

        /// <summary>
        /// Passed straight through to the scroll bar, which starts at 100.
        /// </summary>
        public int Zoom
        {
            get { return vscScrollBar.Zoom; }
            set { vscScrollBar.Zoom = value; }
        }

        /// <summary>
        /// The head of the page, as its reader gave it.
        /// </summary>
        public string HeaderHtml
        {
            get { return m_HeaderHtml; }
            // Stored only; nothing in this class writes it into the document.
            set { m_HeaderHtml = (value == null ? "" : value); }
        }

        /// <summary>
        /// The whole document. Setting it replaces the page.
        /// </summary>
        public string DocumentText
        {
            get { return m_Html; }
            set
            {
                // The search position is cleared before showing the page, because old offsets mean
                // nothing in new text. m_Html is already updated even if the browser then refuses
                // it.
                m_Html = (value == null ? "" : value);
                m_SearchIndex = -1;
                ShowDocument();
            }
        }

        /// <summary>
        /// Writes into the open document's body after what is already there, as the browser
        /// does; into an empty page it writes the whole document.
        /// </summary>
        public string DocumentWrite
        {
            // Reads the body and writes it back longer. With "<body>a</body>", writing "b" gives
            // "<body>ab</body>". With an empty m_Html the bounds are 0..0, so the value becomes
            // the whole document.
            set { DocumentBodyInnerHtml = DocumentBodyInnerHtml + value; }
        }

        /// <summary>
        /// Starts a new page from a header and raises OnBody_LoadFinish once the page has loaded,
        /// as the browser does after its document completes.
        /// </summary>
        public string DocumentWriteHeader
        {
            set
            {
                // DocumentText is set before BeginLoad, so the finish event can only come after
                // the new HTML is in place.
                DocumentText = value;
                LoadFinish = false;
                BeginLoad();
            }
        }

        /// <summary>
        /// Everything between the body tags; the whole document when it has no body tag.
        /// </summary>
        public string DocumentBodyInnerHtml
        {
            get
            {
                // For "<body class=x>hi</body>", the tag's '>' is at 13, so begin is 14; "</body>"
                // is at 16, so end is 16, and the result is "hi".
                int begin, end;
                GetBodyBounds(out begin, out end);
                return m_Html.Substring(begin, end - begin);
            }
            set
            {
                int begin, end;
                GetBodyBounds(out begin, out end);
                // Keeps everything before the opening tag's end and from "</body>" on, replacing
                // only the middle.
                DocumentText = m_Html.Substring(0, begin) + value + m_Html.Substring(end);
            }
        }

        public string DocumentBodyOuterHtml
        {
            // The getter rebuilds a bare body tag without the original attributes; the setter
            // replaces the whole document, not just the body.
            get { return "<body>" + DocumentBodyInnerHtml + "</body>"; }
            set { DocumentText = (value == null ? "" : value); }
        }

        public string DocumentBodyInnerText
        {
            // The plain text is whatever Functions.GetPlanText makes of the body HTML; the setter
            // stores its value unchanged as body HTML.
            get { return Functions.GetPlanText(DocumentBodyInnerHtml); }
            set { DocumentBodyInnerHtml = (value == null ? "" : value); }
        }

        public string DocumentBodyOuterText
        {
            // Outer and inner text are the same here.
            get { return DocumentBodyInnerText; }
            set { DocumentBodyInnerText = value; }
        }

        public BlankWebBrowser Browser
        {
            get { return wbrBrowser; }
        }

        public VerticalScrollbarControl ScrollBar
        {
            get { return vscScrollBar; }
        }

        public SearchDocumentTool SearchTool
        {
            get { return sdtSearchTool; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Defaults to the whole document. If "&lt;body" has no closing '&gt;', begin is the
        /// length, so the body is empty at the end. The closing tag is found case-insensitively as
        /// the last "&lt;/body&gt;". If that lies before begin, end is the length.
        /// </summary>
        private void GetBodyBounds(out int begin, out int end)
        {
            begin = 0;
            end = m_Html.Length;
            int index = Functions.IndexOf(m_Html, "<body");
            if (index >= 0)
            {
                int close = m_Html.IndexOf(">", index);
                begin = (close >= 0 ? close + 1 : m_Html.Length);
                int last = m_Html.ToLower().LastIndexOf("</body>");
                end = (last >= begin ? last : m_Html.Length);
            }
        }

        /// <summary>
        /// Only NotSupportedException is caught; any other error from the browser reaches the
        /// caller.
        /// </summary>
        private void ShowDocument()
        {
            try
            {
                wbrBrowser.DocumentText = m_Html;
            }
            catch (NotSupportedException)
            {
                // The browser has no HTML engine here; the page keeps its own copy.
            }
        }

        /// <summary>
        /// A Windows Forms timer ticks on the UI thread through the message loop, so the handler
        /// runs after the current setter returns. Disposing the timer in its first tick makes it
        /// fire once. Each call builds its own timer, so two quick calls raise the event twice.
        /// </summary>
        private void BeginLoad()
        {
            Timer timer = new Timer();
            timer.Interval = 1;
            timer.Tick += delegate(object sender, EventArgs e)
            {
                timer.Dispose();
                LoadFinish = true;
                if (OnBody_LoadFinish != null)
                    OnBody_LoadFinish(this, e);
            };
            timer.Start();
        }

        /// <summary>
        /// Sizes the scroll bar to the page: one step a line of text, the visible height a page.
        /// </summary>
        public void SetScrollBarSize(bool top)
        {
            // Counts one line per 80 plain characters, plus one per "<p" anywhere in the
            // lower-cased document, since each removal shortens it by 2. Example: 400 characters
            // and 3 "<p" give 1 + 5 + 3 = 9 lines, so Maximum is the larger of LargeChange and
            // 180.
            int lines = 1 + Functions.GetPlanText(DocumentBodyInnerHtml).Length / 80
                + (m_Html.Length - m_Html.ToLower().Replace("<p", "").Length) / 2;
            vscScrollBar.SmallChange = 20;
            vscScrollBar.LargeChange = Math.Max(1, wbrBrowser.Height);
            // Maximum is never below LargeChange, so a short page still fills one view.
            vscScrollBar.Maximum = Math.Max(vscScrollBar.LargeChange, lines * vscScrollBar.SmallChange);
            vscScrollBar.GetThumbHeight();
            // When top is false the current position is kept across a resize.
            if (top)
                vscScrollBar.Value = 0;
            vscScrollBar.Invalidate();
        }

        /// <summary>
        /// Moves the page down; at the bottom it raises OnBody_ScrollBottom.
        /// </summary>
        public void ScrollDown(int step)
        {
            // IsMaximum is checked after the move, so every call that leaves the bar at its
            // maximum raises the event, even if the bar was already there.
            vscScrollBar.Value = vscScrollBar.Value + step;
            if (vscScrollBar.IsMaximum && OnBody_ScrollBottom != null)
                OnBody_ScrollBottom(this, EventArgs.Empty);
        }

        /// <summary>
        /// Counts the matches of text in the page's text.
        /// </summary>
        public int SearchAll(string text, bool forward, bool matchCase)
        {
            // Whitespace-only text gives 0. Matches don't overlap, because the next search starts
            // at the end of the last match: "aaaa" holds "aa" twice.
            int count = 0;
            if (text.Trim().Length > 0)
            {
                string plainText = Functions.GetPlanText(DocumentBodyInnerHtml);
                StringComparison comparison = (matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                for (int index = plainText.IndexOf(text, comparison); index >= 0; index = plainText.IndexOf(text, index + text.Length, comparison))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Moves to the next (or previous) match from the last one found, wrapping round; false
        /// when there is none.
        /// </summary>
        public bool Search(string text, bool forward, bool wrap, bool matchCase, bool fromStart)
        {
            if (text.Trim().Length == 0)
                return false;
            string plainText = Functions.GetPlanText(DocumentBodyInnerHtml);
            StringComparison comparison = (matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            int index;
            if (forward)
            {
                // Forward starts one past the last match so it is not found again. In "ab ab" the
                // first call finds 0, the next 3, and the next wraps to 0.
                index = plainText.IndexOf(text, (fromStart ? 0 : m_SearchIndex + 1), comparison);
                if (index < 0 && wrap)
                    index = plainText.IndexOf(text, comparison);
            }
            else
            {
                // Searching back from m_SearchIndex - 1 finds only matches lying wholly before the
                // last one. At 0 or -1 it goes straight to the wrap. fromStart is not used going
                // backward.
                index = (m_SearchIndex > 0 ? plainText.LastIndexOf(text, m_SearchIndex - 1, comparison) : -1);
                if (index < 0 && wrap)
                    index = plainText.LastIndexOf(text, comparison);
            }
            // A failed search stores -1, so the next forward call restarts from the beginning.
            m_SearchIndex = index;
            return (index >= 0);
        }

        /// <summary>
        /// Marks every whole-word match of text in the page with a highlight span.
        /// </summary>
        public void HighlightAll(string text, bool highlight, bool matchCase, bool scroll)
        {
            if (text.Trim().Length > 0)
            {
                // Each match is wrapped in HIGHLIGHT_SPAN and a closing span by
                // Functions.ReplaceItemInString. Writing the body resets m_SearchIndex and reloads
                // the browser.
                DocumentBodyInnerHtml = Functions.ReplaceItemInString(DocumentBodyInnerHtml, text,
                    HIGHLIGHT_SPAN + "{0}</span>", matchCase);
            }
        }

        public void ShowSearchTool()
        {
            sdtSearchTool.Visible = true;
            sdtSearchTool.SetFocus();
        }
        #endregion

        #region Events
        /// <summary>
        /// Ctrl+F is taken here and marked handled; every other key goes on to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.F))
            {
                ShowSearchTool();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Only hides the find bar.
        /// </summary>
        private void sdtSearchTool_Close_Click(object sender, EventArgs e)
        {
            sdtSearchTool.Visible = false;
        }

        private void vscScrollBar_Search(object sender, EventArgs e)
        {
            ShowSearchTool();
        }

        /// <summary>
        /// Also bound to the Down key, so one line down goes through ScrollDown and can raise
        /// OnBody_ScrollBottom.
        /// </summary>
        private void vscScrollBar_Bottom(object sender, EventArgs e)
        {
            ScrollDown(vscScrollBar.SmallChange);
        }

        private void vscScrollBar_PageDown(object sender, EventArgs e)
        {
            ScrollDown(vscScrollBar.LargeChange);
        }

        /// <summary>
        /// Steps by the whole Maximum, which from any position reaches or passes the end.
        /// </summary>
        private void vscScrollBar_End(object sender, EventArgs e)
        {
            ScrollDown(vscScrollBar.Maximum);
        }

        private void vscScrollBar_Top(object sender, EventArgs e)
        {
            // Also bound to the Up key; it moves one line up directly, and no event marks the top.
            vscScrollBar.Value = vscScrollBar.Value - vscScrollBar.SmallChange;
        }

        private void vscScrollBar_Reload(object sender, EventArgs e)
        {
            if (OnBody_Reload != null)
                OnBody_Reload(this, e);
        }

        private void vscScrollBar_Escape(object sender, EventArgs e)
        {
            if (OnBody_Escape != null)
                OnBody_Escape(this, e);
        }

        private void vscScrollBar_MouseUp(object sender, EventArgs e)
        {
            if (OnBody_MouseUp != null)
                OnBody_MouseUp(this, e);
        }
        #endregion

        /// <summary>
        /// The browser, docked Fill, is added first so the right-docked scroll bar is laid out
        /// before it and the browser takes what is left. The browser's shortcuts and context menu
        /// are turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wbrBrowser = new LanriRex.BlankWebBrowser();
            this.vscScrollBar = new LanriRex.VerticalScrollbarControl();
            this.sdtSearchTool = new LanriRex.SearchDocumentTool(this);
            this.SuspendLayout();
            // 
            // wbrBrowser
            // 
            this.wbrBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbrBrowser.Name = "wbrBrowser";
            this.wbrBrowser.ScrollBarsEnabled = false;
            this.wbrBrowser.WebBrowserShortcutsEnabled = false;
            this.wbrBrowser.IsWebBrowserContextMenuEnabled = false;
            // 
            // vscScrollBar
            // 
            this.vscScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vscScrollBar.Name = "vscScrollBar";
            this.vscScrollBar.LargeChange = 1;
            this.vscScrollBar.SmallChange = 20;
            this.vscScrollBar.Maximum = 1;
            this.vscScrollBar.Zoom = 100;
            this.vscScrollBar.OnScrollBar_Bottom += new System.EventHandler(this.vscScrollBar_Bottom);
            this.vscScrollBar.OnScrollBar_KeyDown_Down += new System.EventHandler(this.vscScrollBar_Bottom);
            this.vscScrollBar.OnScrollBar_KeyDown_PageDown += new System.EventHandler(this.vscScrollBar_PageDown);
            this.vscScrollBar.OnScrollBar_KeyDown_End += new System.EventHandler(this.vscScrollBar_End);
            this.vscScrollBar.OnScrollBar_Top += new System.EventHandler(this.vscScrollBar_Top);
            this.vscScrollBar.OnScrollBar_KeyDown_Up += new System.EventHandler(this.vscScrollBar_Top);
            this.vscScrollBar.OnScrollBar_KeyDown_Search += new System.EventHandler(this.vscScrollBar_Search);
            this.vscScrollBar.OnScrollBar_Reload += new System.EventHandler(this.vscScrollBar_Reload);
            this.vscScrollBar.OnScrollBar_Escape += new System.EventHandler(this.vscScrollBar_Escape);
            this.vscScrollBar.OnScrollBar_MouseUp += new System.EventHandler(this.vscScrollBar_MouseUp);
            // 
            // sdtSearchTool
            // 
            this.sdtSearchTool.Name = "sdtSearchTool";
            this.sdtSearchTool.Visible = false;
            this.sdtSearchTool.OnClose_Click += new System.EventHandler(this.sdtSearchTool_Close_Click);
            // 
            // BlankPage
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.wbrBrowser);
            this.Controls.Add(this.vscScrollBar);
            this.Controls.Add(this.sdtSearchTool);
            this.Name = "BlankPage";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }
    }
}
