/*
 * Hosts document viewers in one anchored panel and gives the window its own maximized mode, in
 * which the border is removed and Escape puts back the earlier bounds. Viewers arrive three ways:
 * DocumentControl docks a given control and hooks its events by type, CommandText builds a Bible
 * viewer from an address, and StartSearch builds and starts a search viewer. Scroll events from
 * hooked viewers reopen that viewer at its current position, and their escape events feed the same
 * restore logic as the Escape key. When the form closes, the DocumentControl viewer is unhooked
 * and every child of the panel is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;

namespace LanriRex
{
    public class GeneralForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Every viewer is added to this panel; its four anchors keep it 5 pixels inside the client
        /// area as the form resizes.
        /// </summary>
        private System.Windows.Forms.Panel pnlBackground;
        public EventHandler OnOpenNewWindow_Return = null;
        private Control m_ControlViewer = null;
        /// <summary>
        /// True while the form is in its borderless maximized mode; Body_Escape and Maximize_Click
        /// restore only from this state, and ResizeEnd clears it.
        /// </summary>
        private bool m_Maximum = false;
        /// <summary>
        /// Bounds put back on leaving maximized mode; refreshed at Shown, at each ResizeEnd and
        /// when Maximize_Click enters maximized mode.
        /// </summary>
        private Point m_NormalLocation;
        private Size m_NormalSize;
        /// <summary>
        /// Primary screen working-area size taken at Shown, used to cap the form's height.
        /// </summary>
        private Size m_MaximumSize;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralForm));
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBackground.Location = new System.Drawing.Point(5, 5);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(782, 513);
            this.pnlBackground.TabIndex = 0;
            // 
            // GeneralForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(792, 523);
            this.Controls.Add(this.pnlBackground);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "GeneralForm";
            this.Text = "MelriNo";
            this.SizeChanged += new System.EventHandler(this.GeneralForm_SizeChanged);
            this.Shown += new System.EventHandler(this.GeneralForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GeneralForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GeneralForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GeneralForm_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.GeneralForm_ResizeEnd);
            this.ResumeLayout(false);

        }
        #endregion

        public GeneralForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #region Process the form before loading

        /// <summary>
        /// Seeds the restore location with the working-area corner rather than the form's own
        /// position, and cuts the height to fit. Example: a 600-pixel-tall form on a 560-pixel
        /// working area becomes 560 tall with its width unchanged.
        /// </summary>
        private void GeneralForm_Shown(object sender, EventArgs e)
        {
            m_NormalLocation = Screen.PrimaryScreen.WorkingArea.Location;
            m_MaximumSize = Screen.PrimaryScreen.WorkingArea.Size;
            m_NormalSize = this.Size;
            if (m_NormalSize.Height > m_MaximumSize.Height)
            {
                m_NormalSize.Height = m_MaximumSize.Height;
                this.Size = m_NormalSize;
            }
        }

        private void GeneralForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void GeneralForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs before ClearControl so the handlers leave the DocumentControl viewer before it
            // is disposed; with no DocumentControl set, m_ControlViewer is null, no type check
            // matches and nothing happens.
            RemoveEventFromControl(m_ControlViewer);
            ClearControl();
        }


        /// <summary>
        /// ResizeEnd follows a finished user move or resize, so the new bounds become the restore
        /// bounds and the form no longer counts as maximized; the height is capped again in case it
        /// was dragged past the working area.
        /// </summary>
        private void GeneralForm_ResizeEnd(object sender, System.EventArgs e)
        {
            this.m_Maximum = false;
            this.m_NormalLocation = this.Location;
            this.m_NormalSize = this.Size;
            if (m_NormalSize.Height > m_MaximumSize.Height)
            {
                m_NormalSize.Height = m_MaximumSize.Height;
                this.Size = m_NormalSize;
            }
        }

        /// <summary>
        /// Catches maximization that did not go through Maximize_Click, such as the title-bar
        /// button, and switches to borderless mode so Escape can undo it; the restore bounds stay
        /// as last recorded.
        /// </summary>
        private void GeneralForm_SizeChanged(object sender, System.EventArgs e)
        {
            if (m_Maximum == false)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    m_Maximum = true;
                    this.FormBorderStyle = FormBorderStyle.None;
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while a
        /// child viewer has focus.
        /// </summary>
        private void GeneralForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Body_Escape(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.W)
            {
                this.Close();
            }
        }
        #endregion

        #region Properties        

        /// <summary>
        /// Setting docks, shows and hooks the viewer, then adds it to the panel; a null value
        /// throws at the Dock line. An earlier viewer stays in the panel until ClearControl runs.
        /// </summary>
        public Control DocumentControl
        {
            get
            {
                return m_ControlViewer;
            }
            set
            {
                m_ControlViewer = value;
                m_ControlViewer.Dock = DockStyle.Fill;
                m_ControlViewer.Visible = true;
                AddEventToControl(m_ControlViewer);
                this.pnlBackground.Controls.Add(m_ControlViewer);
            }
        }
        #endregion

        public string CommandText
        {
            set
            {
                // Write-only: every assignment builds a fresh Bible viewer, and it is added to the
                // panel only if OpenViewer reports success; otherwise it is disposed.
                BibleDocumentViewer bibleViewer = new BibleDocumentViewer();

                bibleViewer.LeftBlankVisible = false;
                bibleViewer.OpenWindowType = 2;
                bibleViewer.Dock = DockStyle.Fill;
                bibleViewer.Zoom = RegistryManager.GetBibleZoom();
                // Hooked directly rather than through AddEventToControl, and this viewer is not
                // stored in m_ControlViewer, so FormClosed does not unhook it; ClearControl still
                // disposes it.
                bibleViewer.OnWindow_Scroll += new EventHandler(this.Window_Scroll);
                bibleViewer.OnBody_Escape += new EventHandler(this.Body_Escape);

                bool pri = false;
                // pri starts false and is set through the ref argument, then goes to OpenViewer as
                // its third argument.
                string address = Functions.GetAddressShortWithLibAndPri(value, ref pri);

                if (bibleViewer.OpenViewer(address, false, pri, true, false, true, false) == true)
                {
                    this.pnlBackground.Controls.Add(bibleViewer);
                }
                else
                {
                    bibleViewer.Dispose();
                }
            }
        }

        #region Other this
        /// <summary>
        /// Dispatches on runtime type; the first matching type wins, and a null or unlisted control
        /// is ignored.
        /// </summary>
        private void RemoveEventFromControl(Control doc)
        {
            if (doc is DocumentViewer)
            {
                RemoveEventFromDocument((DocumentViewer)doc);
            }
            else if (doc is SeeMoreViewer)
            {
                RemoveEventFromSeeMoreDocument((SeeMoreViewer)doc);
            }
            else if (doc is SearchViewer)
            {
                RemoveEventFromSearchDocument((SearchViewer)doc);
            }
            else if (doc is SettingViewer)
            {
                RemoveEventFromSettingDocument((SettingViewer)doc);
            }

        }

        /// <summary>
        /// Mirror of RemoveEventFromControl: document viewers get scroll and escape handlers, the
        /// other three kinds only escape.
        /// </summary>
        private void AddEventToControl(Control doc)
        {
            if (doc is DocumentViewer)
            {
                AddEventToDocument((DocumentViewer)doc);
            }
            else if (doc is SeeMoreViewer)
            {
                AddEventToSeeMoreDocument((SeeMoreViewer)doc);
            }
            else if (doc is SearchViewer)
            {
                AddEventToSearchDocument((SearchViewer)doc);
            }
            else if (doc is SettingViewer)
            {
                AddEventToSettingDocument((SettingViewer)doc);
            }
        }

        private void RemoveEventFromDocument(DocumentViewer doc)
        {
            // Removing through a new delegate works because delegates compare equal when target
            // and method match.
            doc.OnWindow_Scroll -= new EventHandler(this.Window_Scroll);
            doc.OnBody_Escape -= new EventHandler(this.Body_Escape);
        }


        private void AddEventToDocument(DocumentViewer doc)
        {
            doc.OnWindow_Scroll += new EventHandler(this.Window_Scroll);
            doc.OnBody_Escape += new EventHandler(this.Body_Escape);
        }

        private void RemoveEventFromSeeMoreDocument(SeeMoreViewer doc)
        {
            doc.OnBody_Escape -= new EventHandler(this.Body_Escape);
        }

        private void AddEventToSeeMoreDocument(SeeMoreViewer doc)
        {
            doc.OnBody_Escape += new EventHandler(this.Body_Escape);
        }

        private void RemoveEventFromSearchDocument(SearchViewer doc)
        {
            doc.OnBody_Escape -= new EventHandler(this.Body_Escape);
        }

        private void AddEventToSearchDocument(SearchViewer doc)
        {
            doc.OnBody_Escape += new EventHandler(this.Body_Escape);
        }

        private void RemoveEventFromSettingDocument(SettingViewer doc)
        {
            doc.OnBody_Escape -= new EventHandler(this.Body_Escape);
        }

        private void AddEventToSettingDocument(SettingViewer doc)
        {
            doc.OnBody_Escape += new EventHandler(this.Body_Escape);
        }
        #endregion

        #region Process for forms

        /// <summary>
        /// Leaving the mode, the state becomes Normal before size and location are set so they
        /// apply to the restored window. Entering it, the bounds are saved before WindowState
        /// changes, since afterwards Location and Size report the maximized window; SizeChanged may
        /// already set the flag and border during that change.
        /// </summary>
        private void Maximize_Click(object sender, EventArgs e)
        {
            if (this.m_Maximum == true)
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.WindowState = FormWindowState.Normal;
                this.Size = this.m_NormalSize;
                this.Location = this.m_NormalLocation;
                this.m_Maximum = false;
            }
            else
            {
                this.m_NormalLocation = this.Location;
                this.m_NormalSize = this.Size;
                this.WindowState = FormWindowState.Maximized;
                this.FormBorderStyle = FormBorderStyle.None;
                this.m_Maximum = true;
            }
        }

        private void Minimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void CloseWindow_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Acts only in the borderless maximized mode; a bordered maximized or normal window is
        /// left alone.
        /// </summary>
        private void Body_Escape(object sender, System.EventArgs e)
        {
            if (this.m_Maximum == true && this.FormBorderStyle == FormBorderStyle.None)
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.WindowState = FormWindowState.Normal;
                this.Size = this.m_NormalSize;
                this.Location = this.m_NormalLocation;
                this.m_Maximum = false;

            }
        }

        /// <summary>
        /// Reopens the scrolling viewer at its current position by cutting the document address at
        /// its first space and appending CurrentUrl. Example: DocumentUrl "abc 12" with a
        /// CurrentUrl that prints as 40 gives "abc 40"; an address with no space, or one starting
        /// with a space, is kept whole. Each viewer's own library and display flags are passed back
        /// so the reopen keeps them.
        /// </summary>
        private void Window_Scroll(object sender, System.EventArgs e)
        {
            Control currentDoc = (Control)sender;
            if (currentDoc is BibleDocumentViewer)
            {
                BibleDocumentViewer bibleDoc = (BibleDocumentViewer)currentDoc;
                string address = bibleDoc.DocumentUrl;
                int nSpace = address.IndexOf(" ");
                if (nSpace > 0)
                {
                    address = address.Substring(0, nSpace);
                }
                
                string commandText = address + " " + bibleDoc.CurrentUrl.ToString();
                bibleDoc.OpenViewer(commandText, true, bibleDoc.PrivateLibrary, true, false, bibleDoc.ShowTitle, bibleDoc.LineByLine);
            }
            else if (currentDoc is LibraryDocumentViewer)
            {
                LibraryDocumentViewer bookDoc = (LibraryDocumentViewer)currentDoc;
                string urlAddress = bookDoc.DocumentUrl;
                int nSpace = urlAddress.IndexOf(" ");
                if (nSpace > 0)
                {
                    urlAddress = urlAddress.Substring(0, nSpace);
                }

                string command = urlAddress + " " + bookDoc.CurrentUrl.ToString();
                bookDoc.OpenViewer(command, bookDoc.PageType, true, bookDoc.PrivateLibrary, true);
            }

        }

        /// <summary>
        /// The viewers are disposed as they leave the panel; under Mono a viewer left to the
        /// finalizer disposes its tool strip after its font and ends the program.
        /// </summary>
        public void ClearControl()
        {
            // Always takes index 0 and rechecks Count, relying on each Dispose removing that child
            // from the panel so the next one shifts down.
            while (this.pnlBackground.Controls.Count > 0)
                this.pnlBackground.Controls[0].Dispose();
        }

        #region Search handle
        /// <summary>
        /// Searches one Bible version between fromBible and toBible without matching case; a
        /// version name starting with LIB_ sets the second StartSearch flag. The search starts
        /// before the viewer joins the panel, and since it is not stored in m_ControlViewer, only
        /// ClearControl disposes it.
        /// </summary>
        public void StartSearch(string command, string bibleVersion, string fromBible, string toBible)
        {
            List<string> bibleVersionList = new List<string>();
            bibleVersionList.Add(bibleVersion);

            SearchViewer search = new SearchViewer();
            search.LeftBlankVisible = false;
            search.SourceBibleType = bibleVersionList;
            search.SourceLibraryType = null;
            search.NumberResultView = 0;
            search.SearchText = command;
            search.FromBibleName = fromBible;
            search.ToBibleName = toBible;
            search.MatchCase = false;
            search.OnBody_Escape += new System.EventHandler(this.Body_Escape);
            search.StartSearch(true, bibleVersion.StartsWith("LIB_") );

            this.pnlBackground.Controls.Add(search);
        }
        #endregion
        #endregion
    }

}
