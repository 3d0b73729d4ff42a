/*
 * Shows an optional small picture and a title as one clickable item that raises OnItem_Click.
 * Mouse down on the control, its label or its picture switches the cursor to a hand, and mouse up
 * restores it and raises OnItem_Click. Setting TitleText or Picture hides the matching child when
 * it is left empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    public partial class GeneralItem : UserControl
    {
        #region Define Skin Actions

        /// <summary>
        /// Event Item_Click implement in all occur of Generalitem witch using skin control
        /// </summary>
        public EventHandler OnItem_Click;

        #endregion

        #region Skin Design

        /// <summary>
        /// Title Text of Item
        /// </summary>
        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(false),
        Category("Skin"),
        Description("Title Text")]
        public string TitleText
        {
            get { return lbTitleText.Text; }
            set
            {
                lbTitleText.Text = value;
                // An empty title hides the label, so "" gives Length 0 and Visible false.
                lbTitleText.Visible = lbTitleText.Text.Length > 0;
                lbTitleText.Invalidate();
            }
        }

        /// <summary>
        /// Picture of Item
        /// </summary>
        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(false),
        Category("Skin"),
        Description("Text")]
        public Image Picture
        {
            get { return picPicture.BackgroundImage; }
            set
            {
                picPicture.BackgroundImage = value;
                // Stretch scales any image, whatever its size, into the 16x16 box laid out in the
                // designer.
                picPicture.BackgroundImageLayout = ImageLayout.Stretch;
                // Assigning null hides the picture box rather than leaving an empty area.
                picPicture.Visible = picPicture.BackgroundImage != null;
                picPicture.Invalidate();
            }
        }
        #endregion

        #region User Code

        public GeneralItem()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handler

        private void GeneralItem_MouseDown(object sender, MouseEventArgs e) { this.Cursor = Cursors.Hand; }

        private void GeneralItem_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            // Label and picture mouse ups take this same path, so subscribers always receive this
            // control as sender, never the child that was clicked.
            Item_Click(e);
        }

        private void lbTitleText_MouseDown(object sender, MouseEventArgs e) { this.Cursor = Cursors.Hand; }

        private void lbTitleText_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            Item_Click(e);
        }

        private void picPicture_MouseDown(object sender, MouseEventArgs e) { this.Cursor = Cursors.Hand; }

        private void picPicture_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            Item_Click(e);
        }

        /// <summary>
        /// With no subscriber nothing happens; otherwise the MouseEventArgs is passed on unchanged
        /// as EventArgs.
        /// </summary>
        private void Item_Click(EventArgs e)
        {
            if (OnItem_Click != null) { OnItem_Click(this, e); }
        }

        #endregion
    }
}
