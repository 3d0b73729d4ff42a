/*
 * Builds a two-row Bible address bar: the top tool strip holds a version picker, the bottom one a
 * book combo box, chapter and verse boxes, a submit split button with a history list, and a copy
 * button. Typing in the combo box runs commandToolStripComboBox_TextChanged, which shows the
 * chapter and verse boxes when the text is recognised as a book and otherwise hides them and sets
 * a tooltip. Enter, submit and copy all go through Submit, which builds the full address with
 * GetCommand, stores it in the history and raises OnCommand_Enter or OnCommand_Copy.
 * m_VersionIndex is shared by every lookup and is changed by AddAllBibleVersionIntoDropDown and by
 * a pick in the version list. Until AddAllBibleVersionIntoDropDown runs, the combo box has no
 * items and the version stays at its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;

namespace LanriRex
{
    public class BibleDropButtonItem : UserControl
    {
        #region Public Events - Delegates

        /// <summary>
        /// Raised after Submit succeeds from Enter or the submit button. The sender is this
        /// control, so handlers read the address from CommandText.
        /// </summary>
        public EventHandler OnCommand_Enter;
        /// <summary>
        /// Raised after Submit succeeds from the copy button, with the same sender and CommandText
        /// as OnCommand_Enter.
        /// </summary>
        public EventHandler OnCommand_Copy;

        #endregion

        #region Public Functions

        public BibleDropButtonItem()
        {
            InitializeComponent();

            // GetCommand uses this install path to find Data\BIB\ALL.bibz.
            m_CurrentDirectory = RegistryManager.GetCurrentInstallPath();

            // The chapter and verse boxes stay hidden until a typed book name is recognised.
            VisbleChapterAndVerseControl(false);
            
            if (m_BibleVersionDropDown == null)
            {
                // The version list control is hosted in a custom drop-down and attached to the
                // button. Clicks on its items go to BibleVersionItem_CheckedChanged.
                m_BibleVersionDropDown = new GeneralToolStripDropDown();
                m_BibleVersionToolStripButtonItem = new BibleVersionToolStripButtonItem();
                m_BibleVersionToolStripButtonItem.OnItem_Click += BibleVersionItem_CheckedChanged;
                m_BibleVersionDropDown.ControlItem = m_BibleVersionToolStripButtonItem;
                this.bibleVersionToolStripDropDownButton.DropDown = m_BibleVersionDropDown;
            }
        }

        /// <summary>
        /// Check Drop Down Is Show
        /// </summary>
        public bool IsDropDownShow { get { return m_BibleVersionDropDown.IsDropDown; } }

        /// <summary>
        /// Get Bible Command Text (Tooltip Text)
        /// </summary>
        public string CommandText 
        {
            // Holds the last address built by Submit. It is set to an empty string when a submit
            // fails.
            get { return m_CommandText; }

            set 
            {
                m_CommandText = value;
                // Setting the combo box text fires commandToolStripComboBox_TextChanged, which
                // resets the chapter and verse boxes and may show them.
                this.commandToolStripComboBox.Text = value; 
            }
        }

        /// <summary>
        /// Get Version Index
        /// </summary>
        public string VersionIndex { get { return m_VersionIndex; } }

        #region - BibleVersion Method -

        /// <summary>
        /// Bible Version - Check Item Changed
        /// </summary>
        private void BibleVersionItem_CheckedChanged(object sender, EventArgs e)
        {
            // The clicked list item is the sender, so its ItemText and ItemVersionIndex describe
            // the chosen version.
            if (sender is BibleVersionToolStripButtonItem)
            {
                BibleVersionToolStripButtonItem tspItem = (BibleVersionToolStripButtonItem)sender;
                if (tspItem != null)
                {
                    //Hide DropDown
                    m_BibleVersionDropDown.Hide();
                    //Change Text
                    this.bibleVersionToolStripDropDownButton.Text = " " + tspItem.ItemText;
                    //Get Version Index
                    m_VersionIndex = tspItem.ItemVersionIndex;
                    //Add All Bible to the ComboBox
                    Functions.AddAllBibleIntoToolStripComboBox(m_VersionIndex, this.commandToolStripComboBox);
                }
            }
        }

        #endregion

        #region - BibleAddress Method -

        /// <summary>
        /// Enter in the chapter, verse or combo box takes the same path as the submit button.
        /// </summary>
        private void chapterToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Command_Enter(sender, e);
        }

        private void verseToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Command_Enter(sender, e);
        }

        private void commandToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Command_Enter(sender, e);
        }

        /// <summary>
        /// The handler is also wired to Leave, so each time focus leaves the combo box the text is
        /// checked again. The chapter and verse boxes are cleared on every run, because
        /// VisbleChapterAndVerseControl empties them.
        /// </summary>
        private void commandToolStripComboBox_TextChanged(object sender, EventArgs e)
        {
            // Text made only of spaces counts as empty. In that case submit stays enabled only
            // while the history list has items.
            string sCommand = this.commandToolStripComboBox.Text.Trim();

            if (sCommand.Length > 0)
            {
                // For a recognised book the chapter box is shown and focused. The early return
                // skips the tooltip update.
                if (Functions.IsBibleText(m_VersionIndex, sCommand))
                {
                    VisbleChapterAndVerseControl(true);
                    this.EnableSearchControl(true);
                    this.chapterToolStripTextBox.Focus();
                    return;
                }
                else
                {
                    //Command Full Text
                    string sCommandFull = Functions.GetBibAddressFull(m_VersionIndex, sCommand);
                    // The tooltip shows the text looked up for the full address. The chapter and
                    // verse boxes are hidden, so GetCommand will not append them.
                    this.commandToolStripComboBox.ToolTipText = Functions.GetBibleFullTextFromUrl(sCommandFull);
                    
                    //Enable Search Control
                    this.EnableSearchControl(sCommand.Length > 0 || this.submitToolStripSplitButton.DropDownItems.Count > 0);
                    
                    //Invisble Chapter & Verse Control
                    VisbleChapterAndVerseControl(false);
                }
            }
            else
            {
                // Emptying the box also closes its open item list.
                this.commandToolStripComboBox.DroppedDown = false;

                //Enable Search Control
                this.EnableSearchControl(sCommand.Length > 0 || this.submitToolStripSplitButton.DropDownItems.Count > 0);

                //Invisble Chapter & Verse Control
                VisbleChapterAndVerseControl(false);
            }
        }

        private void helpToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            // The help file is looked up by a relative path against the process working directory,
            // not m_CurrentDirectory. If the file is absent, nothing happens.
            if (System.IO.File.Exists("MelriNo.chm"))
            {
                Help.ShowHelp(this, "MelriNo.chm", HelpNavigator.TableOfContents);
            }
        }

        #endregion

        #region - Search - Method -

        private void submitToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            Command_Enter(sender, e);
        }

        private void submitToolStripSplitButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Choosing a history item only fills the box, without its version prefix. The user
            // still submits it with Enter or the button.
            if (e.ClickedItem != null)
                this.commandToolStripComboBox.Text = e.ClickedItem.Text.Replace(m_VersionIndex + "_", "");
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            Command_Copy(sender, e);
        }

        /// <summary>
        /// Builds the full address or returns an empty string. For example, with a real name of
        /// "Ga", chapter "3" and verse "16" showing, the display address becomes "Ga 3:16". The
        /// book token is then swapped for the matching name from the version's list, and the result
        /// is passed through GetBibAddressFull.
        /// </summary>
        private string GetCommand()
        {
            string sBibleName = this.commandToolStripComboBox.Text;
            string sChapter = this.chapterToolStripTextBox.Text;
            string sVerse = this.verseToolStripTextBox.Text;

            //Get The BIble Real Name
            string sBibleName_Real = Functions.GetBibleNumberName(m_VersionIndex, sBibleName);

            string sMyBibleName = sBibleName_Real.Trim();
            string sOldBibleName = sMyBibleName;
            // The book token is the text before the first space, or the whole trimmed name if
            // there is none. A space at index 0 is not used as a split point.
            int iSpace = sBibleName_Real.IndexOf(" ");
            if (iSpace > 0)
            {
                sMyBibleName = sBibleName_Real.Substring(0, iSpace);
                sOldBibleName = sMyBibleName;
            }

            // IsBibleName may rewrite the token through ref. sOldBibleName keeps the token as
            // typed, for the Replace below.
            if (Functions.IsBibleName(ref sMyBibleName))
            {
                //Is Visible
                bool bVisObleChapter = this.chapterToolStripTextBox.Visible;
                bool bVisObleVerse = this.verseToolStripTextBox.Visible;

                if (bVisObleChapter || bVisObleVerse)
                {
                    //Chapter
                    int iCharpter = Functions.GetChapterOrVerse(sChapter);
                    // A chapter of zero or less drops both parts, because the verse is only
                    // appended after a positive chapter.
                    if (iCharpter > 0)
                    {
                        sBibleName_Real = sBibleName_Real + " " + iCharpter.ToString();

                        //Verse
                        int iVerse = Functions.GetChapterOrVerse(sVerse);
                        if (iVerse > 0)
                            sBibleName_Real = sBibleName_Real + ":" + iVerse.ToString();
                    }
                }

                List<string> lsBibleName = new List<string>();
                string sAllFileName = m_CurrentDirectory + @"\Data\BIB\ALL.bibz";
                // The name list is read for this version from ALL.bibz. The first name that
                // IsBibleEqual matches replaces the token. If the read fails, the token from
                // IsBibleName is kept.
                if (BlockManager.GetAllBibleNameInAllFile(sAllFileName, Functions.GetLastAddressShortByCharacter(m_VersionIndex, "_"), ref lsBibleName))
                {
                    //Kiem Tra.
                    foreach (string sNameBible in lsBibleName)
                    {
                        //Ket Qua
                        if (Functions.IsBibleEqual(sMyBibleName, sNameBible))
                        {
                            sMyBibleName = sNameBible;
                            break;
                        }
                    }
                }
                //Change BibleName to Real Name
                sBibleName_Real = sBibleName_Real.Replace(sOldBibleName, sMyBibleName);

                // The Replace above changes every occurrence of the old token. A changed result is
                // written back into the box with the caret at the end, which fires TextChanged
                // again and clears the chapter and verse boxes after the address has been built.
                if (sBibleName_Real != sBibleName)
                {
                    this.commandToolStripComboBox.Text = sBibleName_Real;
                    this.commandToolStripComboBox.SelectionStart = sBibleName_Real.Length;
                }

                return Functions.GetBibAddressFull(m_VersionIndex, sBibleName_Real);
            }

            return "";
        }

        /// <summary>
        /// On success the address is added to the history once; the match uses exact text, so
        /// duplicates are skipped. Returns false on an empty address, and m_CommandText is still
        /// overwritten.
        /// </summary>
        private bool Submit()
        {
            m_CommandText = GetCommand();

            if (m_CommandText.Length > 0)
            {
                #region Add History Command

                bool bCommandExist = false;
                //Tim Kiem History Command
                foreach (ToolStripItem tspItem in this.submitToolStripSplitButton.DropDownItems)
                {
                    if (tspItem.Text == m_CommandText)
                    {
                        bCommandExist = true;
                        break;
                    }
                }

                if (!bCommandExist)
                {
                    this.submitToolStripSplitButton.DropDownItems.Add(m_CommandText);
                }

                #endregion

                return true;
            }

            return false;
        }
        private void Command_Enter(object sender, EventArgs e)
        {
            // The handler check runs first and short-circuits. With no handler attached, Submit
            // does not run and no history is added.
            if ((OnCommand_Enter != null) && (Submit()))
                this.OnCommand_Enter(this, e);
        }
        /// <summary>
        /// Copy uses the same order: with no handler attached, nothing is submitted.
        /// </summary>
        private void Command_Copy(object sender, EventArgs e)
        {
            if ((OnCommand_Copy != null) && (Submit()))
                this.OnCommand_Copy(this, e);
        }

        /// <summary>
        /// Disable Search Control
        /// </summary>
        public void EnableSearchControl(bool enable)
        {
            // The designer starts the submit button disabled.
            this.submitToolStripSplitButton.Enabled = enable;
        }

        /// <summary>
        /// Visible Chapter And Verse Control
        /// </summary>
        public void VisbleChapterAndVerseControl(bool visible)
        {
            // Each call empties both boxes, even when it shows them.
            this.blankChapterToolStripLabel.Visible = visible;
            this.chapterToolStripTextBox.Visible = visible;
            this.chapterToolStripTextBox.Text = "";

            this.colonToolStripLabel.Visible = visible;
            this.verseToolStripTextBox.Visible = visible;
            this.verseToolStripTextBox.Text = "";
        }
        #endregion

        #region - Initialize Method -

        /// <summary>
        /// Get All Bible And Version Into
        /// </summary>
        public void AddAllBibleVersionIntoDropDown()
        {
            //Get Bible Version Name
            m_VersionIndex = RegistryManager.GetCurrentBibleVersion();
            // The registry version replaces the default "LIB_TT". The leading space matches the
            // text set in BibleVersionItem_CheckedChanged.
            this.bibleVersionToolStripDropDownButton.Text = " " + Functions.GetBibleVersionText(m_VersionIndex);
            this.bibleVersionToolStripDropDownButton.ToolTipText = Functions.GetBibleVersionToolTip(m_VersionIndex);

            //Add Items Bible Version
            if (m_BibleVersionToolStripButtonItem != null)
            {
                // The list item receives the current index before it loads the version list.
                m_BibleVersionToolStripButtonItem.ItemVersionIndex = m_VersionIndex;
                m_BibleVersionToolStripButtonItem.LoadAllBibleVersion();
            }

            //Add All Bible of Version
            Functions.AddAllBibleIntoToolStripComboBox(m_VersionIndex, this.commandToolStripComboBox);

            //Add AutoComplete All BIble Into ComboBox
            Functions.AddAllBibleIntoAutoCompleteStringCollectionIntoToolStripComboBox(m_VersionIndex, this.commandToolStripComboBox);
        }

        /// <summary>
        /// Moves focus to the combo box so that typing goes into the address.
        /// </summary>
        public void DocumentFocus()
        {
            this.commandToolStripComboBox.Focus();
        }
        #endregion

        #endregion

        #region Private Members

        /// <summary>
        /// Created in the constructor and disposed by hand in Dispose.
        /// </summary>
        private GeneralToolStripDropDown m_BibleVersionDropDown;
        private BibleVersionToolStripButtonItem m_BibleVersionToolStripButtonItem;

        private string m_CurrentDirectory = "";
        private string m_CommandText = "";
        /// <summary>
        /// Used until the registry or the user picks a version. Its part after "_" selects the
        /// names read from ALL.bibz.
        /// </summary>
        private string m_VersionIndex = "LIB_TT";

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The version drop-down is set by hand, so the drop-down button does not dispose it.
            if (disposing && (m_BibleVersionDropDown != null))
            {
                m_BibleVersionDropDown.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bibleVersionToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.tspBibleVersion = new System.Windows.Forms.ToolStrip();
            this.tspBibleAddress = new System.Windows.Forms.ToolStrip();
            this.commandToolStripComboBox = new BlankToolStripComboBox();
            this.blankChapterToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.chapterToolStripTextBox = new BlankToolStripTextBox();
            this.colonToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.verseToolStripTextBox = new BlankToolStripTextBox();
            this.blankSubmitToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.submitToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tspBibleVersion.SuspendLayout();
            this.tspBibleAddress.SuspendLayout();
            this.SuspendLayout();
            // 
            // bibleVersionToolStripDropDownButton
            // 
            this.bibleVersionToolStripDropDownButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bibleVersionToolStripDropDownButton.ForeColor = System.Drawing.Color.DimGray;
            this.bibleVersionToolStripDropDownButton.Image = global::LanriRex.Properties.Resources.Bible_Version;
            this.bibleVersionToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bibleVersionToolStripDropDownButton.Name = "bibleVersionToolStripDropDownButton";
            this.bibleVersionToolStripDropDownButton.Size = new System.Drawing.Size(308, 27);
            this.bibleVersionToolStripDropDownButton.Text = "Bản dịch Nhóm Phiên Dịch Các Giờ Kinh Phụng Vụ";
            // 
            // tspBibleVersion
            // 
            this.tspBibleVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tspBibleVersion.AutoSize = false;
            this.tspBibleVersion.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.tspBibleVersion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tspBibleVersion.Dock = System.Windows.Forms.DockStyle.None;
            this.tspBibleVersion.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tspBibleVersion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bibleVersionToolStripDropDownButton});
            this.tspBibleVersion.Location = new System.Drawing.Point(0, 0);
            this.tspBibleVersion.Name = "tspBibleVersion";
            this.tspBibleVersion.Padding = new System.Windows.Forms.Padding(6, 0, 6, 2);
            this.tspBibleVersion.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tspBibleVersion.Size = new System.Drawing.Size(350, 32);
            this.tspBibleVersion.TabIndex = 0;
            // 
            // tspBibleAddress
            // 
            this.tspBibleAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tspBibleAddress.AutoSize = false;
            this.tspBibleAddress.BackgroundImage = global::LanriRex.Properties.Resources.None_Background;
            this.tspBibleAddress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tspBibleAddress.Dock = System.Windows.Forms.DockStyle.None;
            this.tspBibleAddress.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tspBibleAddress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandToolStripComboBox,
            this.blankChapterToolStripLabel,
            this.chapterToolStripTextBox,
            this.colonToolStripLabel,
            this.verseToolStripTextBox,
            this.blankSubmitToolStripLabel,
            this.submitToolStripSplitButton,
            this.copyToolStripButton,
            this.copyToolStripSeparator});
            this.tspBibleAddress.Location = new System.Drawing.Point(0, 30);
            this.tspBibleAddress.Name = "tspBibleAddress";
            this.tspBibleAddress.Padding = new System.Windows.Forms.Padding(6, 0, 6, 2);
            this.tspBibleAddress.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tspBibleAddress.Size = new System.Drawing.Size(350, 32);
            this.tspBibleAddress.TabIndex = 1;
            // 
            // commandToolStripComboBox
            // 
            this.commandToolStripComboBox.AutoSize = false;
            this.commandToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.commandToolStripComboBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.commandToolStripComboBox.ForeColor = System.Drawing.Color.DimGray;
            this.commandToolStripComboBox.Name = "commandToolStripComboBox";
            this.commandToolStripComboBox.Size = new System.Drawing.Size(180, 22);
            this.commandToolStripComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.commandToolStripComboBox_KeyDown);
            this.commandToolStripComboBox.Leave += new System.EventHandler(this.commandToolStripComboBox_TextChanged);
            this.commandToolStripComboBox.TextChanged += new System.EventHandler(this.commandToolStripComboBox_TextChanged);
            // 
            // blankChapterToolStripLabel
            // 
            this.blankChapterToolStripLabel.AutoSize = false;
            this.blankChapterToolStripLabel.Name = "blankChapterToolStripLabel";
            this.blankChapterToolStripLabel.Size = new System.Drawing.Size(4, 23);
            // 
            // chapterToolStripTextBox
            // 
            this.chapterToolStripTextBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chapterToolStripTextBox.ForeColor = System.Drawing.Color.DimGray;
            this.chapterToolStripTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.chapterToolStripTextBox.Name = "chapterToolStripTextBox";
            this.chapterToolStripTextBox.Size = new System.Drawing.Size(24, 30);
            this.chapterToolStripTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chapterToolStripTextBox_KeyDown);
            // 
            // colonToolStripLabel
            // 
            this.colonToolStripLabel.AutoSize = false;
            this.colonToolStripLabel.Name = "colonToolStripLabel";
            this.colonToolStripLabel.Size = new System.Drawing.Size(8, 26);
            this.colonToolStripLabel.Text = " :";
            // 
            // verseToolStripTextBox
            // 
            this.verseToolStripTextBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.verseToolStripTextBox.ForeColor = System.Drawing.Color.DimGray;
            this.verseToolStripTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.verseToolStripTextBox.Name = "verseToolStripTextBox";
            this.verseToolStripTextBox.Size = new System.Drawing.Size(24, 30);
            this.verseToolStripTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.verseToolStripTextBox_KeyDown);
            // 
            // blankSubmitToolStripLabel
            // 
            this.blankSubmitToolStripLabel.AutoSize = false;
            this.blankSubmitToolStripLabel.Name = "blankSubmitToolStripLabel";
            this.blankSubmitToolStripLabel.Size = new System.Drawing.Size(4, 23);
            this.blankSubmitToolStripLabel.Text = " ";
            // 
            // submitToolStripSplitButton
            // 
            this.submitToolStripSplitButton.AutoSize = false;
            this.submitToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.submitToolStripSplitButton.Enabled = false;
            this.submitToolStripSplitButton.Image = global::LanriRex.Properties.Resources.Next;
            this.submitToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.submitToolStripSplitButton.Name = "submitToolStripSplitButton";
            this.submitToolStripSplitButton.Size = new System.Drawing.Size(32, 23);
            this.submitToolStripSplitButton.Text = "Thực hiện";
            this.submitToolStripSplitButton.ButtonClick += new System.EventHandler(this.submitToolStripSplitButton_ButtonClick);
            this.submitToolStripSplitButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.submitToolStripSplitButton_DropDownItemClicked);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = global::LanriRex.Properties.Resources.Copy;
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(23, 27);
            this.copyToolStripButton.ToolTipText = "Sao Chép Kinh Thánh";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // copyToolStripSeparator
            // 
            this.copyToolStripSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.copyToolStripSeparator.AutoSize = false;
            this.copyToolStripSeparator.Name = "copyToolStripSeparator";
            this.copyToolStripSeparator.Size = new System.Drawing.Size(6, 26);
            // 
            // BibleDropButtonItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tspBibleAddress);
            this.Controls.Add(this.tspBibleVersion);
            this.Name = "BibleDropButtonItem";
            this.Size = new System.Drawing.Size(350, 60);
            this.tspBibleVersion.ResumeLayout(false);
            this.tspBibleVersion.PerformLayout();
            this.tspBibleAddress.ResumeLayout(false);
            this.tspBibleAddress.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        private System.Windows.Forms.ToolStripDropDownButton bibleVersionToolStripDropDownButton;
        private System.Windows.Forms.ToolStrip tspBibleVersion;
        private System.Windows.Forms.ToolStrip tspBibleAddress;
        private System.Windows.Forms.ToolStripLabel blankChapterToolStripLabel;
        private BlankToolStripTextBox chapterToolStripTextBox;
        private System.Windows.Forms.ToolStripLabel colonToolStripLabel;
        private BlankToolStripComboBox commandToolStripComboBox;
        private BlankToolStripTextBox verseToolStripTextBox;
        private System.Windows.Forms.ToolStripSplitButton submitToolStripSplitButton;
        private System.Windows.Forms.ToolStripLabel blankSubmitToolStripLabel;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripSeparator copyToolStripSeparator;
        #region Variables
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null.
        /// </summary>
        private IContainer components = null;
        #endregion
    }
}
