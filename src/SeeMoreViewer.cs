/*
 * Shows a BlankPage under an optional title label. DocumentText and Zoom pass straight through to
 * the page, and Title shows or hides the label. The page's Escape is raised again from this
 * control, so hosts see the viewer as the sender. The other properties are stored or fixed values
 * that let hosts handle it like their other viewers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    /// <summary>
    /// The popup page of a note or cross-reference: its title over a BlankPage showing
    /// DocumentText. Escape in the page raises OnBody_Escape.
    /// </summary>
    public class SeeMoreViewer : UserControl
    {
        #region Declarations
        /// <summary>
        /// Invoked by Page_Escape with this viewer as sender; it is null while nothing is attached,
        /// which Page_Escape checks before calling it.
        /// </summary>
        public EventHandler OnBody_Escape;

        private IContainer components;
        private Label lblTitle;
        private BlankPage bpgPage;

        private string m_DocumentCurrentUrl = "";
        private bool m_PrivateLibrary;
        private bool m_LeftBlankVisible;
        #endregion

        #region Construct & Destructor
        public SeeMoreViewer()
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

        /// <summary>
        /// The page is built with the shared container, so anything BlankPage registers there is
        /// disposed in Dispose. The page is added to Controls before the title, which puts the
        /// Fill-docked page first in z-order. The Top-docked label is then laid out first, and the
        /// page takes only the space left below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.bpgPage = new LanriRex.BlankPage(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.DimGray;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(400, 22);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Visible = false;
            // 
            // bpgPage
            // 
            this.bpgPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bpgPage.Name = "bpgPage";
            this.bpgPage.Zoom = 100;
            this.bpgPage.OnBody_Escape += new System.EventHandler(this.Page_Escape);
            // 
            // SeeMoreViewer
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bpgPage);
            this.Controls.Add(this.lblTitle);
            this.Name = "SeeMoreViewer";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The HTML shown.
        /// </summary>
        public string DocumentText
        {
            get { return this.bpgPage.DocumentText; }
            set
            {
                this.bpgPage.DocumentText = value;
                // Runs after each new text is assigned, so it acts on the new content and not the
                // old.
                this.bpgPage.SetScrollBarSize(true);
            }
        }

        /// <summary>
        /// The title over the page; hidden when empty.
        /// </summary>
        public string Title
        {
            get { return this.lblTitle.Text; }
            set
            {
                // A null title is stored as "", so the Length test cannot throw and the label
                // hides, just as for an empty title.
                this.lblTitle.Text = (value == null ? "" : value);
                this.lblTitle.Visible = (this.lblTitle.Text.Length > 0);
            }
        }

        public string DocumentCurrentUrl
        {
            get { return this.m_DocumentCurrentUrl; }
            set { this.m_DocumentCurrentUrl = value; }
        }

        public int PageType
        {
            // Always 10 (SME), whatever the page shows.
            get { return (int)TypeAndStore.PAGE_VIEWER_TYPE.SME; }
        }

        public bool PrivateLibrary
        {
            get { return this.m_PrivateLibrary; }
            set { this.m_PrivateLibrary = value; }
        }

        public int Zoom
        {
            get { return this.bpgPage.Zoom; }
            set { this.bpgPage.Zoom = value; }
        }

        /// <summary>
        /// This viewer has no left panel; the value is only kept for the hosts.
        /// </summary>
        public bool LeftBlankVisible
        {
            get { return this.m_LeftBlankVisible; }
            set { this.m_LeftBlankVisible = value; }
        }

        public int OpenWindowType
        {
            get { return (int)this.bpgPage.OpenWindowType; }
            set { this.bpgPage.OpenWindowType = (TypeAndStore.OPEN_WINDOW_TYPE)value; }
        }
        #endregion

        #region Methods
        public void DocumentFocus()
        {
            // Focus goes to the page's scroll bar, not to the viewer itself.
            this.bpgPage.ScrollBar.Focus();
        }

        private void Page_Escape(object sender, EventArgs e)
        {
            if (this.OnBody_Escape != null)
                this.OnBody_Escape(this, e);
        }
        #endregion
    }
}
