/*
 * Builds the toolbar of a document viewer and turns clicks on it into events. Most controls have a
 * private handler that raises a public EventHandler field, with the toolbar as sender; the handler
 * then reads CommandText or the tag properties back from the toolbar. The viewer fills the lists
 * through the Add methods and switches the arrows on through the Enable properties, because most
 * buttons start disabled. Picking a book or a version first rewrites the address box and only then
 * raises its event, so the handler sees the new address. The tag drop-down keeps a select-all
 * entry at index 0, and tag states survive each refill until ResetAllTag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriRex.Properties;

namespace LanriRex
{
    /// <summary>
    /// Toolbar of a document viewer (its DocumentControlObject): previous / next version, book and
    /// chapter, the version list, the book list, the address box with the page's addresses, the
    /// title and verse-per-line options, the private-note tags, the reference links, copy and
    /// reload. It only raises its EventHandler fields; the viewer does the work.
    /// </summary>
    public class DocumentToolStrip : ToolStrip
    {
        #region Event
        /// <summary>
        /// Each of these events is raised by a private handler below with this toolbar as sender,
        /// not the button, and with the button's EventArgs passed through; an unassigned field
        /// means the click does nothing.
        /// </summary>
        public EventHandler OnPreviousVersion_Click;
        public EventHandler OnNextVersion_Click;
        public EventHandler OnPreviousBook_Click;
        public EventHandler OnNextBook_Click;
        public EventHandler OnPreviousChapter_Click;
        public EventHandler OnNextChapter_Click;
        public EventHandler OnReload_Click;
        public EventHandler OnCopy_Click;
        /// <summary>
        /// Raised on Enter in the address box, and when a book is picked (CommandText is then
        /// "book 1"). Read CommandText in the handler.
        /// </summary>
        public EventHandler OnCommand_Enter;
        /// <summary>
        /// Raised when a version is picked; CommandText then holds the page's address in that
        /// version, e.g. "LIB_TTHD_Sa 1".
        /// </summary>
        public EventHandler OnBibleVersionItem_CheckedChanged;
        /// <summary>
        /// Forwarded from the hosted ShowVerseItem; read ShowTitle or LineByLine from the toolbar
        /// in the handler.
        /// </summary>
        public EventHandler OnTitle_CheckedChanged;
        public EventHandler OnVerse_SelectChanged;
        /// <summary>
        /// Raised when a tag entry is checked or unchecked. Read TagName, TagNameChecked and
        /// TagImageVisible in the handler.
        /// </summary>
        public EventHandler OnTagView_Click;
        /// <summary>
        /// Raised when the saved style of one of the page's addresses is edited. This toolbar has
        /// no style editor, so nothing raises it here.
        /// </summary>
        public EventHandler OnBibleAddress_Edit;
        #endregion

        #region Variable
        /// <summary>
        /// The version key last given to AddBibleTextIntoComboBox; a book pick uses it to turn the
        /// listed book name into the address prefix.
        /// </summary>
        private string m_VersionIndex = "";
        /// <summary>
        /// Starts empty and changes only in tagNoteItem_CheckedChanged, so it is meaningful only
        /// inside or after an OnTagView_Click handler.
        /// </summary>
        private string m_TagName = "";
        private bool m_TagNameChecked;
        /// <summary>
        /// Starts true so that, before any tag click, TagImageVisible does not claim a select-all
        /// click.
        /// </summary>
        private bool m_TagImageVisible = true;
        /// <summary>
        /// The state of every tag listed since the last ResetAllTag, so a tag keeps it from page
        /// to page.
        /// </summary>
        private Dictionary<string, bool> m_TagChecked = new Dictionary<string, bool>();
        /// <summary>
        /// True while the book list is being filled, so the fill is not taken for a pick.
        /// </summary>
        private bool m_Filling;
        #endregion

        /// <summary>
        /// Every control is created in InitializeComponent and added to Items in this same order,
        /// which is the left-to-right order on the bar.
        /// </summary>
        private ToolStripButton previousVersionToolStripButton;
        private ToolStripDropDownButton versionToolStripDropDownButton;
        private ToolStripButton nextVersionToolStripButton;
        private ToolStripSeparator versionToolStripSeparator;
        private ToolStripButton previousBookToolStripButton;
        private ToolStripComboBox bookToolStripComboBox;
        private ToolStripButton nextBookToolStripButton;
        private ToolStripButton previousChapterToolStripButton;
        private ToolStripButton nextChapterToolStripButton;
        private ToolStripSeparator chapterToolStripSeparator;
        private ToolStripComboBox commandToolStripComboBox;
        private ToolStripSeparator commandToolStripSeparator;
        private ToolStripDropDownButton showVerseToolStripDropDownButton;
        private ToolStripDropDownButton tagToolStripDropDownButton;
        private ToolStripDropDownButton referenceToolStripDropDownButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton reloadToolStripButton;
        /// <summary>
        /// Hosted inside the drop-down of showVerseToolStripDropDownButton through a
        /// ToolStripControlHost, so its own events are the only way title and line options reach
        /// the toolbar.
        /// </summary>
        private ShowVerseItem showVerseItem;

        #region Constructor
        public DocumentToolStrip()
        {
            // All layout and wiring is in InitializeComponent, so a derived or hosting class gets
            // a fully wired toolbar as soon as construction ends.
            InitializeComponent();
        }

        /// <summary>
        /// The arrow buttons, the version button and the tag and reference drop-downs start
        /// disabled; they are enabled by AddAllBibleVersionIntoDropDown, AddAllTagIntoDropDown,
        /// AddAllReferenceLinkIntoDropDown or the Enable properties. Buttons with DisplayStyle Text
        /// draw only their glyph, not the Image set on them. SuspendLayout and ResumeLayout(false)
        /// bracket the setup so the bar is not laid out once per property.
        /// </summary>
        private void InitializeComponent()
        {
            this.previousVersionToolStripButton = new ToolStripButton();
            this.versionToolStripDropDownButton = new ToolStripDropDownButton();
            this.nextVersionToolStripButton = new ToolStripButton();
            this.versionToolStripSeparator = new ToolStripSeparator();
            this.previousBookToolStripButton = new ToolStripButton();
            this.bookToolStripComboBox = new ToolStripComboBox();
            this.nextBookToolStripButton = new ToolStripButton();
            this.previousChapterToolStripButton = new ToolStripButton();
            this.nextChapterToolStripButton = new ToolStripButton();
            this.chapterToolStripSeparator = new ToolStripSeparator();
            this.commandToolStripComboBox = new ToolStripComboBox();
            this.commandToolStripSeparator = new ToolStripSeparator();
            this.showVerseToolStripDropDownButton = new ToolStripDropDownButton();
            this.tagToolStripDropDownButton = new ToolStripDropDownButton();
            this.referenceToolStripDropDownButton = new ToolStripDropDownButton();
            this.copyToolStripButton = new ToolStripButton();
            this.reloadToolStripButton = new ToolStripButton();
            this.showVerseItem = new ShowVerseItem();
            this.SuspendLayout();
            // 
            // previousVersionToolStripButton
            // 
            this.previousVersionToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.previousVersionToolStripButton.Enabled = false;
            this.previousVersionToolStripButton.Image = Resources.BackArrow;
            this.previousVersionToolStripButton.Name = "previousVersionToolStripButton";
            this.previousVersionToolStripButton.Text = "◄";
            this.previousVersionToolStripButton.ToolTipText = "Bản Dịch Trước";
            this.previousVersionToolStripButton.Click += new EventHandler(this.previousVersionToolStripButton_Click);
            // 
            // versionToolStripDropDownButton
            // 
            this.versionToolStripDropDownButton.Enabled = false;
            this.versionToolStripDropDownButton.Image = Resources.Bible_Version;
            this.versionToolStripDropDownButton.Name = "versionToolStripDropDownButton";
            this.versionToolStripDropDownButton.ToolTipText = "Chọn Bản Dịch";
            // 
            // nextVersionToolStripButton
            // 
            this.nextVersionToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.nextVersionToolStripButton.Enabled = false;
            this.nextVersionToolStripButton.Image = Resources.ForwardArrow;
            this.nextVersionToolStripButton.Name = "nextVersionToolStripButton";
            this.nextVersionToolStripButton.Text = "►";
            this.nextVersionToolStripButton.ToolTipText = "Bản Dịch Kế Tiếp";
            this.nextVersionToolStripButton.Click += new EventHandler(this.nextVersionToolStripButton_Click);
            // 
            // previousBookToolStripButton
            // 
            this.previousBookToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.previousBookToolStripButton.Enabled = false;
            this.previousBookToolStripButton.Image = Resources.Previous_Book;
            this.previousBookToolStripButton.Name = "previousBookToolStripButton";
            this.previousBookToolStripButton.Text = "«";
            this.previousBookToolStripButton.ToolTipText = "Sách Trước";
            this.previousBookToolStripButton.Click += new EventHandler(this.previousBookToolStripButton_Click);
            // 
            // bookToolStripComboBox
            // 
            this.bookToolStripComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bookToolStripComboBox.Name = "bookToolStripComboBox";
            this.bookToolStripComboBox.Size = new Size(120, 23);
            this.bookToolStripComboBox.ToolTipText = "Chọn Sách";
            this.bookToolStripComboBox.SelectedIndexChanged += new EventHandler(this.bookToolStripComboBox_SelectedIndexChanged);
            // 
            // nextBookToolStripButton
            // 
            this.nextBookToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.nextBookToolStripButton.Enabled = false;
            this.nextBookToolStripButton.Image = Resources.Next_Book;
            this.nextBookToolStripButton.Name = "nextBookToolStripButton";
            this.nextBookToolStripButton.Text = "»";
            this.nextBookToolStripButton.ToolTipText = "Sách Kế Tiếp";
            this.nextBookToolStripButton.Click += new EventHandler(this.nextBookToolStripButton_Click);
            // 
            // previousChapterToolStripButton
            // 
            this.previousChapterToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.previousChapterToolStripButton.Enabled = false;
            this.previousChapterToolStripButton.Image = Resources.BackArrow;
            this.previousChapterToolStripButton.Name = "previousChapterToolStripButton";
            this.previousChapterToolStripButton.Text = "‹";
            this.previousChapterToolStripButton.ToolTipText = "Chương Trước";
            this.previousChapterToolStripButton.Click += new EventHandler(this.previousChapterToolStripButton_Click);
            // 
            // nextChapterToolStripButton
            // 
            this.nextChapterToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.nextChapterToolStripButton.Enabled = false;
            this.nextChapterToolStripButton.Image = Resources.ForwardArrow;
            this.nextChapterToolStripButton.Name = "nextChapterToolStripButton";
            this.nextChapterToolStripButton.Text = "›";
            this.nextChapterToolStripButton.ToolTipText = "Chương Kế Tiếp";
            this.nextChapterToolStripButton.Click += new EventHandler(this.nextChapterToolStripButton_Click);
            // 
            // commandToolStripComboBox
            // 
            this.commandToolStripComboBox.Name = "commandToolStripComboBox";
            this.commandToolStripComboBox.Size = new Size(160, 23);
            this.commandToolStripComboBox.ToolTipText = "Địa Chỉ Kinh Thánh (Enter để mở)";
            this.commandToolStripComboBox.KeyDown += new KeyEventHandler(this.commandToolStripComboBox_KeyDown);
            // 
            // showVerseItem
            // 
            this.showVerseItem.Name = "showVerseItem";
            this.showVerseItem.OnTitle_CheckedChanged += new EventHandler(this.showVerseItem_TitleCheckedChanged);
            this.showVerseItem.OnItem_CheckedChanged += new EventHandler(this.showVerseItem_ItemCheckedChanged);
            // 
            // showVerseToolStripDropDownButton
            // 
            this.showVerseToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.showVerseToolStripDropDownButton.DropDownItems.Add(new ToolStripControlHost(this.showVerseItem));
            this.showVerseToolStripDropDownButton.Image = Resources.Bible;
            this.showVerseToolStripDropDownButton.Name = "showVerseToolStripDropDownButton";
            this.showVerseToolStripDropDownButton.Text = "Hiển Thị";
            this.showVerseToolStripDropDownButton.ToolTipText = "Hiển Thị Câu Kinh Thánh";
            // 
            // tagToolStripDropDownButton
            // 
            this.tagToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.tagToolStripDropDownButton.Enabled = false;
            this.tagToolStripDropDownButton.Image = Resources.Private_Note;
            this.tagToolStripDropDownButton.Name = "tagToolStripDropDownButton";
            this.tagToolStripDropDownButton.Text = "Thẻ Ghi Nhớ";
            this.tagToolStripDropDownButton.ToolTipText = "Thẻ Ghi Nhớ";
            // 
            // referenceToolStripDropDownButton
            // 
            this.referenceToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.referenceToolStripDropDownButton.Enabled = false;
            this.referenceToolStripDropDownButton.Image = Resources.Note;
            this.referenceToolStripDropDownButton.Name = "referenceToolStripDropDownButton";
            this.referenceToolStripDropDownButton.Text = "Liên Kết";
            this.referenceToolStripDropDownButton.ToolTipText = "Liên Kết Tham Khảo";
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.copyToolStripButton.Image = Resources.Copy;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Text = "Sao Chép";
            this.copyToolStripButton.ToolTipText = "Sao Chép";
            this.copyToolStripButton.Click += new EventHandler(this.copyToolStripButton_Click);
            // 
            // reloadToolStripButton
            // 
            this.reloadToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.reloadToolStripButton.Name = "reloadToolStripButton";
            this.reloadToolStripButton.Text = "Tải Lại";
            this.reloadToolStripButton.ToolTipText = "Tải Lại (F5)";
            this.reloadToolStripButton.Click += new EventHandler(this.reloadToolStripButton_Click);
            // 
            // DocumentToolStrip
            // 
            this.BackColor = Color.WhiteSmoke;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.Items.AddRange(new ToolStripItem[] {
            this.previousVersionToolStripButton,
            this.versionToolStripDropDownButton,
            this.nextVersionToolStripButton,
            this.versionToolStripSeparator,
            this.previousBookToolStripButton,
            this.bookToolStripComboBox,
            this.nextBookToolStripButton,
            this.previousChapterToolStripButton,
            this.nextChapterToolStripButton,
            this.chapterToolStripSeparator,
            this.commandToolStripComboBox,
            this.commandToolStripSeparator,
            this.showVerseToolStripDropDownButton,
            this.tagToolStripDropDownButton,
            this.referenceToolStripDropDownButton,
            this.copyToolStripButton,
            this.reloadToolStripButton});
            this.Name = "DocumentToolStrip";
            this.RenderMode = ToolStripRenderMode.System;
            this.ResumeLayout(false);
        }
        #endregion

        #region Property
        /// <summary>
        /// The text of the address box.
        /// </summary>
        public string CommandText
        {
            // Reads and writes the combo's editable text, not a selected item, so typed addresses
            // and addresses set by the viewer or by a pick handler go through the same place.
            get { return this.commandToolStripComboBox.Text; }
            set { this.commandToolStripComboBox.Text = value; }
        }

        public bool ShowTitle
        {
            // Passes straight through to ShowVerseItem, so setting it from the viewer changes the
            // drop-down's state too.
            get { return this.showVerseItem.ShowTitle; }
            set { this.showVerseItem.ShowTitle = value; }
        }

        public bool LineByLine
        {
            get { return this.showVerseItem.LineByLine; }
            set { this.showVerseItem.LineByLine = value; }
        }

        public bool PreviousVersionEnable
        {
            // Each Enable property reads or writes the button's own Enabled flag; nothing else
            // here keeps a copy.
            get { return this.previousVersionToolStripButton.Enabled; }
            set { this.previousVersionToolStripButton.Enabled = value; }
        }

        public bool NextVersionEnable
        {
            get { return this.nextVersionToolStripButton.Enabled; }
            set { this.nextVersionToolStripButton.Enabled = value; }
        }

        public bool PreviousBookEnable
        {
            get { return this.previousBookToolStripButton.Enabled; }
            set { this.previousBookToolStripButton.Enabled = value; }
        }

        public bool NextBookEnable
        {
            get { return this.nextBookToolStripButton.Enabled; }
            set { this.nextBookToolStripButton.Enabled = value; }
        }

        public bool PreviousChapterEnable
        {
            get { return this.previousChapterToolStripButton.Enabled; }
            set { this.previousChapterToolStripButton.Enabled = value; }
        }

        public bool NextChapterEnable
        {
            get { return this.nextChapterToolStripButton.Enabled; }
            set { this.nextChapterToolStripButton.Enabled = value; }
        }

        /// <summary>
        /// The tag of the entry last clicked; for the select-all entry, every tag joined by '|'.
        /// </summary>
        public string TagName
        {
            // Empty until the first tag click; with tags "A" and "B" the select-all entry gives
            // "A|B".
            get { return this.m_TagName; }
        }

        public bool TagNameChecked
        {
            // The checked state of the entry last clicked, after the click.
            get { return this.m_TagNameChecked; }
        }

        /// <summary>
        /// False when the entry last clicked was the select-all one.
        /// </summary>
        public bool TagImageVisible
        {
            get { return this.m_TagImageVisible; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Lists the versions that have the page (store keys such as "LIB_TT" with their texts),
        /// marks the current one and enables previous / next version when it has neighbours.
        /// </summary>
        public void AddAllBibleVersionIntoDropDown(List<string> bibVersionNameList, List<string> bibVersionTextList, string currentVersion)
        {
            this.versionToolStripDropDownButton.DropDownItems.Clear();
            // IndexOf gives -1 when currentVersion is not in the list; then no entry is checked
            // and both version arrows end up disabled.
            int current = bibVersionNameList.IndexOf(currentVersion);
            for (int i = 0; i < bibVersionNameList.Count; i++)
            {
                // bibVersionTextList must be at least as long as bibVersionNameList; the display
                // text is taken at the same index as the key.
                ToolStripMenuItem item = new ToolStripMenuItem(bibVersionTextList[i]);
                item.Name = bibVersionNameList[i];
                // The key goes in both Name and Tag; versionItem_Click reads Tag to build the new
                // address.
                item.Tag = bibVersionNameList[i];
                item.Checked = (i == current);
                item.Click += new EventHandler(this.versionItem_Click);
                this.versionToolStripDropDownButton.DropDownItems.Add(item);
            }

            bool privateLibrary = false;
            // The ref flag GetAddressShortWithLibAndPri fills is not read here; only the returned
            // short name is shown as the button text.
            this.versionToolStripDropDownButton.Text = Functions.GetAddressShortWithLibAndPri(currentVersion, ref privateLibrary);
            this.versionToolStripDropDownButton.Enabled = (bibVersionNameList.Count > 0);
            // With three versions and current = 2: previous is enabled (2 > 0) and next is
            // disabled (2 < 2 is false); with current = 0 only next is enabled.
            this.PreviousVersionEnable = (current > 0);
            this.NextVersionEnable = (current >= 0 && current < bibVersionNameList.Count - 1);
        }

        /// <summary>
        /// Lists the books of the version; picking one opens its first chapter.
        /// </summary>
        public void AddBibleTextIntoComboBox(string versionIndex)
        {
            this.m_VersionIndex = versionIndex;
            // Filling the combo changes its selected index, which would otherwise reach
            // bookToolStripComboBox_SelectedIndexChanged as a user pick and open chapter 1 of some
            // book.
            this.m_Filling = true;
            Functions.AddBibleTextIntoToolStripComboBox(versionIndex, this.bookToolStripComboBox);
            this.m_Filling = false;
        }

        /// <summary>
        /// Empties the page's address list; the text in the box stays.
        /// </summary>
        public void ClearAllBibleAddress()
        {
            // Clearing the items of a combo can reset its text; the text is saved and put back so
            // the address the user sees does not change.
            string text = this.commandToolStripComboBox.Text;
            this.commandToolStripComboBox.Items.Clear();
            this.commandToolStripComboBox.Text = text;
        }

        /// <summary>
        /// Adds one of the page's addresses to the list of the address box.
        /// </summary>
        public void AddAllBibleAddress(string url)
        {
            // Skips an address already listed, so calling this once per address found on the page
            // leaves no duplicates; the match is exact and case-sensitive.
            if (!this.commandToolStripComboBox.Items.Contains(url))
                this.commandToolStripComboBox.Items.Add(url);
        }

        /// <summary>
        /// Lists the saved reference links of the document refTag ("LIB_TT_Sa"), read from
        /// Data\PRI\GEN\ALL.rlk; a pick opens its link.
        /// </summary>
        public void AddAllReferenceLinkIntoDropDown(string refTag)
        {
            // Old links are cleared first, so a failed Read leaves an empty, disabled drop-down
            // rather than links of the previous document.
            this.referenceToolStripDropDownButton.DropDownItems.Clear();
            List<TypeAndStore.REFERENCE_LINK_ENTRY> referenceLinkBlock = new List<TypeAndStore.REFERENCE_LINK_ENTRY>();
            if (new ReferrenceLinkIOManager().Read(refTag, ref referenceLinkBlock))
            {
                foreach (TypeAndStore.REFERENCE_LINK_ENTRY link in referenceLinkBlock)
                {
                    // Every block's entries are flattened into one list; each item keeps the link
                    // in Tag for referenceItem_Click and shows "Url - Link" as its tooltip.
                    foreach (TypeAndStore.REFERENCE_ENTRY entry in link.Entry)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem(entry.Name);
                        item.Tag = entry.Link;
                        item.ToolTipText = entry.Url + " - " + entry.Link;
                        item.Click += new EventHandler(this.referenceItem_Click);
                        this.referenceToolStripDropDownButton.DropDownItems.Add(item);
                    }
                }
            }
            // The button is enabled only when at least one link was added.
            this.referenceToolStripDropDownButton.Enabled = (this.referenceToolStripDropDownButton.DropDownItems.Count > 0);
        }

        /// <summary>
        /// Lists the tags with notes on the page, after a select-all entry. A tag listed before
        /// keeps its state; a new one starts as check.
        /// </summary>
        public void AddAllTagIntoDropDown(string[] tagName, string[] colorRgb, bool check)
        {
            // Disposing a ToolStripItem takes it out of its owner's collection, so removing item 0
            // repeatedly empties the list and the loop ends.
            ToolStripItemCollection items = this.tagToolStripDropDownButton.DropDownItems;
            while (items.Count > 0)
                items[0].Dispose();

            // colorRgb must have an entry for each tag name. With m_TagChecked = {A: false} and
            // tagName = [A, B] and check = true, A comes back unchecked and B is checked, so the
            // select-all entry ends unchecked.
            for (int i = 0; i < tagName.Length; i++)
                AddTagItem(tagName[i], colorRgb[i], this.m_TagChecked.ContainsKey(tagName[i]) ? this.m_TagChecked[tagName[i]] : check);
            UpdateSelectAllItem();
        }

        /// <summary>
        /// Empties the tag list and forgets the tags' states.
        /// </summary>
        public void ResetAllTag()
        {
            // The dictionary is cleared before refilling; otherwise the empty refill would still
            // leave old states to be picked up on the next page.
            this.m_TagChecked.Clear();
            AddAllTagIntoDropDown(new string[0], new string[0], true);
        }

        public void AddTagIntoDropDown(string tagName, string colorRgb)
        {
            // A tag added this way always starts checked and overwrites any state remembered for
            // that name; the select-all entry is refreshed to match.
            AddTagItem(tagName, colorRgb, true);
            UpdateSelectAllItem();
        }

        public void ReplaceTagIntoDropDown(string tagName, string colorRgb)
        {
            // Only the colour changes; the checked state and the remembered state stay. The name
            // match ignores case, and a tag not listed changes nothing.
            foreach (TagNoteItem item in GetAllTagItem(false))
            {
                if (((string)item.ItemTag).ToUpper() == tagName.ToUpper())
                    item.ItemBackColor = Functions.GetColorFromRGB(colorRgb);
            }
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, in drop-down order, leaving out the
        /// select-all entry.
        /// </summary>
        public void GetAllTagNameChecked(ref List<string> tagNameChecked)
        {
            foreach (TagNoteItem item in GetAllTagItem(false))
            {
                if (item.ItemChecked)
                    tagNameChecked.Add((string)item.ItemTag);
            }
        }

        /// <summary>
        /// The tag entries, with or without the select-all one (which is first).
        /// </summary>
        private List<TagNoteItem> GetAllTagItem(bool selectAll)
        {
            List<TagNoteItem> tagItems = new List<TagNoteItem>();
            foreach (ToolStripItem item in this.tagToolStripDropDownButton.DropDownItems)
            {
                // Every drop-down entry is added by AddTagItem as a ToolStripControlHost holding a
                // TagNoteItem, so the cast holds. The select-all entry is the only one whose image
                // is hidden.
                TagNoteItem tagItem = ((ToolStripControlHost)item).Control as TagNoteItem;
                if (selectAll || tagItem.ItemImageVisible)
                    tagItems.Add(tagItem);
            }
            return tagItems;
        }

        private void AddTagItem(string tagName, string colorRgb, bool check)
        {
            ToolStripItemCollection items = this.tagToolStripDropDownButton.DropDownItems;
            // The select-all entry is created together with the first tag, so it is always at
            // index 0 and never exists without a tag after it.
            if (items.Count == 0)
            {
                TagNoteItem selectAllItem = new TagNoteItem();
                selectAllItem.ItemImageVisible = false;
                selectAllItem.OnTagNoteItem_CheckedChanged += new EventHandler(this.tagNoteItem_CheckedChanged);
                items.Add(new ToolStripControlHost(selectAllItem));
            }

            TagNoteItem tagItem = new TagNoteItem();
            tagItem.ItemText = tagName;
            tagItem.ItemTag = tagName;
            tagItem.ItemBackColor = Functions.GetColorFromRGB(colorRgb);
            // The state goes into both the entry and m_TagChecked, so a later refill of the list
            // finds it.
            tagItem.ItemChecked = this.m_TagChecked[tagName] = check;
            tagItem.OnTagNoteItem_CheckedChanged += new EventHandler(this.tagNoteItem_CheckedChanged);
            items.Add(new ToolStripControlHost(tagItem));
            this.tagToolStripDropDownButton.Enabled = true;
        }

        /// <summary>
        /// The select-all entry is checked (and offers to clear all) when every tag is.
        /// </summary>
        private void UpdateSelectAllItem()
        {
            List<TagNoteItem> tagItems = GetAllTagItem(true);
            bool allChecked = true;
            // Index 0 is the select-all entry, so the check starts at 1. With only select-all
            // present (count 1) allChecked stays true.
            for (int i = 1; i < tagItems.Count; i++)
                allChecked = allChecked && tagItems[i].ItemChecked;
            if (tagItems.Count > 0)
                tagItems[0].ItemChecked = allChecked;
            // An empty list, as after ResetAllTag, disables the tag button.
            this.tagToolStripDropDownButton.Enabled = (tagItems.Count > 0);
        }
        #endregion

        #region Event
        private void previousVersionToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnPreviousVersion_Click != null)
                this.OnPreviousVersion_Click(this, e);
        }

        private void nextVersionToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnNextVersion_Click != null)
                this.OnNextVersion_Click(this, e);
        }

        private void previousBookToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnPreviousBook_Click != null)
                this.OnPreviousBook_Click(this, e);
        }

        private void nextBookToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnNextBook_Click != null)
                this.OnNextBook_Click(this, e);
        }

        private void previousChapterToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnPreviousChapter_Click != null)
                this.OnPreviousChapter_Click(this, e);
        }

        private void nextChapterToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnNextChapter_Click != null)
                this.OnNextChapter_Click(this, e);
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnCopy_Click != null)
                this.OnCopy_Click(this, e);
        }

        private void reloadToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnReload_Click != null)
                this.OnReload_Click(this, e);
        }

        private void commandToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is handled only when someone listens. SuppressKeyPress stops the key from
            // reaching the combo once the command is raised.
            if (e.KeyCode == Keys.Enter && this.OnCommand_Enter != null)
            {
                e.SuppressKeyPress = true;
                this.OnCommand_Enter(this, e);
            }
        }

        private void bookToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while AddBibleTextIntoComboBox is filling the list. An empty name from
            // GetBibleLetterName raises nothing and leaves the address box as it was.
            if (!this.m_Filling && this.OnCommand_Enter != null)
            {
                string bible = Functions.GetBibleLetterName(this.m_VersionIndex, this.bookToolStripComboBox.Text);
                if (bible.Length > 0)
                {
                    // A picked book always opens at chapter 1; the handler reads this text through
                    // CommandText.
                    this.CommandText = bible + " 1";
                    this.OnCommand_Enter(this, e);
                }
            }
        }

        /// <summary>
        /// Puts the address of the box, in the picked version, back into the box: "TT_Sa 1" with
        /// "LIB_TTHD" gives "LIB_TTHD_Sa 1".
        /// </summary>
        private void versionItem_Click(object sender, EventArgs e)
        {
            // Clicking the version already checked does nothing, so it does not reload the same
            // page.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (!item.Checked && this.OnBibleVersionItem_CheckedChanged != null)
            {
                bool privateLibrary = false;
                string address = Functions.GetAddressShortWithLibAndPri(this.CommandText.Trim(), ref privateLibrary);
                // The box is rewritten before the event is raised, so the handler reads the
                // address in the new version from CommandText.
                this.CommandText = (string)item.Tag + "_" + Functions.GetFirstAddressShortByCharacter(address, "_");
                this.OnBibleVersionItem_CheckedChanged(this, e);
            }
        }

        private void referenceItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag holds the link stored by AddAllReferenceLinkIntoDropDown.
                Functions.OpenReferenceLink((string)((ToolStripItem)sender).Tag);
            }
            catch (Exception)
            {
                // No program opens links here (Mono has no shell to hand them to).
            }
        }

        private void showVerseItem_TitleCheckedChanged(object sender, EventArgs e)
        {
            if (this.OnTitle_CheckedChanged != null)
                this.OnTitle_CheckedChanged(this, e);
        }

        private void showVerseItem_ItemCheckedChanged(object sender, EventArgs e)
        {
            if (this.OnVerse_SelectChanged != null)
                this.OnVerse_SelectChanged(this, e);
        }

        /// <summary>
        /// A tag entry gives its own name; the select-all entry checks or clears every tag and
        /// gives all the names joined by '|'.
        /// </summary>
        private void tagNoteItem_CheckedChanged(object sender, EventArgs e)
        {
            TagNoteItem tagItem = (TagNoteItem)sender;
            // The entry's state and its kind are recorded before anything else, so the handler
            // sees them even for the select-all case.
            this.m_TagNameChecked = tagItem.ItemChecked;
            this.m_TagImageVisible = tagItem.ItemImageVisible;
            // Tag entries have a visible image and select-all does not. With tags A and B,
            // unchecking select-all unchecks both, stores false for both in m_TagChecked and gives
            // TagName "A|B" with TagNameChecked false.
            if (tagItem.ItemImageVisible)
            {
                this.m_TagName = (string)tagItem.ItemTag;
                this.m_TagChecked[this.m_TagName] = tagItem.ItemChecked;
            }
            else
            {
                List<string> tagNames = new List<string>();
                foreach (TagNoteItem item in GetAllTagItem(false))
                {
                    item.ItemChecked = this.m_TagChecked[(string)item.ItemTag] = tagItem.ItemChecked;
                    tagNames.Add((string)item.ItemTag);
                }
                this.m_TagName = string.Join("|", tagNames.ToArray());
            }
            // Run after either case, so checking the last unchecked tag by hand also checks the
            // select-all entry.
            UpdateSelectAllItem();

            if (this.OnTagView_Click != null)
                this.OnTagView_Click(this, e);
        }
        #endregion
    }
}
