/*
 * Hosts one viewer control in a maximized, borderless window and shows an EscapeForm hint over it
 * when it loads. Callers supply content through DocumentControl, SeeMoreDocumentText, CommandText
 * or StartSearch. Each of these configures a viewer, adds it to Controls and, through
 * AddEventToControl, subscribes this form to the viewer's escape and scroll events. Escape from
 * the keyboard or from a viewer's OnBody_Escape closes the form. On close, the DocumentControl
 * viewer is unsubscribed before OnFullScreen_FormClosed is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace LanriRex
{
    public class FullScreenForm : Form
    {
        /// <summary>
        /// This is a public delegate field rather than an event; FullScreenForm_FormClosed invokes
        /// it with this form and the close arguments, and only when it is non-null.
        /// </summary>
        public EventHandler OnFullScreen_FormClosed;
        #region " Members "
        /// <summary>
        /// Holds the hint window shown on load. It is null once the hint has closed and been
        /// disposed, and FullScreenForm_KeyDown uses that to decide what Escape closes.
        /// </summary>
        private EscapeForm m_EscapeForm;
        /// <summary>
        /// Set only by DocumentControl; the viewers built by the other properties and by
        /// StartSearch are not stored here.
        /// </summary>
        private Control m_ControlViewer;
        private IContainer components;
        #endregion
        #region " Initialize and Dispose "
        public FullScreenForm()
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FullScreenForm));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(675, 392);
            this.ForeColor = SystemColors.Control;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "FullScreenForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FullScreenForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.FullScreenForm_FormClosed);
            this.KeyDown += new KeyEventHandler(this.FullScreenForm_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion
        #region " Events methods "
        /// <summary>
        /// Xử lý sự kiện khi form hiện nhắc viết ESC đóng đi
        /// </summary>
        private void EscapeForm_FormClosed(object sender, FormClosedEventArgs fe)
        {
            // Unhooks and disposes the hint, then clears the field so that the next Escape closes
            // the full-screen form itself.
            if (m_EscapeForm != null)
            {
                m_EscapeForm.FormClosed -= EscapeForm_FormClosed;
                m_EscapeForm.Dispose();
                m_EscapeForm = null;
            }
            // Gives keyboard focus back to a document viewer once the hint is gone.
            if (m_ControlViewer is DocumentViewer)
            {
                DocumentViewer dv = (DocumentViewer)m_ControlViewer;
                dv.DocumentFocus();
            }
        }
        /// <summary>
        /// Xử lý sự kiện khi form sẵn sàng thể hiện cho người sử dụng xem
        /// </summary>
        private void FullScreenForm_Load(object sender, EventArgs e)
        {
            // Reuses a hint that is already held; otherwise it creates one and hooks its close
            // event.
            if (m_EscapeForm == null)
            {
                m_EscapeForm = new EscapeForm();
                m_EscapeForm.FormClosed += EscapeForm_FormClosed;
            }
            // Passing this as the owner ties the hint window to the full-screen form.
            m_EscapeForm.Show(this);
        }
        /// <summary>
        /// Xử lý sự kiện khi nhấn vào phím trên form
        /// </summary>
        private void FullScreenForm_KeyDown(object sender, KeyEventArgs e)
        {
            // For example, the first Escape while the hint is up closes only the hint; a second
            // Escape, with m_EscapeForm now null, closes this form.
            if (e.KeyCode == Keys.Escape)
            {
                if (m_EscapeForm != null)
                    m_EscapeForm.Close();
                else
                    this.Close();
            }
        }
        #endregion
        #region " Property "
        public Control DocumentControl
        {
            set
            {
                m_ControlViewer = value;
                // The viewer fills the form. The type checks below pick the zoom source: the Bible
                // zoom for DocumentViewer, the see-more zoom for SeeMoreViewer, and no zoom for
                // search and setting viewers.
                m_ControlViewer.Dock = DockStyle.Fill;
                m_ControlViewer.Visible = true;
                if (m_ControlViewer is DocumentViewer)
                {
                    DocumentViewer dv = (DocumentViewer)m_ControlViewer;
                    dv.LeftBlankVisible = false;
                    dv.OpenWindowType = WindowStyle.Full;
                    dv.Zoom = RegistryManager.GetBibleZoom();
                }
                else if (m_ControlViewer is SeeMoreViewer)
                {
                    SeeMoreViewer dv = (SeeMoreViewer)m_ControlViewer;
                    dv.LeftBlankVisible = false;
                    dv.OpenWindowType = WindowStyle.Full;
                    dv.Zoom = RegistryManager.GetSeeMoreZoom();
                }
                else if (m_ControlViewer is SearchViewer)
                {
                    SearchViewer dv = (SearchViewer)m_ControlViewer;
                    dv.LeftBlankVisible = false;
                    dv.OpenWindowType = WindowStyle.Full;
                }
                else if (m_ControlViewer is SettingViewer)
                {
                    SettingViewer dv = (SettingViewer)m_ControlViewer;
                    dv.LeftBlankVisible = false;
                    dv.OpenWindowType = WindowStyle.Full;
                }
                // Events are attached before the control is added. Setting this property again
                // adds another control and leaves the earlier one in Controls.
                AddEventToControl(m_ControlViewer);
                this.Controls.Add(m_ControlViewer);
            }
            get { return m_ControlViewer; }
        }
        /// <summary>
        /// Property văn bản được hiển thị giải nghĩa
        /// </summary>
        public string SeeMoreDocumentText
        {
            set
            {
                // Builds a new SeeMoreViewer on each assignment; it is added to Controls before
                // DocumentText is set.
                SeeMoreViewer seeMoreViewer = new SeeMoreViewer();
                seeMoreViewer.Dock = DockStyle.Fill;
                seeMoreViewer.LeftBlankVisible = false;
                seeMoreViewer.OpenWindowType = WindowStyle.Full;
                this.Controls.Add(seeMoreViewer);
                seeMoreViewer.Zoom = RegistryManager.GetSeeMoreZoom();
                seeMoreViewer.DocumentText = value;
                AddEventToControl(seeMoreViewer);
            }
        }
        /// <summary>
        /// Property xác định tên bài đọc.
        /// BookName : Số Chương : số câu (- số câu)
        /// </summary>
        public string CommandText
        {
            set
            {
                BibleDocumentViewer bibleViewer = new BibleDocumentViewer();
                bibleViewer.LeftBlankVisible = false;
                bibleViewer.OpenWindowType = WindowStyle.Full;
                bibleViewer.Dock = DockStyle.Fill;
                AddEventToControl(bibleViewer);
                bibleViewer.Zoom = RegistryManager.GetBibleZoom();
                // Zoom and events are set up first; the viewer joins the form only if OpenViewer
                // reports success.
                if (bibleViewer.OpenViewer(value, false, false, true, false, true, false))
                    this.Controls.Add(bibleViewer);
            }
        }
        private void FullScreenForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without a subscriber nothing is unhooked. RemoveEventFromControl does nothing when
            // m_ControlViewer is null, since a null reference matches none of its type checks.
            if (OnFullScreen_FormClosed != null)
            {
                RemoveEventFromControl(m_ControlViewer);
                OnFullScreen_FormClosed(this, e);
            }
        }
        private void Body_Escape(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Reopens the scrolled viewer at its current position by keeping the text before the first
        /// space of DocumentUrl and appending CurrentUrl. For example, DocumentUrl "John 3:16" with
        /// CurrentUrl text "4" gives "John 4". A URL with no space, or one starting with a space,
        /// is kept whole.
        /// </summary>
        private void Window_Scroll(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            if (ctrl is BibleDocumentViewer)
            {
                BibleDocumentViewer bibleDoc = (BibleDocumentViewer)ctrl;
                string commandText = bibleDoc.DocumentUrl;
                int w = commandText.IndexOf(" ");
                if (w > 0)
                    commandText = commandText.Substring(0, w);
                string text = commandText + " " + bibleDoc.CurrentUrl.ToString();
                // Passes the viewer's own PrivateLibrary, ShowTitle and LineByLine values back in
                // when reopening.
                bibleDoc.OpenViewer(text, true, bibleDoc.PrivateLibrary, true, false, bibleDoc.ShowTitle, bibleDoc.LineByLine);
            }
            else if (ctrl is LibraryDocumentViewer)
            {
                LibraryDocumentViewer ldv = (LibraryDocumentViewer)ctrl;
                string commandText = ldv.DocumentUrl;
                int w = commandText.IndexOf(" ");
                if (w > 0)
                    commandText = commandText.Substring(0, w);
                string text = commandText + " " + ldv.CurrentUrl.ToString();
                ldv.OpenViewer(text, ldv.PageType, true, ldv.PrivateLibrary, true);
            }
        }
        /// <summary>
        /// Dispatches on runtime type to the matching unsubscribe helper; controls of other types,
        /// and null, are left alone.
        /// </summary>
        private void RemoveEventFromControl(Control doc)
        {
            if (doc is DocumentViewer)
                this.RemoveEventFromDocument((DocumentViewer)doc);
            else if (doc is SeeMoreViewer)
                this.RemoveEventFromSeeMoreDocument((SeeMoreViewer)doc);
            else if (doc is SearchViewer)
                this.RemoveEventFromSearchDocument((SearchViewer)doc);
            else if (doc is SettingViewer)
                this.RemoveEventFromSettingDocument((SettingViewer)doc);
        }
        private void AddEventToControl(Control doc)
        {
            if (doc is DocumentViewer)
                this.AddEventToDocument((DocumentViewer)doc);
            else if (doc is SeeMoreViewer)
                this.AddEventToSeeMoreDocument((SeeMoreViewer)doc);
            else if (doc is SearchViewer)
                this.AddEventToSearchDocument((SearchViewer)doc);
            else if (doc is SettingViewer)
                this.AddEventToSettingDocument((SettingViewer)doc);
        }
        private void RemoveEventFromDocument(DocumentViewer doc)
        {
            // A new delegate for the same method and target equals the one that was added, so -=
            // removes the earlier subscription.
            doc.OnWindow_Scroll -= new EventHandler(Window_Scroll);
            doc.OnBody_Escape -= new EventHandler(Body_Escape);
        }
        private void AddEventToDocument(DocumentViewer doc)
        {
            doc.OnWindow_Scroll += new EventHandler(Window_Scroll);
            doc.OnBody_Escape += new EventHandler(Body_Escape);
        }
        private void RemoveEventFromSeeMoreDocument(SeeMoreViewer doc)
        {
            doc.OnBody_Escape -= new EventHandler(Body_Escape);
        }
        private void AddEventToSeeMoreDocument(SeeMoreViewer doc)
        {
            doc.OnBody_Escape += new EventHandler(Body_Escape);
        }
        private void RemoveEventFromSearchDocument(SearchViewer doc)
        {
            doc.OnBody_Escape -= new EventHandler(Body_Escape);
        }
        private void AddEventToSearchDocument(SearchViewer doc)
        {
            doc.OnBody_Escape += new EventHandler(Body_Escape);
        }
        private void RemoveEventFromSettingDocument(SettingViewer doc)
        {
            doc.OnBody_Escape -= new EventHandler(Body_Escape);
        }
        private void AddEventToSettingDocument(SettingViewer doc)
        {
            doc.OnBody_Escape += new EventHandler(Body_Escape);
        }
        #endregion
        #region " Method "
        /// <summary>
        /// Searches one Bible version between fromBible and toBible, ignoring case; a version name
        /// starting with "LIB_" turns on the second StartSearch flag.
        /// </summary>
        public void StartSearch(string command, string bibleVersion, string fromBible, string toBible)
        {
            List<string> bibleType = new List<string>();
            bibleType.Add(bibleVersion);
            SearchViewer searchViewer = new SearchViewer();
            searchViewer.LeftBlankVisible = false;
            searchViewer.SourceBibleType = bibleType;
            searchViewer.SourceLibraryType = null;
            searchViewer.NumberResultView = 0;
            searchViewer.SearchText = command;
            searchViewer.FromBibleName = fromBible;
            searchViewer.ToBibleName = toBible;
            searchViewer.MatchCase = false;
            // The search starts before the viewer is subscribed and added to the form.
            searchViewer.StartSearch(true, (bibleVersion.StartsWith("LIB_")));
            AddEventToControl(searchViewer);
            this.Controls.Add(searchViewer);
        }
        #endregion
    }
}
