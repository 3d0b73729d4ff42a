/*
 * Shows a borderless, top-most popup that hosts one bibleDropButtonItem and passes its Enter and
 * Copy commands on to whoever set OnCommand_Enter or OnCommand_Copy, with this form as sender.
 * ShowDropDown places the form and reshapes its Region before Show, and the Shown handler then
 * fills the version list and focuses the item. An Enter command hides the form, notifies the
 * listener and closes the form, so the instance is not shown again after that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    public partial class BibleDropDownForm : Form
    {
        #region Events

        /// <summary>
        /// These are plain delegate fields rather than events, and a null field means nobody
        /// listens, which Command_Enter and Command_Copy check before calling.
        /// </summary>
        public EventHandler OnCommand_Enter = null;
        public EventHandler OnCommand_Copy = null;

        #endregion Events

        #region Initial methods

        public BibleDropDownForm()
        {
            InitializeComponent();

            bibleDropButtonItem.OnCommand_Enter += new EventHandler(Command_Enter);
            bibleDropButtonItem.OnCommand_Copy += new EventHandler(Command_Copy);
        }

        #endregion Initial methods

        #region Public properties

        public string VersionIndex
        {
            get { return bibleDropButtonItem.VersionIndex; }
        }

        public string CommandText
        {
            get { return bibleDropButtonItem.CommandText; }
            set { bibleDropButtonItem.CommandText = value; }
        }

        public Control ControlItem
        {
            get
            {
                // The hosted item is the control added last; the close button comes first.
                if (this.Controls.Count > 0)
                {
                    return this.Controls[this.Controls.Count - 1];
                }

                return null;
            }
            // Keeps a 3-pixel margin on every side, so a 350×60 control sits at (3, 3) in a 356×66
            // form. The Region is rebuilt after the resize because it is sized from Width and
            // Height.
            set
            {
                value.Location = new Point(3, 3);
                this.Size = new Size(value.Width + 6, value.Height + 6);
                this.Controls.Add(value);

                this.Region = Functions.CreateRegion(Width, Height);
            }
        }

        #endregion Public properties

        #region Event methods

        private void BibleDropDownForm_Shown(object sender, EventArgs e)
        {
            bibleDropButtonItem.AddAllBibleVersionIntoDropDown();
            bibleDropButtonItem.DocumentFocus();
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void picClose_MouseHover(object sender, EventArgs e)
        {
            picClose.BackgroundImage = Properties.Resources.Close_Red;
        }

        private void picClose_MouseLeave(object sender, EventArgs e)
        {
            picClose.BackgroundImage = Properties.Resources.Close_Gray;
        }

        /// <summary>
        /// Hides first so the popup is already gone while listeners run, then closes after they
        /// return. Calling Close on a form opened with Show also disposes it.
        /// </summary>
        private void Command_Enter(object sneder, EventArgs e)
        {
            Hide();
            if (OnCommand_Enter != null)
            {
                OnCommand_Enter(this, e);
            }
            this.Close();
        }

        private void Command_Copy(object sneder, EventArgs e)
        {
            if (OnCommand_Copy != null)
            {
                OnCommand_Copy(this, e);
            }
        }

        #endregion Event methods

        #region Public methods

        /// <summary>
        /// The Region is rebuilt from the current size before showing, so the outline matches any
        /// size set through ControlItem.
        /// </summary>
        public void ShowDropDown(int x, int y)
        {
            Location = new Point(x, y);
            this.Region = Functions.CreateRegion(Width, Height);

            this.Show();
        }

        public void HideDropDown()
        {
            this.Close();
        }

        public void AddAllBibleVersionIntoDropDown()
        {
            bibleDropButtonItem.AddAllBibleVersionIntoDropDown();
        }

        #endregion Public methods
    }
}
