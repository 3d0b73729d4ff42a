/*
 * Provides a search bar user control: a text box with a split button that keeps a history of
 * submitted commands, a drop-down for choosing the Bible version, three option items that pick the
 * book scope, and two combo boxes that bound the search range. Version, scope and range state meet
 * in m_VersionIndex and the combo boxes: choosing a version or scope refills both combo boxes and
 * resets them to span the whole list. Pressing Enter or clicking the split button runs Submit and
 * then raises OnCommand_Enter, but only when a handler is attached and the trimmed command is not
 * empty.
 */
using System;
using System.Windows.Forms;

namespace LanriRex
{
    public partial class SearchDropButtonItem : UserControl
    {
        private string m_CurrentDirectory = "";
        private string m_CommandText = "";
        /// <summary>
        /// Version key passed to every Functions call that fills or reads the combo boxes; the
        /// BibleVersion and VersionIndex getters both return it.
        /// </summary>
        private string m_VersionIndex = "LIB_TT";

        /// <summary>
        /// Raised with this control as sender once a non-empty command has been stored in
        /// m_CommandText and added to the history.
        /// </summary>
        public EventHandler OnCommand_Enter;

        private GeneralToolStripDropDown m_BibleVersionDropDown;

        private BibleVersionToolStripButtonItem m_BibleVersionToolStripButtonItem;

        public SearchDropButtonItem()
        {
            InitializeComponent();

            m_CurrentDirectory = RegistryManager.GetCurrentInstallPath();

            //Thiết lập chức năng chọn Phiên Bản Kinh Thánh 
            if (m_BibleVersionDropDown == null)
            {
                // The field is still null at this point, so this block runs on every construction;
                // the Dispose override in the designer file releases this drop-down.
                m_BibleVersionDropDown = new GeneralToolStripDropDown();

                m_BibleVersionToolStripButtonItem = new BibleVersionToolStripButtonItem();
                // A click on a version inside the drop-down comes back through this handler, which
                // applies the version and reloads the book lists.
                m_BibleVersionToolStripButtonItem.OnItem_Click += new EventHandler(BibleVersionItem_CheckedChanged);

                m_BibleVersionDropDown.ControlItem = m_BibleVersionToolStripButtonItem;
                bibleVersionToolStripDropDownButton.DropDown = m_BibleVersionDropDown;

            }

            allOptionItem.OnItem_SelectedChanged += new EventHandler(All_SelectedChanged);
            oldOptionItem.OnItem_SelectedChanged += new EventHandler(Old_SelectedChanged);
            newOptionItem.OnItem_SelectedChanged += new EventHandler(New_SelectedChanged);
        }

        public bool IsDropDownShow
        {
            // Throws NullReferenceException if m_BibleVersionDropDown is null; the constructor
            // always assigns it, so this holds once construction finishes.
            get { return m_BibleVersionDropDown.IsDropDown; }
        }

        public string FromBibleName
        {
            set { cbxFromBible.Text = Functions.GetBibleFullText(value); }
            // Not symmetric with the setter: the setter converts a value with GetBibleFullText,
            // while the getter maps the shown text back using the current m_VersionIndex, so the
            // result depends on the version selected when it is read.
            get { return Functions.GetBibleLetterName(m_VersionIndex, cbxFromBible.Text); }
        }

        public string ToBibleName
        {
            set { cbxToBible.Text = Functions.GetBibleFullText(value); }
            get { return Functions.GetBibleLetterName(m_VersionIndex, cbxToBible.Text); }
        }

        public string BibleVersion
        {
            get { return m_VersionIndex; }
            set
            {
                m_VersionIndex = value;
                // Always refills with the full book list, whichever of the three option items is
                // selected.
                AddBibleTextIntoComboBox();
            }
        }

        public string CommandText
        {
            set
            {
                m_CommandText = value;
                // Setting Text raises TextChanged, which enables or disables the submit button to
                // match the new value.
                commandToolStripTextBox.Text = value;
            }

            // Returns the last value set here or trimmed by Submit, not the live text box
            // contents.
            get { return m_CommandText; }
        }

        public string VersionIndex
        {
            get { return m_VersionIndex; }
        }

        #region "Event of items"

        private void BibleVersionItem_CheckedChanged(Object sender, EventArgs e)
        {
            if (sender is BibleVersionToolStripButtonItem)
            {
                BibleVersionToolStripButtonItem bibleVersionItem = (BibleVersionToolStripButtonItem)sender;
                if (bibleVersionItem != null)
                {
                    // The drop-down is hidden before the lists reload, so it closes even if a
                    // reload later throws.
                    m_BibleVersionDropDown.Hide();

                    // The leading space matches the label format used by
                    // AddAllBibleVersionIntoDropDown.
                    bibleVersionToolStripDropDownButton.Text = " " + bibleVersionItem.ItemText;
                    m_VersionIndex = bibleVersionItem.ItemVersionIndex;

                    // Reloads the lists for the scope already chosen; the final else covers the
                    // new-testament option and also the case where no option is selected.
                    if (allOptionItem.Selected)
                        All_SelectedChanged(sender, e);

                    else if (oldOptionItem.Selected)
                        Old_SelectedChanged(sender, e);

                    else
                        New_SelectedChanged(sender, e);
                }
            }
        }

