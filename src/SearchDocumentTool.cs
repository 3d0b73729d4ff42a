/*
 * A search bar, docked at the bottom of its parent, that sends text searches to a BlankPage viewer
 * and shows how many matches it found. Each edit of the box goes to StartSearch, which colours the
 * box, turns the Next, Previous and Highlight buttons on or off, and restarts a 500 ms timer. When
 * the timer ticks, ProcessSearch_TextChanged runs the search on the saved text and the timer
 * stops, so a burst of typing ends in a single search. The viewer comes from the constructor or
 * from SearchPage, and the match-case flag comes from the toggle label; while no viewer is set,
 * searches and buttons do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    public class SearchDocumentTool : UserControl
    {
        #region Design

        private IContainer components;
        private PictureBox picInfo;
        private ToolStrip tspFunctionSearch;
        private ToolStripButton nextToolStripButton;
        private ToolStripButton previousToolStripButton;
        private ToolStripButton highlightToolStripButton;
        private ToolStripButton closeToolStripButton;
        private ToolStripLabel blankToolStripLabel;
        private ToolStripLabel findToolStripLabel;
        private BlankToolStripTextBox searchToolStripTextBox;
        private ToolStripLabel matchCaseToolStripLabel;
        private ToolStripLabel resultToolStripLabel;
        private ToolStripLabel blankResultToolStripLabel;
        private ToolStripSeparator highlightToolStripSeparator;
        private ToolStripSeparator matchAllToolStripSeparator;
        /// <summary>
        /// Debounce timer: its 500 ms interval is set in InitializeComponent, and it is created
        /// with components, so Dispose disposes it too.
        /// </summary>
        private Timer timerProcess;
        private ToolStripLabel hasToolStripLabel;
        #endregion

        #region Event
        /// <summary>
        /// This is a public delegate field, not an event, so any code can overwrite it and drop the
        /// handlers already attached.
        /// </summary>
        public EventHandler OnClose_Click;
        #endregion
        #region Member Variable

        private BlankPage m_objPageViewer;
        private bool m_MatchCase;

        #endregion

        #region Constructor and Destructor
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
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.tspFunctionSearch = new System.Windows.Forms.ToolStrip();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.blankToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.findToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.searchToolStripTextBox = new LanriRex.BlankToolStripTextBox();
            this.nextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.previousToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.highlightToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.highlightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.matchAllToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.matchCaseToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.resultToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.hasToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.blankResultToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.timerProcess = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
            this.tspFunctionSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // picInfo
            // 
            this.picInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picInfo.Location = new System.Drawing.Point(554, 4);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(16, 16);
            this.picInfo.TabIndex = 33;
            this.picInfo.TabStop = false;
            // 
            // tspFunctionSearch
            // 
            this.tspFunctionSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tspFunctionSearch.AutoSize = false;
            this.tspFunctionSearch.BackColor = System.Drawing.Color.Transparent;
            this.tspFunctionSearch.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.tspFunctionSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tspFunctionSearch.Dock = System.Windows.Forms.DockStyle.None;
            this.tspFunctionSearch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tspFunctionSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripButton,
            this.blankToolStripLabel,
            this.findToolStripLabel,
            this.searchToolStripTextBox,
            this.nextToolStripButton,
            this.previousToolStripButton,
            this.highlightToolStripSeparator,
            this.highlightToolStripButton,
            this.matchAllToolStripSeparator,
            this.matchCaseToolStripLabel,
            this.resultToolStripLabel,
            this.hasToolStripLabel,
            this.blankResultToolStripLabel});
            this.tspFunctionSearch.Location = new System.Drawing.Point(0, 2);
            this.tspFunctionSearch.Name = "tspFunctionSearch";
            this.tspFunctionSearch.Padding = new System.Windows.Forms.Padding(4, 0, 4, 3);
            this.tspFunctionSearch.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tspFunctionSearch.Size = new System.Drawing.Size(766, 25);
            this.tspFunctionSearch.TabIndex = 36;
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.AutoSize = false;
            this.closeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.closeToolStripButton.Image = global::LanriRex.Properties.Resources.Close;
            this.closeToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.closeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Size = new System.Drawing.Size(16, 16);
            this.closeToolStripButton.ToolTipText = "Đóng Tìm Kiếm";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // blankToolStripLabel
            // 
            this.blankToolStripLabel.AutoSize = false;
            this.blankToolStripLabel.Name = "blankToolStripLabel";
            this.blankToolStripLabel.Size = new System.Drawing.Size(2, 19);
            // 
            // findToolStripLabel
            // 
            this.findToolStripLabel.AutoSize = false;
            this.findToolStripLabel.BackColor = System.Drawing.Color.Transparent;
            this.findToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.findToolStripLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.findToolStripLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findToolStripLabel.Name = "findToolStripLabel";
            this.findToolStripLabel.Size = new System.Drawing.Size(51, 19);
            this.findToolStripLabel.Text = "Tìm kiếm:";
            // 
            // searchToolStripTextBox
            // 
            this.searchToolStripTextBox.AutoSize = false;
            this.searchToolStripTextBox.Name = "searchToolStripTextBox";
            this.searchToolStripTextBox.Size = new System.Drawing.Size(145, 22);
            this.searchToolStripTextBox.DoubleClick += new System.EventHandler(this.searchToolStripTextBox_DoubleClick);
            this.searchToolStripTextBox.TextChanged += new System.EventHandler(this.searchToolStripTextBox_TextChanged);
            // 
            // nextToolStripButton
            // 
            this.nextToolStripButton.AutoToolTip = false;
            this.nextToolStripButton.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.nextToolStripButton.Image = global::LanriRex.Properties.Resources.Next_Book;
            this.nextToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextToolStripButton.Name = "nextToolStripButton";
            this.nextToolStripButton.Size = new System.Drawing.Size(60, 19);
            this.nextToolStripButton.Text = "Tìm &Tới";
            this.nextToolStripButton.Click += new System.EventHandler(this.nextToolStripButton_Click);
            // 
            // previousToolStripButton
            // 
            this.previousToolStripButton.AutoToolTip = false;
            this.previousToolStripButton.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.previousToolStripButton.Image = global::LanriRex.Properties.Resources.Previous_Book;
            this.previousToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.previousToolStripButton.Name = "previousToolStripButton";
            this.previousToolStripButton.Size = new System.Drawing.Size(59, 19);
            this.previousToolStripButton.Text = "Tìm &Lùi";
            this.previousToolStripButton.Click += new System.EventHandler(this.previousToolStripButton_Click);
            // 
            // highlightToolStripSeparator
            // 
            this.highlightToolStripSeparator.AutoSize = false;
            this.highlightToolStripSeparator.Name = "highlightToolStripSeparator";
            this.highlightToolStripSeparator.Size = new System.Drawing.Size(6, 22);
            // 
            // highlightToolStripButton
            // 
            this.highlightToolStripButton.AutoSize = false;
            this.highlightToolStripButton.AutoToolTip = false;
            this.highlightToolStripButton.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.highlightToolStripButton.Image = global::LanriRex.Properties.Resources.Highlight;
            this.highlightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.highlightToolStripButton.Name = "highlightToolStripButton";
            this.highlightToolStripButton.Size = new System.Drawing.Size(99, 19);
            this.highlightToolStripButton.Text = "Tô &Đậm Tất Cả";
            this.highlightToolStripButton.ToolTipText = "Tô đậm tất cả kết quả";
            this.highlightToolStripButton.Click += new System.EventHandler(this.highlightToolStripButton_Click);
            // 
            // matchAllToolStripSeparator
            // 
            this.matchAllToolStripSeparator.AutoSize = false;
            this.matchAllToolStripSeparator.Name = "matchAllToolStripSeparator";
            this.matchAllToolStripSeparator.Size = new System.Drawing.Size(6, 22);
            // 
            // matchCaseToolStripLabel
            // 
            this.matchCaseToolStripLabel.AutoSize = false;
            this.matchCaseToolStripLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.matchCaseToolStripLabel.Image = global::LanriRex.Properties.Resources.Uncheck;
            this.matchCaseToolStripLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.matchCaseToolStripLabel.Name = "matchCaseToolStripLabel";
            this.matchCaseToolStripLabel.Size = new System.Drawing.Size(78, 19);
            this.matchCaseToolStripLabel.Text = "Trùng &Khớp";
            this.matchCaseToolStripLabel.ToolTipText = "Tìm kiếm từ trùng khớp";
            this.matchCaseToolStripLabel.Click += new System.EventHandler(this.matchCaseToolStripLabel_Click);
            // 
            // resultToolStripLabel
            // 
            this.resultToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.resultToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.resultToolStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resultToolStripLabel.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.resultToolStripLabel.IsLink = true;
            this.resultToolStripLabel.Name = "resultToolStripLabel";
            this.resultToolStripLabel.Size = new System.Drawing.Size(14, 19);
            this.resultToolStripLabel.Text = "0";
            this.resultToolStripLabel.Click += new System.EventHandler(this.resultToolStripLabel_Click);
            // 
            // hasToolStripLabel
            // 
            this.hasToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.hasToolStripLabel.AutoSize = false;
            this.hasToolStripLabel.ForeColor = System.Drawing.Color.DimGray;
            this.hasToolStripLabel.Image = global::LanriRex.Properties.Resources.Result;
            this.hasToolStripLabel.Name = "hasToolStripLabel";
            this.hasToolStripLabel.Size = new System.Drawing.Size(108, 19);
            this.hasToolStripLabel.Text = "Kết quả tìm thấy:";
            // 
            // blankResultToolStripLabel
            // 
            this.blankResultToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.blankResultToolStripLabel.AutoSize = false;
            this.blankResultToolStripLabel.Name = "blankResultToolStripLabel";
            this.blankResultToolStripLabel.Size = new System.Drawing.Size(4, 19);
            // 
            // timerProcess
            // 
            this.timerProcess.Interval = 500;
            this.timerProcess.Tick += new System.EventHandler(this.timerProcess_Tick);
            // 
            // SearchDocumentTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.Controls.Add(this.tspFunctionSearch);
            this.Controls.Add(this.picInfo);
            this.Name = "SearchDocumentTool";
            this.Size = new System.Drawing.Size(766, 26);
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
            this.tspFunctionSearch.ResumeLayout(false);
            this.tspFunctionSearch.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Text captured by StartSearch and read later by the timer tick, so a search always uses
        /// the text as it stood at the last edit.
        /// </summary>
        private string m_SearchText = "";
        /// <summary>
        /// With this constructor the viewer stays null until SearchPage is set. The three buttons
        /// start disabled and are enabled only once the text has non-blank content.
        /// </summary>
        public SearchDocumentTool()
        {
            InitializeComponent();
            this.Dock = DockStyle.Bottom;
            this.nextToolStripButton.Enabled = false;
            this.previousToolStripButton.Enabled = false;
            this.highlightToolStripButton.Enabled = false;
        }

        public SearchDocumentTool(BlankPage page)
        {
            InitializeComponent();
            this.Dock = DockStyle.Bottom;
            this.m_objPageViewer = page;
            this.nextToolStripButton.Enabled = false;
            this.previousToolStripButton.Enabled = false;
            this.highlightToolStripButton.Enabled = false;
        }
        #endregion

        #region Property

        public BlankPage SearchPage
        {
            set { this.m_objPageViewer = value; }
        }

        /// <summary>
        /// The setter enables the buttons only when the value has non-whitespace text; a null value
        /// throws at Trim.
        /// </summary>
        public string SearchText
        {
            get { return searchToolStripTextBox.Text; }
            set
            {
                searchToolStripTextBox.Text = value;
                bool isCheck = value.Trim().Length > 0;
                nextToolStripButton.Enabled = isCheck;
                previousToolStripButton.Enabled = isCheck;
                highlightToolStripButton.Enabled = isCheck;
            }
        }

        #endregion

        /// <summary>
        /// Searches first and stops the timer afterwards, so each restart in StartSearch leads to
        /// exactly one search.
        /// </summary>
        private void timerProcess_Tick(object sender, EventArgs e)
        {
            ProcessSearch_TextChanged(m_SearchText);
            timerProcess.Enabled = false;
        }
        #region Event

        /// <summary>
        /// Passes on the button's own sender and arguments, and does nothing when no handler is
        /// attached.
        /// </summary>
        private void closeToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnClose_Click != null)
                OnClose_Click(sender, e);
        }

        /// <summary>
        /// Uses the box's current text, not m_SearchText, so the highlight does not wait for the
        /// debounce.
        /// </summary>
        private void highlightToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_objPageViewer != null)
            {
                string text = searchToolStripTextBox.Text;
                m_objPageViewer.HighlightAll(text, true, m_MatchCase, true);
            }
        }

        /// <summary>
        /// Next and Previous make the same call and differ only in the second argument, true here
        /// and false there.
        /// </summary>
        private void nextToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_objPageViewer != null)
            {
                string text = searchToolStripTextBox.Text;
                m_objPageViewer.Search(text, true, true, m_MatchCase, false);
            }
        }

        private void previousToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_objPageViewer != null)
            {
                string text = searchToolStripTextBox.Text;
                m_objPageViewer.Search(text, false, true, m_MatchCase, false);

            }
        }

        /// <summary>
        /// Toggles the flag and swaps its image, then reruns the edit path so the match count is
        /// recomputed under the new case setting.
        /// </summary>
        private void matchCaseToolStripLabel_Click(object sender, EventArgs e)
        {
            m_MatchCase = !m_MatchCase;
            SetImageMatchCase(m_MatchCase);
            searchToolStripTextBox_TextChanged(sender, e);
        }

        private void resultToolStripLabel_Click(object sender, EventArgs e)
        {

        }

        private void searchToolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            StartSearch();
        }

        private void searchToolStripTextBox_DoubleClick(object sender, EventArgs e)
        {
            searchToolStripTextBox.Text = "";
        }

        private void lnkResult_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion
        #region Method

        /// <summary>
        /// The count goes into the label before the Search call. For example, if SearchAll returns
        /// 3 the label reads "3". Unlike the buttons, this Search call passes true as its last
        /// argument. Text that is blank, or a null viewer, leaves the label unchanged.
        /// </summary>
        private void ProcessSearch_TextChanged(string text)
        {
            if (text.Trim().Length > 0 && m_objPageViewer != null)
            {
                int count = m_objPageViewer.SearchAll(text, true, m_MatchCase);
                resultToolStripLabel.Text = count.ToString();
                m_objPageViewer.Search(text, true, true, m_MatchCase, true);
            }
        }

        private void SetImageMatchCase(bool check)
        {
            if (check)
                matchCaseToolStripLabel.Image = global::LanriRex.Properties.Resources.Check;
            else
                matchCaseToolStripLabel.Image = global::LanriRex.Properties.Resources.Uncheck;
        }

        public void SetFocus()
        {
            searchToolStripTextBox.Focus();
        }

        #endregion
        #region Public Method
        /// <summary>
        /// Example: the user types "ab" and clears it within 500 ms. m_SearchText becomes "", so
        /// the pending tick finds blank text and does no search. The label is set to "0" at once,
        /// and both buttons turn off.
        /// </summary>
        public void StartSearch()
        {
            m_SearchText = searchToolStripTextBox.Text;
            bool check = m_SearchText.Trim().Length > 0;
            if (check)
            {
                searchToolStripTextBox.BackColor = Color.Tomato;
                searchToolStripTextBox.ForeColor = Color.White;
                // Turning the timer off and on again restarts its countdown, so each keystroke
                // pushes the search back by another full interval.
                timerProcess.Enabled = false;
                timerProcess.Enabled = true;
            }
            else
            {
                resultToolStripLabel.Text = "0";
                searchToolStripTextBox.BackColor = Color.White;
                searchToolStripTextBox.ForeColor = Color.Black;
            }
            nextToolStripButton.Enabled = check;
            previousToolStripButton.Enabled = check;
            highlightToolStripButton.Enabled = check;
        }
        #endregion
    }
}
