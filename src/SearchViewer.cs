#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
#endregion

namespace LanriRex
{
    /// <summary>
    /// Search results page: a SearchTitle header (title, result count, busy image, pause and stop)
    /// over a BlankPage listing each verse that holds SearchText, its address first and the words
    /// highlighted. StartSearch queues the chapters of the books FromBibleName..ToBibleName and a
    /// timer searches one chapter a tick, so pause and stop act while it runs.
    /// </summary>
    public class SearchViewer : System.Windows.Forms.UserControl
    {
        #region Declarations
        public EventHandler OnBody_Escape;
        /// <summary>
        /// Raised once when a search ends, after its last chapter or on Stop.
        /// </summary>
        public EventHandler OnSearch_Finish;

        private const string PAGE_HEADER = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">"
            + "<style>body{font-family:Tahoma;font-size:10pt} p{margin:0 0 6px 0}</style></head><body>";

        private System.ComponentModel.IContainer components;
        private SearchTitle stlSearchTitle;
        private BlankPage bpgResult;
        private Timer tmrSearch;

        private List<string> m_SourceBibleType = new List<string>();
        private List<string> m_SourceLibraryType = null;
        private int m_NumberResultView = 0;
        private string m_SearchText = "";
        /// <summary>
        /// SearchText as it is matched: trimmed, spaces collapsed, composed (FormC).
        /// </summary>
        private string m_SearchKey = "";
        private string m_FromBibleName = "";
        private string m_ToBibleName = "";
        private bool m_MatchCase = false;
        private bool m_LeftBlankVisible = false;
        private int m_OpenWindowType = 0;
        private bool m_PrivateLibrary = false;
        private bool m_IsSearching = false;
        private int m_ResultCount = 0;
        /// <summary>
        /// Chapters still to search, as full addresses such as "LIB_TT_Sa 1".
        /// </summary>
        private Queue<string> m_Chapters = new Queue<string>();
        private BibleIOManager m_BibleIOManager = null;
        #endregion

        #region Construct & Destructor
        public SearchViewer()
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
        #endregion

        #region Properties
        /// <summary>
        /// Version keys to search ("LIB_TT", "PRI_ABC").
        /// </summary>
        public List<string> SourceBibleType
        {
            get { return m_SourceBibleType; }
            set { m_SourceBibleType = value; }
        }

        /// <summary>
        /// Library kinds to search; the tray passes null and no library search is made.
        /// </summary>
        public List<string> SourceLibraryType
        {
            get { return m_SourceLibraryType; }
            set { m_SourceLibraryType = value; }
        }

        /// <summary>
        /// Most results to list; 0 lists them all.
        /// </summary>
        public int NumberResultView
        {
            get { return m_NumberResultView; }
            set { m_NumberResultView = value; }
        }

        public string SearchText
        {
            get { return m_SearchText; }
            set { m_SearchText = (value == null ? "" : value); }
        }

        /// <summary>
        /// Letter name of the first book to search ("Sa"); empty or unknown means the first book.
        /// </summary>
        public string FromBibleName
        {
            get { return m_FromBibleName; }
            set { m_FromBibleName = (value == null ? "" : value); }
        }

        /// <summary>
        /// Letter name of the last book to search ("Kh"); empty or unknown means the last book.
        /// </summary>
        public string ToBibleName
        {
            get { return m_ToBibleName; }
            set { m_ToBibleName = (value == null ? "" : value); }
        }

        public bool MatchCase
        {
            get { return m_MatchCase; }
            set { m_MatchCase = value; }
        }

        public bool LeftBlankVisible
        {
            get { return m_LeftBlankVisible; }
            set { m_LeftBlankVisible = value; }
        }

        public int OpenWindowType
        {
            get { return m_OpenWindowType; }
            set { m_OpenWindowType = value; }
        }

        public string Title
        {
            get { return "Tìm Kiếm: " + m_SearchText; }
        }

        public int PageType
        {
            get { return (int)TypeAndStore.PAGE_VIEWER_TYPE.SEA; }
        }

        /// <summary>
        /// True when the last StartSearch read Data\PRI\BIB.
        /// </summary>
        public bool PrivateLibrary
        {
            get { return m_PrivateLibrary; }
        }

        public bool AllowCopy
        {
            get { return bpgResult.AllowCopy; }
            set { bpgResult.AllowCopy = value; }
        }

        public int Zoom
        {
            get { return bpgResult.Zoom; }
            set { bpgResult.Zoom = value; }
        }

