/*
 * Runs a hidden, borderless, always-on-top form whose main job is to own a tray icon and route
 * that icon's context menu to the program's other windows. The constructor reads the install path
 * and builds the IO manager. Load then creates the tray object and gives it the form's icon, the
 * context menu and a double-click handler, so no tray action exists until the form has loaded.
 * Menu choices close the menu and then open a bottom-right drop-down for reading or searching, a
 * settings window, help or video; each drop-down reports back through events that open a modal
 * window. The about choice is the only path that makes this form visible, writing the introduction
 * HTML into its page on first use, while the close button and Escape hide the form again instead
 * of closing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LanriRex;
using Microsoft.Win32;
using System.Drawing.Imaging;

namespace LanriRex
{
    /// <summary>
    /// Form that hosts the tray icon and the about panel; the designer sets Opacity 0 and
    /// ShowInTaskbar false, so it exists from startup but is not seen.
    /// </summary>
    public class LanriRexForm : Form
    {
        #region Variables
        /// <summary>
        /// Install path read in the constructor and passed to the IO manager, the tray, the video,
        /// help and interpretation readers; the constructor sets it before Load can run.
        /// </summary>
        private string m_CurrentDirectory = "";

        /// <summary>
        /// Tray object, created in LoadLanriRex; Dispose releases it after the form's own
        /// components.
        /// </summary>
        private LanriRexTray g_LanriRex;
        private BibleIOManager m_BibleIOManager;

        private TypeAndStore.BIB_VER_INDEX m_VersionIndex;
        /// <summary>
        /// Becomes true once the introduction HTML has been written into blankPage, so later about
        /// clicks only show the form again.
        /// </summary>
        private bool m_LoadFinish = false;

        /// <summary>
        /// Complete HTML document with its own styles, written into blankPage by the about item on
        /// first use only.
        /// </summary>
        private const string IntroductionHtml = "<html><head><meta http-equiv=Content-Type content=\"text/html; charset=utf-8\"><style><!--/* Font Definitions */@font-face{font-family:\"Cambria Math\";panose-1:2 4 5 3 5 4 6 3 2 4;}@font-face{font-family:Tahoma;panose-1:2 11 6 4 3 5 4 4 2 4;}@font-face{font-family:Walbaum-u;panose-1:2 2 5 0 0 0 0 0 0 0;}@font-face{font-family:Corporate-u;panose-1:2 2 5 0 0 0 0 0 0 0;}/* Style Definitions */p.MsoNormal, li.MsoNormal, div.MsoNormal{margin-top:0in;margin-right:0in;margin-bottom:10.0pt;margin-left:0in;line-height:115%;font-size:11.0pt;font-family:\"Arial\",\"sans-serif\";}p.MsoAcetate, li.MsoAcetate, div.MsoAcetate{mso-style-link:\"Balloon Text Char\";margin:0in;margin-bottom:.0001pt;font-size:8.0pt;font-family:\"Tahoma\",\"sans-serif\";}p.MsoListParagraph, li.MsoListParagraph, div.MsoListParagraph{margin-top:0in;margin-right:0in;margin-bottom:10.0pt;margin-left:.2in;line-height:115%;font-size:11.0pt;font-family:\"Arial\",\"sans-serif\";}p.MsoListParagraphCxSpFirst, li.MsoListParagraphCxSpFirst, div.MsoListParagraphCxSpFirst{margin-top:0in;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;line-height:115%;font-size:11.0pt;font-family:\"Arial\",\"sans-serif\";}p.MsoListParagraphCxSpMiddle, li.MsoListParagraphCxSpMiddle, div.MsoListParagraphCxSpMiddle{margin-top:0in;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;line-height:115%;font-size:11.0pt;font-family:\"Arial\",\"sans-serif\";}p.MsoListParagraphCxSpLast, li.MsoListParagraphCxSpLast, div.MsoListParagraphCxSpLast{margin-top:0in;margin-right:0in;margin-bottom:10.0pt;margin-left:.2in;line-height:115%;font-size:11.0pt;font-family:\"Arial\",\"sans-serif\";}span.BalloonTextChar{mso-style-name:\"Balloon Text Char\";mso-style-link:\"Balloon Text\";font-family:\"Tahoma\",\"sans-serif\";}@page Section1{size:595.3pt 841.9pt;margin:1.0in 1.0in 1.0in 1.0in;}div.Section1{page:Section1;}/* List Definitions */ol{margin-bottom:0in;}ul{margin-bottom:0in;}--></style></head><body lang=EN-US><div class=Section1><p class=MsoNormal align=center style='margin-bottom:0in;margin-bottom:.0001pt;text-align:center'><b><span style='font-size:12.0pt;line-height:115%;font-family:\"Walbaum-u\",\"serif\";color:#C00000'>LỜI NÓI ĐẦU</span></b></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify;text-indent:-.25in'><b><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\";color:#984806'>1.<span style='font:7.0pt \"Times New Roman\"'>&nbsp;&nbsp;&nbsp; </span></span></b><b><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\";color:#984806'>Lời Giới Thiệu:</span></b></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify'><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\"'>Nhân dịp kỷ niệm 100 năm Tin Lành đến Việt Nam, cùng với mọi tín hữu nhóm MelriNo xin giới thiệu <b><span style='color:#002060'>Chương Trình MelriNo 3.0</span></b></span></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify'><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\"'>MelriNo là chương trình giúp việc học và nghiên cứu Kinh Thánh bằng tiếng Việt cho mọi người không phân biệt tôn giáo, giáo phái.</span></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify'><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\"'>Chương trình MelriNo được phổ biến phi lợi nhuận. Người sử dụng không phải trả chi phí và</span><i><span style='font-size:12.0pt;line-height:115%;font-family:\"Times New Roman\",\"serif\"'> không dùng chương trình này để kinh doanh dưới bất cứ hình thức nào.</span></i></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify'><span style='font-size:12.0pt;line-height:115%;font-family:\"Times New Roman\",\"serif\"'>Trang web của chương trình MelriNo 3.0 là\u00A0 <a href=\"http://www.scripture-study.example\">http://www.scripture-study.example</a></span></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify;text-indent:-.25in'><b><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\";color:#984806'>2.<span style='font:7.0pt \"Times New Roman\"'>&nbsp;&nbsp;&nbsp; </span></span></b><b><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\";color:#984806'>Lời Tri Ân: </span></b></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify'><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\"'>Chương trình MelriNo 3.0 được hình thành với sự đóng góp của rất nhiều cá nhân, các cơ quan phiên dịch Kinh Thánh, các tác giả, các nhà xuất bản và các mạnh thường quân, các cơ quan hỗ trợ tài chánh.</span></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify'><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\"'>Và bạn là người sử dụng chương trình này để học Lời Chúa.</span></p><br><p class=MsoListParagraph style='margin-top:6.0pt;margin-right:0in;margin-bottom:0in;margin-left:.2in;margin-bottom:.0001pt;text-align:justify'><b><span style='font-size:12.0pt;line-height:115%;font-family:\"Corporate-u\",\"serif\";color:#984806'>&nbsp;</span></b></p></div></body></html>";

        #endregion

        #region Initial
        /// <summary>
        /// Order matters here: InitializeComponent must run first so btnClose exists when its event
        /// is hooked, and the install path must be read before BibleIOManager is built from it.
        /// </summary>
        public LanriRexForm()
        {
            InitializeComponent();
            // Keeps the form hidden; together with the designer's zero opacity it stays unseen
            // while it loads.
            this.Visible = false;

            //1. Current Directory
            m_CurrentDirectory = RegistryManager.GetCurrentInstallPath();

            //2. Init Bible Version Store
            Functions.InitBibleVersionStore();

            //----------------------------------------
            //------Initial Class -----
            //----------------------------------------

            m_BibleIOManager = new BibleIOManager(m_CurrentDirectory);
            // The custom close button raises its own event rather than Click; it is routed to the
            // same hide logic as Escape.
            btnClose.OnClose_Click += new EventHandler(Close_Click);
        }

        /// <summary>
        /// Disposes the page and layout panel and nulls the fields, so the null checks make a
        /// second call skip them, then asks Functions to free memory.
        /// </summary>
        private void DisposeAllControl()
        {
            if (blankPage != null) { blankPage.Dispose(); blankPage = null; }
            if (tableLayoutPanel != null) { tableLayoutPanel.Dispose(); tableLayoutPanel = null; }

            Functions.FreeMemmory();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Load runs before the first display, so the tray exists from then on; Visible is forced
        /// false again here.
        /// </summary>
        private void LanriRexForm_Load(object sender, EventArgs e)
        {
            this.Visible = false;

            LoadLanriRex();
            // Clips the form to a region built from its current outer size; with FormBorderStyle
            // None that size is the client area set in the designer.
            this.Region = Functions.CreateRegion(this.Width, this.Height);
        }

        /// <summary>
        /// Shown fires after the first display; hiding again here keeps startup down to the tray
        /// icon alone.
        /// </summary>
        private void LanriRexForm_Shown(object sender, EventArgs e)
        {
            this.Visible = false;
            Functions.FreeMemmory();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so Escape reaches this handler even when a child
        /// control has focus.
        /// </summary>
        private void LanriRexForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Close_Click(sender, e);
            }
        }

        /// <summary>
        /// The null test creates the tray object only once, but the setup inside the second block
        /// runs on every call, including the double-click subscription.
        /// </summary>
        private void LoadLanriRex()
        {
            if (g_LanriRex == null)
            {
                g_LanriRex = new LanriRexTray("MelriNo", null, true);
            }

            if (g_LanriRex != null)
            {
                g_LanriRex.CurrentInstallPath = m_CurrentDirectory;
                g_LanriRex.SetIcon(this.Icon);

                // The designer's ContextMenuStrip becomes the tray's menu, so each menu item
                // handler below is reached through the tray.
                g_LanriRex.SetContextMenuOrStrip(cmsContextMenuStrip);
                g_LanriRex.OnMouseDoubleClick += new MouseEventHandler(LanriRex_MouseDoubleClick);
            }
        }

        private void LanriRex_MouseDoubleClick(object sender, MouseEventArgs me)
        {
            // The wait cursor stays up only until the OpenMelriNo call returns; with no tray
            // object the cursor simply flips back.
            this.Cursor = Cursors.WaitCursor;
            if (g_LanriRex != null) g_LanriRex.OpenMelriNo();
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Event

        #region Form Event

        /// <summary>
        /// Hides rather than closes: Visible false and Opacity 0 together undo what the about item
        /// sets, leaving the form and tray alive for the next about click.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            Visible = false;
            this.Opacity = 0d;
        }

        #endregion

        #region ContextMenuStrip toolStripMenuItem Event
        private void melrinoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each menu handler closes the drop-down and the menu before acting, so the menu is
            // not left on screen behind the window being opened.
            searchToolStripMenuItem.HideDropDown();
            cmsContextMenuStrip.Hide();

            this.Cursor = Cursors.WaitCursor;
            if (g_LanriRex != null) g_LanriRex.OpenMelriNo();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The only handler that shows this form; the HTML write is guarded so repeated clicks do
        /// not reload the page.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            searchToolStripMenuItem.HideDropDown();
            cmsContextMenuStrip.Hide();

            //1. Welcome
            if (!m_LoadFinish)
            {
                // The introduction HTML is written into the page once, and then the scroll bar is
                // sized to the new content.
                blankPage.DocumentWrite = IntroductionHtml;
                blankPage.SetScrollBarSize(true);
                m_LoadFinish = true;
            }

            // Both are needed: the designer starts Opacity at 0, so setting Visible alone would
            // leave the form transparent.
            this.Visible = true;
            this.Opacity = 1d;
        }

        private void introduceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            searchToolStripMenuItem.HideDropDown();
            cmsContextMenuStrip.Hide();
            
            // Only the install path is passed; this form stays hidden.
            Functions.OpenVideo(m_CurrentDirectory);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike Escape and the close button, which only hide the form, this really closes it.
            Close();
        }

        private void bibleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowBible();
        }

        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSearch();
        }

        private void settingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSetting();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Functions.ShowHelp(this, m_CurrentDirectory);
        }

        #endregion

        #region Display and Search Bible Verses and Search Versions

        /// <summary>
        /// Raised by a BibleDropDownForm when its command is entered; any other sender is ignored,
        /// and ShowBibleDialog does nothing for an empty command.
        /// </summary>
        private void CommandBible_Enter(object sender, EventArgs e)
        {
            if (sender is BibleDropDownForm)
            {
                BibleDropDownForm bibleDropDownForm = (BibleDropDownForm)sender;
                string commandText = bibleDropDownForm.CommandText;
                ShowBibleDialog(commandText);
            }
        }

        /// <summary>
        /// Reads the passage for the drop-down's command and copies it to the clipboard as HTML
        /// without opening any window.
        /// </summary>
        private void CommandBible_Copy(object sender, EventArgs e)
        {
            if (sender is BibleDropDownForm)
            {
                BibleDropDownForm bibleDropDownForm = (BibleDropDownForm)sender;
                string commandText = bibleDropDownForm.CommandText;
                string versionIndex = bibleDropDownForm.VersionIndex;
                // Removes every occurrence of the version prefix and underscore: with VersionIndex
                // "V1" and CommandText "V1_X", addressShort becomes "X".
                string addressShort = commandText.Replace(versionIndex + "_", "");
                InterpretationIOManager interpretationIOManager = new InterpretationIOManager(m_CurrentDirectory);

                // isLib starts false and is set by reference while versionIndex is rewritten; both
                // then choose what ReadBible reads.
                bool isLib = false;
                versionIndex = Functions.GetAddressShortWithLibAndPri(versionIndex, ref isLib);
                string bibleHtml = interpretationIOManager.ReadBible(isLib, versionIndex, addressShort);

                // An empty result copies nothing, so the clipboard keeps its previous content.
                if (bibleHtml.Length > 0)
                {
                    Functions.CopyHTMLToClipBoard(bibleHtml);
                }
            }
        }

        /// <summary>
        /// Passes the drop-down's command, version and from/to book names through unchanged to
        /// ShowSearchDialog.
        /// </summary>
        private void CommandSearch_Enter(object sender, EventArgs e)
        {
            if (sender is SearchDropDownForm)
            {
                SearchDropDownForm searchDropDownForm = (SearchDropDownForm)sender;
                string commandText = searchDropDownForm.CommandText;
                string bibleVersion = searchDropDownForm.BibleVersion;
                string fromBibleName = searchDropDownForm.FromBibleName;
                string toBibleName = searchDropDownForm.ToBibleName;

                ShowSearchDialog(commandText, bibleVersion, fromBibleName, toBibleName);
            }
        }

        #endregion

        #endregion

        #region Functions

        #region Display and Search Bible Verses

        /// <summary>
        /// Shows the command in a modal GeneralForm and returns true; an empty command shows
        /// nothing and returns false, and a null one would throw at the Length check.
        /// </summary>
        private bool ShowBibleDialog(string command)
        {
            if (command.Length > 0)
            {
                // The using block disposes the form as soon as ShowDialog returns, so each command
                // gets a fresh window.
                using (GeneralForm generalForm = new GeneralForm())
                {
                    generalForm.CommandText = command;
                    generalForm.ShowDialog();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same contract as ShowBibleDialog, but the command opens in a modal FullScreenForm.
        /// </summary>
        private bool ShowBible(string command)
        {
            if (command.Length > 0)
            {
                using (FullScreenForm fullScreenForm = new FullScreenForm())
                {
                    fullScreenForm.CommandText = command;
                    fullScreenForm.ShowDialog();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a new drop-down on each call and wires its enter and copy events back to this
        /// form before showing it.
        /// </summary>
        private void ShowBible()
        {
            bibleToolStripMenuItem.HideDropDown();
            cmsContextMenuStrip.Hide();

            BibleDropDownForm bibleDropDownForm = new BibleDropDownForm();

            bibleDropDownForm.OnCommand_Enter += new EventHandler(CommandBible_Enter);
            bibleDropDownForm.OnCommand_Copy += new EventHandler(CommandBible_Copy);

            //Dock form at the right bottom.
            Point pntLocationScreen = Screen.PrimaryScreen.WorkingArea.Location;
            Size sizeLocationScreen = Screen.PrimaryScreen.WorkingArea.Size;
            // Aligns the drop-down's right and bottom edges with the primary screen's working
            // area: an area at (0,0) of 1920x1040 and a 300x200 form give x 1620 and y 840.
            int x = pntLocationScreen.X + sizeLocationScreen.Width - bibleDropDownForm.Width;
            int y = pntLocationScreen.Y + sizeLocationScreen.Height - bibleDropDownForm.Height;

            bibleDropDownForm.ShowDropDown(x, y);
        }

        /// <summary>
        /// StartSearch is called before ShowDialog because ShowDialog blocks until the window
        /// closes; an empty command opens nothing and returns false.
        /// </summary>
        private bool ShowSearchDialog(string command, string bibleVersion, string fromBible, string toBible)
        {
            if (command.Length > 0)
            {
                using (GeneralForm generalForm = new GeneralForm())
                {
                    generalForm.StartSearch(command, bibleVersion, fromBible, toBible);
                    generalForm.ShowDialog();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Full-screen counterpart of ShowSearchDialog with the same empty-command rule.
        /// </summary>
        private bool ShowSearch(string command, string bibleVersion, string fromBible, string toBible)
        {
            if (command.Length > 0)
            {
                using (FullScreenForm fullScreenForm = new FullScreenForm())
                {
                    fullScreenForm.StartSearch(command, bibleVersion, fromBible, toBible);
                    fullScreenForm.ShowDialog();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the reading drop-down, this one wires only the enter event, so it offers no copy
        /// path.
        /// </summary>
        private void ShowSearch()
        {
            searchToolStripMenuItem.HideDropDown();
            cmsContextMenuStrip.Hide();

            SearchDropDownForm searchDropDownForm = new SearchDropDownForm();

            searchDropDownForm.OnCommand_Enter += new EventHandler(CommandSearch_Enter);

            //Dock form at the right bottom.
            Point pntLocationScreen = Screen.PrimaryScreen.WorkingArea.Location;
            // Same bottom-right docking as ShowBible, using this drop-down's own size.
            Size sizeLocationScreen = Screen.PrimaryScreen.WorkingArea.Size;
            int x = pntLocationScreen.X + sizeLocationScreen.Width - searchDropDownForm.Width;
            int y = pntLocationScreen.Y + sizeLocationScreen.Height - searchDropDownForm.Height;

            searchDropDownForm.ShowDropDown(x, y);
        }

        #endregion

        #region Setting and General Setting
        /// <summary>
        /// Opens the settings viewer in a GeneralForm shown modeless with Show, so it is not
        /// wrapped in using and stays open on its own while this method returns.
        /// </summary>
        private void ShowSetting()
        {
            searchToolStripMenuItem.HideDropDown();
            cmsContextMenuStrip.Hide();

            GeneralForm generalForm = new GeneralForm();
            SettingViewer settingViewer = new SettingViewer();
            // DocumentControl is set before Show so the viewer is in place when the window first
            // appears.
            generalForm.DocumentControl = settingViewer;
            generalForm.Show();
        }
        #endregion

        #endregion

        #region AppMain

        /// <summary>
        /// Disposing components also releases the menu strip and blankPage registered with it in
        /// the designer; the tray object is disposed last, after the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
            g_LanriRex.Dispose();
        }


        #endregion

        #region Design
        private CloseButton btnClose;
        private Panel pnlHeader;
        private ToolStripMenuItem introduceToolStripMenuItem;
        /// <summary>
        /// Container the designer registers the menu strip and blankPage with.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanriRexForm));
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.cmsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.introduceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.melriNoToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.melrinoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlVersionMelriNo = new System.Windows.Forms.Panel();
            this.lbVersion = new System.Windows.Forms.Label();
            this.lbYear = new System.Windows.Forms.Label();
            this.blankPage = new LanriRex.BlankPage(this.components);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.btnClose = new LanriRex.CloseButton();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.cmsContextMenuStrip.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlVersionMelriNo.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImage = global::LanriRex.Properties.Resources.Logo;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLogo.Location = new System.Drawing.Point(6, 6);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(45, 45);
            this.picLogo.TabIndex = 4;
            this.picLogo.TabStop = false;
            // 
            // cmsContextMenuStrip
            // 
            this.cmsContextMenuStrip.BackColor = System.Drawing.Color.White;
            this.cmsContextMenuStrip.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.cmsContextMenuStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmsContextMenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.introduceToolStripMenuItem,
            this.settingToolStripSeparator,
            this.settingToolStripMenuItem,
            this.melriNoToolStripSeparator,
            this.melrinoToolStripMenuItem,
            this.bibleToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.exitToolStripSeparator,
            this.exitToolStripMenuItem});
            this.cmsContextMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.cmsContextMenuStrip.Name = "ContextMenuStrip";
            this.cmsContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsContextMenuStrip.Size = new System.Drawing.Size(210, 220);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.helpToolStripMenuItem.Image = global::LanriRex.Properties.Resources.Help;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.helpToolStripMenuItem.Text = "Giúp Đỡ";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aboutToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.aboutToolStripMenuItem.Text = "Về Viet&Bible...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // introduceToolStripMenuItem
            // 
            this.introduceToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.introduceToolStripMenuItem.Image = global::LanriRex.Properties.Resources.Video;
            this.introduceToolStripMenuItem.Name = "introduceToolStripMenuItem";
            this.introduceToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.introduceToolStripMenuItem.Text = "Giới Thiệu...";
            this.introduceToolStripMenuItem.Click += new System.EventHandler(this.introduceToolStripMenuItem_Click);
            // 
            // settingToolStripSeparator
            // 
            this.settingToolStripSeparator.Name = "settingToolStripSeparator";
            this.settingToolStripSeparator.Size = new System.Drawing.Size(206, 6);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.settingToolStripMenuItem.Image = global::LanriRex.Properties.Resources.Setting_Small;
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.settingToolStripMenuItem.Text = "Thiết Lập Chương Trình...";
            this.settingToolStripMenuItem.Click += new System.EventHandler(this.settingToolStripMenuItem_Click);
            // 
            // melriNoToolStripSeparator
            // 
            this.melriNoToolStripSeparator.Name = "melriNoToolStripSeparator";
            this.melriNoToolStripSeparator.Size = new System.Drawing.Size(206, 6);
            // 
            // melrinoToolStripMenuItem
            // 
            this.melrinoToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.melrinoToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.melrinoToolStripMenuItem.Name = "melrinoToolStripMenuItem";
            this.melrinoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.melrinoToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.melrinoToolStripMenuItem.Text = "&MelriNo";
            this.melrinoToolStripMenuItem.Click += new System.EventHandler(this.melrinoToolStripMenuItem_Click);
            // 
            // bibleToolStripMenuItem
            // 
            this.bibleToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bibleToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.bibleToolStripMenuItem.Name = "bibleToolStripMenuItem";
            this.bibleToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
            this.bibleToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.bibleToolStripMenuItem.Text = "&Mở Kinh Thánh...";
            this.bibleToolStripMenuItem.Click += new System.EventHandler(this.bibleToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.searchToolStripMenuItem.Text = "&Tìm Kiếm...";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // exitToolStripSeparator
            // 
            this.exitToolStripSeparator.Name = "exitToolStripSeparator";
            this.exitToolStripSeparator.Size = new System.Drawing.Size(206, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exitToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Control)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.exitToolStripMenuItem.Text = "&Kết Thúc";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.pnlVersionMelriNo, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.blankPage, 0, 1);
            this.tableLayoutPanel.Location = new System.Drawing.Point(6, 26);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(411, 330);
            this.tableLayoutPanel.TabIndex = 6;
            // 
            // pnlVersionMelriNo
            // 
            this.pnlVersionMelriNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlVersionMelriNo.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.pnlVersionMelriNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlVersionMelriNo.Controls.Add(this.picLogo);
            this.pnlVersionMelriNo.Controls.Add(this.lbVersion);
            this.pnlVersionMelriNo.Controls.Add(this.lbYear);
            this.pnlVersionMelriNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVersionMelriNo.Location = new System.Drawing.Point(4, 4);
            this.pnlVersionMelriNo.Name = "pnlVersionMelriNo";
            this.pnlVersionMelriNo.Size = new System.Drawing.Size(403, 57);
            this.pnlVersionMelriNo.TabIndex = 5;
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lbVersion.Location = new System.Drawing.Point(59, 12);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(88, 16);
            this.lbVersion.TabIndex = 3;
            this.lbVersion.Text = "MelriNo 3.0";
            // 
            // lbYear
            // 
            this.lbYear.AutoSize = true;
            this.lbYear.BackColor = System.Drawing.Color.Transparent;
            this.lbYear.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbYear.ForeColor = System.Drawing.Color.DimGray;
            this.lbYear.Location = new System.Drawing.Point(59, 31);
            this.lbYear.Name = "lbYear";
            this.lbYear.Size = new System.Drawing.Size(143, 15);
            this.lbYear.TabIndex = 2;
            this.lbYear.Text = "Tin Lành Việt Nam, 2011";
            // 
            // blankPage
            // 
            this.blankPage.AllowBold = false;
            this.blankPage.AllowCopy = false;
            this.blankPage.AllowDrag = false;
            this.blankPage.AllowForeColor = false;
            this.blankPage.AllowHighlight = false;
            this.blankPage.AllowItalic = false;
            this.blankPage.AllowPaste = false;
            this.blankPage.AllowShowContextMenu = false;
            this.blankPage.AllowUnderline = false;
            this.blankPage.AllowZoom = false;
            this.blankPage.LoadFinish = true;
            this.blankPage.BackColor = System.Drawing.Color.LightGray;
            this.blankPage.CompareByVerse = false;
            this.blankPage.CurrentUrl = -1;
            this.blankPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blankPage.DocumentBodyInnerHtml = null;
            this.blankPage.DocumentBodyInnerText = null;
            this.blankPage.DocumentBodyOuterHtml = "\r\n<BODY></BODY>";
            this.blankPage.DocumentBodyOuterText = null;
            this.blankPage.DocumentStyle = null;
            this.blankPage.DocumentText = "";
            this.blankPage.HeaderHtml = "";
            this.blankPage.LinkHtml = "";
            this.blankPage.Location = new System.Drawing.Point(4, 68);
            this.blankPage.MaximizeZoomIndex = 5;
            this.blankPage.MenuUrlText = "";
            this.blankPage.MinimizeZoomIndex = 2;
            this.blankPage.MutilWindow = false;
            this.blankPage.Name = "blankPage";
            this.blankPage.NoteHtml = "";
            this.blankPage.OpenWindowType = LanriRex.TypeAndStore.OPEN_WINDOW_TYPE.None;
            this.blankPage.PageType = -1;
            this.blankPage.RefHtml = "";
            this.blankPage.ScrollBarValue = 0;
            this.blankPage.ScrollType = LanriRex.TypeAndStore.SCROLL_TYPE.None;
            this.blankPage.ScrollUrl = "";
            this.blankPage.SearchBible = false;
            this.blankPage.SearchText = "";
            this.blankPage.SelectedText = "";
            this.blankPage.Size = new System.Drawing.Size(403, 234);
            this.blankPage.TabIndex = 6;
            this.blankPage.TitleHtml = "";
            this.blankPage.UrlHtml = "";
            this.blankPage.UrlMaximum = -1;
            this.blankPage.UrlSearchText = "";
            this.blankPage.VersionIndex = "LIB_TT";
            this.blankPage.VerticalScrollBarEnabled = true;
            this.blankPage.Zoom = 100;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHeader.BackgroundImage = global::LanriRex.Properties.Resources.Background_Banner;
            this.pnlHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeader.Location = new System.Drawing.Point(6, 6);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(410, 20);
            this.pnlHeader.TabIndex = 7;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(392, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(16, 16);
            this.btnClose.TabIndex = 29;
            // 
            // LanriRexForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.BackgroundImage = global::LanriRex.Properties.Resources.Background_Banner;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(423, 362);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.tableLayoutPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanriRexForm";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chương trình MelriNo";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LanriRexForm_Load);
            this.Shown += new System.EventHandler(this.LanriRexForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LanriRexForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.cmsContextMenuStrip.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.pnlVersionMelriNo.ResumeLayout(false);
            this.pnlVersionMelriNo.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer-built menu handed to the tray in LoadLanriRex; its items carry the shortcut
        /// keys F1 and Ctrl with E, M, T and K.
        /// </summary>
        private ContextMenuStrip cmsContextMenuStrip;
        private ToolStripMenuItem melrinoToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem settingToolStripMenuItem;
        private ToolStripSeparator melriNoToolStripSeparator;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripSeparator settingToolStripSeparator;
        private ToolStripMenuItem searchToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripSeparator exitToolStripSeparator;
        private ToolStripMenuItem bibleToolStripMenuItem;
        /// <summary>
        /// Three fixed rows of 63, 240 and 15 pixels; the header panel fills row 0 and blankPage
        /// row 1, leaving row 2 empty.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private Panel pnlVersionMelriNo;
        /// <summary>
        /// Receives the introduction HTML; the designer sets each of its Allow flags to false.
        /// </summary>
        private BlankPage blankPage;
        private Label lbVersion;
        private Label lbYear;
        private PictureBox picLogo;
    }
}