        private void All_SelectedChanged(Object sender, EventArgs e)
        {
            // Clearing the other two options keeps at most one scope selected; the Old and New
            // handlers follow the same pattern.
            oldOptionItem.Selected = false;
            newOptionItem.Selected = false;

            Functions.AddBibleTextIntoComboBox(m_VersionIndex, cbxFromBible);
            Functions.AddBibleTextIntoComboBox(m_VersionIndex, cbxToBible);
            // After refilling, this resets From to the first book and To to the last, so the
            // default range spans the whole scope.
            SetIndexOfComboBox();
        }

        private void Old_SelectedChanged(Object sender, EventArgs e)
        {
            allOptionItem.Selected = false;
            newOptionItem.Selected = false;

            Functions.AddOldBibleTextIntoComboBox(m_VersionIndex, cbxFromBible);
            Functions.AddOldBibleTextIntoComboBox(m_VersionIndex, cbxToBible);
            SetIndexOfComboBox();
        }

        private void New_SelectedChanged(Object sender, EventArgs e)
        {
            allOptionItem.Selected = false;
            oldOptionItem.Selected = false;

            Functions.AddNewBibleTextIntoComboBox(m_VersionIndex, cbxFromBible);
            Functions.AddNewBibleTextIntoComboBox(m_VersionIndex, cbxToBible);
            SetIndexOfComboBox();
        }

        private void commandToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Command_Enter(sender, e);
            }
        }

        private void commandToolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text such as "  " trims to length 0 and disables the button.
            EnableSearchControl(commandToolStripTextBox.Text.Trim().Length > 0);
        }

        private void submitToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            Command_Enter(sender, e);
        }

        private void submitToolStripSplitButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null)
            {
                // Only copies the history entry into the text box; the user still has to submit
                // it.
                commandToolStripTextBox.Text = e.ClickedItem.Text;
            }
        }

        #endregion

        private string GetCommand()
        {
            return commandToolStripTextBox.Text.Trim();
        }

        private bool Submit()
        {
            m_CommandText = GetCommand();
            if (m_CommandText.Length > 0)
            {
                bool isFound = false;
                // Uses exact, case-sensitive comparison, so "Gen 1" and "gen 1" become two
                // separate history entries.
                foreach (ToolStripItem item in submitToolStripSplitButton.DropDownItems)
                {
                    if (item.Text == m_CommandText)
                    {
                        isFound = true;
                        break;
                    }
                }

                if (!isFound)
                {
                    submitToolStripSplitButton.DropDownItems.Add(m_CommandText);
                }
                return true;
            }
            // On empty input m_CommandText is still overwritten with "", and nothing is added to
            // the history.
            return false;
        }

        private void Command_Enter(Object sender, EventArgs e)
        {
            // The && short-circuits: with no subscriber, Submit is never called, so the history
            // and m_CommandText stay unchanged.
            if (OnCommand_Enter != null && Submit())
            {
                OnCommand_Enter.Invoke(this, e);
            }
        }

        public void EnableSearchControl(bool enable)
        {
            submitToolStripSplitButton.Enabled = enable;
        }

        public void AddAllBibleVersionIntoDropDown()
        {
            // The version is read again from the registry on every call, replacing whatever was
            // chosen in the drop-down.
            m_VersionIndex = RegistryManager.GetCurrentBibleVersion();
            bibleVersionToolStripDropDownButton.Text = " " + Functions.GetBibleVersionText(m_VersionIndex);
            bibleVersionToolStripDropDownButton.ToolTipText = Functions.GetBibleVersionToolTip(m_VersionIndex);

            if (m_BibleVersionToolStripButtonItem != null)
            {
                m_BibleVersionToolStripButtonItem.ItemVersionIndex = m_VersionIndex;
                // The item receives the current index before it loads the version list.
                m_BibleVersionToolStripButtonItem.LoadAllBibleVersion();
            }

            AddBibleTextIntoComboBox();
        }

        public void AddBibleTextIntoComboBox()
        {
            Functions.AddBibleTextIntoComboBox(m_VersionIndex, cbxFromBible);
            Functions.AddBibleTextIntoComboBox(m_VersionIndex, cbxToBible);
            SetIndexOfComboBox();
        }

        public void DocumentFocus()
        {
            commandToolStripTextBox.Focus();
        }

        private void SetIndexOfComboBox()
        {
            // Example: with 66 items, From selects index 0 and To selects index 65; an empty combo
            // box is left without a selection.
            if (cbxFromBible.Items.Count > 0)
                cbxFromBible.SelectedIndex = 0;

            if (cbxToBible.Items.Count > 0)
                cbxToBible.SelectedIndex = cbxToBible.Items.Count - 1;
        }
    }
}