        /// <summary>
        /// True from StartSearch until the search ends or is stopped (a paused search is still
        /// searching).
        /// </summary>
        public bool IsSearching
        {
            get { return m_IsSearching; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Starts searching SearchText in the versions of SourceBibleType. newSearch clears the
        /// page and the count; notPrivate reads Data\BIB ("LIB_" versions), else Data\PRI\BIB.
        /// The work runs on the timer, so it may be called before the viewer has a parent. False
        /// when there is nothing to search.
        /// </summary>
        public bool StartSearch(bool newSearch, bool notPrivate)
        {
            tmrSearch.Stop();
            m_Chapters.Clear();
            m_PrivateLibrary = !notPrivate;
            m_SearchKey = Regex.Replace(m_SearchText, @"\s+", " ").Trim().Normalize();
            if (newSearch)
            {
                m_ResultCount = 0;
                bpgResult.DocumentText = PAGE_HEADER;
            }
            bpgResult.SearchBible = true;
            bpgResult.SearchText = m_SearchText;
            stlSearchTitle.Result = m_ResultCount.ToString();
            stlSearchTitle.Title = (m_SourceBibleType != null && m_SourceBibleType.Count > 0 ? Functions.GetBibleVersionText(m_SourceBibleType[0]) : "");

            string dir = RegistryManager.GetCurrentInstallPath();
            m_BibleIOManager = new BibleIOManager(dir);
            if (m_SearchKey.Length > 0 && m_SourceBibleType != null)
            {
                List<TypeAndStore.BIB_SEARCH_BLOCK> books = new List<TypeAndStore.BIB_SEARCH_BLOCK>();
                BlockManager.GetAllBible(dir, m_PrivateLibrary, ref books);
                foreach (string version in m_SourceBibleType)
                    AddChapters(version, books);
            }

            m_IsSearching = true;
            stlSearchTitle.VisibleAll = true;
            stlSearchTitle.SetPauseImage(true);
            // Even an empty search ends on the first tick, so the finish is always signalled.
            tmrSearch.Start();
            return (m_Chapters.Count > 0);
        }

        /// <summary>
        /// Queues "version_BOOK c" for every chapter of the version's books From..To (in the
        /// version's order, either way round) that ALL.bibz lists.
        /// </summary>
        private void AddChapters(string version, List<TypeAndStore.BIB_SEARCH_BLOCK> books)
        {
            List<string> names = Functions.GetBibleLetterName(version);
            if (names == null || names.Count == 0)
                return;
            int from = IndexOfBook(names, m_FromBibleName, 0);
            int to = IndexOfBook(names, m_ToBibleName, names.Count - 1);
            if (from > to)
            {
                int swap = from;
                from = to;
                to = swap;
            }
            for (int i = from; i <= to; i++)
            {
                foreach (TypeAndStore.BIB_SEARCH_BLOCK book in books)
                {
                    if (string.Equals(book.TypeName, version, StringComparison.OrdinalIgnoreCase)
                        && Functions.IsBibleEqual(version, book.Name, names[i]))
                    {
                        for (int chapter = 1; chapter <= book.Chapter; chapter++)
                            m_Chapters.Enqueue(version + "_" + book.Name + " " + chapter);
                        break;
                    }
                }
            }
        }

        private static int IndexOfBook(List<string> names, string name, int notFound)
        {
            for (int i = 0; i < names.Count; i++)
            {
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return notFound;
        }

        /// <summary>
        /// Reads one chapter ("LIB_TT_Sa 1"), splits it at its verse markers 'Sa 1:vVE' and lists
        /// each verse whose text holds the search key.
        /// </summary>
        private void SearchChapter(string address)
        {
            int space = address.IndexOf(" ");
            int underscore = address.LastIndexOf("_", space);
            string chapter = address.Substring(space + 1);
            string url = address.Substring(address.IndexOf("_") + 1);
            string prefix = "'" + address.Substring(underscore + 1, space - underscore - 1) + " " + chapter + ":";
            string content = m_BibleIOManager.Read(m_PrivateLibrary, url, false, true, false, false);

            StringBuilder html = new StringBuilder();
            string verse;
            int end;
            int index = IndexOfMarker(content, prefix, 0, out verse, out end);
            while (index >= 0 && (m_NumberResultView <= 0 || m_ResultCount < m_NumberResultView))
            {
                string nextVerse;
                int nextEnd;
                int next = IndexOfMarker(content, prefix, end, out nextVerse, out nextEnd);
                // The text starts after the marker's own span and stops at the next marker.
                int stop = (next >= 0 ? next : content.Length);
                int begin = content.IndexOf("</span>", end, stop - end, StringComparison.OrdinalIgnoreCase);
                begin = (begin >= 0 ? begin + "</span>".Length : end);
                string text = Regex.Replace(Functions.GetPlanText(content.Substring(begin, stop - begin)), @"\s+", " ").Trim().Normalize();

                List<string> words = GetMatchWords(text);
                if (words.Count > 0)
                {
                    string highlight;
                    try
                    {
                        highlight = Functions.AddForeColorIntoSpan(text, words);
                    }
                    catch (FormatException)
                    {
                        // A key holding '{' or '}' cannot go through the highlighter's format.
                        highlight = "<span style=\"color: red\" id=vb100>" + text + "</span>";
                    }
                    m_ResultCount++;
                    html.Append("<p><b>" + Functions.GetBibleFullTextFromUrl(address + ":" + verse) + "</b> " + highlight + "</p>");
                }
                index = next;
                verse = nextVerse;
                end = nextEnd;
            }

            if (html.Length > 0)
            {
                bpgResult.DocumentWrite = html.ToString();
                bpgResult.SetScrollBarSize(false);
                stlSearchTitle.Result = m_ResultCount.ToString();
            }
        }

        /// <summary>
        /// Index of the next verse marker prefix + "v" + "VE'" from start, or -1; gives the verse
        /// number and the index just past the marker.
        /// </summary>
        private static int IndexOfMarker(string content, string prefix, int start, out string verse, out int end)
        {
            verse = "";
            end = -1;
            for (int index = content.IndexOf(prefix, start, StringComparison.OrdinalIgnoreCase); index >= 0;
                index = content.IndexOf(prefix, index + 1, StringComparison.OrdinalIgnoreCase))
            {
                int digit = index + prefix.Length;
                while (digit < content.Length && Char.IsDigit(content[digit]))
                    digit++;
                if (digit > index + prefix.Length && string.Compare(content, digit, "VE'", 0, 3, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    verse = content.Substring(index + prefix.Length, digit - index - prefix.Length);
                    end = digit + 3;
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// The distinct spellings in text of the search key as a whole word (no letter on either
        /// side, the rule of Functions.ReplaceItemInString, which highlights them); MatchCase
        /// honoured.
        /// </summary>
        private List<string> GetMatchWords(string text)
        {
            List<string> words = new List<string>();
            StringComparison comparison = (m_MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            for (int index = text.IndexOf(m_SearchKey, comparison); index >= 0; index = text.IndexOf(m_SearchKey, index + 1, comparison))
            {
                int end = index + m_SearchKey.Length;
                if ((index == 0 || !Char.IsLetter(text[index - 1])) && (end >= text.Length || !Char.IsLetter(text[end])))
                {
                    string word = text.Substring(index, m_SearchKey.Length);
                    if (!words.Contains(word))
                        words.Add(word);
                }
            }
            return words;
        }

        /// <summary>
        /// Ends the search: the timer stops, the busy image, pause and stop go, OnSearch_Finish is
        /// raised.
        /// </summary>
        private void FinishSearch()
        {
            tmrSearch.Stop();
            m_Chapters.Clear();
            if (m_IsSearching)
            {
                m_IsSearching = false;
                stlSearchTitle.VisibleAll = false;
                if (this.OnSearch_Finish != null)
                    this.OnSearch_Finish(this, EventArgs.Empty);
            }
        }

        public void DocumentFocus()
        {
            bpgResult.Focus();
        }
        #endregion

        #region Events
        private void tmrSearch_Tick(object sender, EventArgs e)
        {
            if (m_Chapters.Count > 0)
                SearchChapter(m_Chapters.Dequeue());
            if (m_Chapters.Count == 0 || (m_NumberResultView > 0 && m_ResultCount >= m_NumberResultView))
                FinishSearch();
        }

        private void stlSearchTitle_Pause_Click(object sender, EventArgs e)
        {
            // SearchTitle has already flipped IsPause: paused stops the timer, continued restarts it.
            if (m_IsSearching)
                tmrSearch.Enabled = !stlSearchTitle.IsPause;
        }

        private void stlSearchTitle_Stop_Click(object sender, EventArgs e)
        {
            FinishSearch();
        }

        private void bpgResult_Body_Escape(object sender, EventArgs e)
        {
            if (this.OnBody_Escape != null)
                this.OnBody_Escape(this, e);
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.stlSearchTitle = new LanriRex.SearchTitle();
            this.bpgResult = new LanriRex.BlankPage();
            this.tmrSearch = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // stlSearchTitle
            // 
            this.stlSearchTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.stlSearchTitle.Name = "stlSearchTitle";
            this.stlSearchTitle.Size = new System.Drawing.Size(400, 30);
            this.stlSearchTitle.VisibleAll = false;
            this.stlSearchTitle.OnPause_Click += new System.EventHandler(this.stlSearchTitle_Pause_Click);
            this.stlSearchTitle.OnStop_Click += new System.EventHandler(this.stlSearchTitle_Stop_Click);
            // 
            // bpgResult
            // 
            this.bpgResult.AllowCopy = true;
            this.bpgResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bpgResult.Name = "bpgResult";
            this.bpgResult.Zoom = 100;
            this.bpgResult.OnBody_Escape += new System.EventHandler(this.bpgResult_Body_Escape);
            // 
            // tmrSearch
            // 
            this.tmrSearch.Interval = 1;
            this.tmrSearch.Tick += new System.EventHandler(this.tmrSearch_Tick);
            // 
            // SearchViewer
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bpgResult);
            this.Controls.Add(this.stlSearchTitle);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "SearchViewer";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }
    }
}
