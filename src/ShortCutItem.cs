/*
 * Shows one clickable row made of an icon, a text label and a shortcut label on a background
 * panel, and turns mouse input on any of these four parts into three item-level callbacks. Mouse
 * down sets a hand cursor, and mouse up restores the cursor and raises OnItem_Click. Hover raises
 * OnItem_Hover, and leave raises either hover or leave depending on where the cursor now is. The
 * highlight flag is shared by the properties, SetHighlight and the panel's Paint handler, which
 * draws a border only while it is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace LanriRex
{
    public partial class ShortCutItem : UserControl
    {
        /// <summary>
        /// Disposed along with the control in Dispose(bool).
        /// </summary>
        private Pen m_Pen = new Pen(Color.Gainsboro, 1);
        /// <summary>
        /// These are plain delegate fields, not events. Each one is checked for null and then
        /// invoked with this control as the sender, so an item with no subscriber raises nothing.
        /// </summary>
        public EventHandler OnItem_Click;
        public EventHandler OnItem_Hover;
        public EventHandler OnItem_Leave;

        /// <summary>
        /// Read by pnlBackground_Paint to decide whether to draw the highlight border.
        /// </summary>
        private bool m_Highlight;
        private ToolTip m_ToolTip;

        public ShortCutItem()
        {
            InitializeComponent();
            // InitializeComponent leaves components null, so the container is created here.
            // Registering the ToolTip in it lets Dispose(bool) dispose the ToolTip too.
            components = new System.ComponentModel.Container();
            m_ToolTip = new ToolTip(components);
        }

        #region Public Methods and Properties

        public bool ItemHighlight
        {
            get { return m_Highlight; }
            set
            {
                // Assigning the current value does nothing. A change swaps the panel colour
                // between WhiteSmoke and White and invalidates the panel, so Paint adds or drops
                // the border.
                if (m_Highlight != value)
                {
                    m_Highlight = value;

                    if (m_Highlight)
                        pnlBackground.BackColor = Color.WhiteSmoke;
                    else
                        pnlBackground.BackColor = Color.White;

                    pnlBackground.Invalidate();
                }
            }
        }

        public string ItemToolTipText
        {
            set
            {
                // The one ToolTip of the item takes the new text on all four parts; components
                // disposes it with the item.
                m_ToolTip.SetToolTip(pnlBackground, value);
                m_ToolTip.SetToolTip(picPicture, value);
                m_ToolTip.SetToolTip(lbText, value);
                m_ToolTip.SetToolTip(lbShortCut, value);
            }
        }

        public string ItemText
        {
            get
            {
                return lbText.Text;
            }
            set
            {
                lbText.Text = value;
            }
        }

        public string ItemShortCut
        {
            get
            {
                return lbShortCut.Text;
            }
            set
            {
                lbShortCut.Text = value;
            }
        }

        /// <summary>
        /// The value is kept on the text label's Tag, not on the control's own Tag.
        /// </summary>
        public object ItemTag
        {
            get
            {
                return lbText.Tag;
            }
            set
            {
                lbText.Tag = value;
            }
        }

        public Image ItemPicture
        {
            get { return picPicture.BackgroundImage; }
            set { picPicture.BackgroundImage = value; }
        }

        public bool ItemShortCutVisible
        {
            get
            {
                return lbShortCut.Visible;
            }

            set
            {
                // The guard makes each change adjust the width once. With the designer sizes of 36
                // and 93, hiding gives a text width of 129, and showing again brings it back to
                // 36.
                if (lbShortCut.Visible != value)
                {
                    lbShortCut.Visible = value;

                    if (value)
                        lbText.Width = lbText.Width - lbShortCut.Width;
                    else
                        lbText.Width = lbText.Width + lbShortCut.Width;

                    Invalidate();
                }
            }
        }

        public bool ItemPictureVisible
        {
            get { return picPicture.Visible; }

            set
            {
                if (picPicture.Visible != value)
                {
                    picPicture.Visible = value;

                    // The text label goes back to the designer's x = 27 beside the icon, or to 1
                    // without it.
                    lbText.Location = value ? new Point(27, lbText.Location.Y) : new Point(1, lbText.Location.Y);

                    Invalidate();
                }
            }
        }

        #endregion

        #region Event Handler

        private void ShortCutItem_Click(object sender, EventArgs e)
        {
            // Clicks on the control itself, outside the four parts, are forwarded the same way as
            // mouse up on them.
            Item_Click(e);
        }

        private void pnlBackground_Paint(object sender, PaintEventArgs e)
        {
            // The background colour is set elsewhere; this handler only adds the border.
            if (m_Highlight)
            {
                // Ve border
                Functions.DrawBorderHighlightItem(e.Graphics, pnlBackground.Width, pnlBackground.Height);
            }
        }

        private void pnlBackground_MouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// No mouse button is checked, so releasing any button over the panel counts as a click.
        /// </summary>
        private void pnlBackground_MouseUp(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;

            Item_Click(e);
        }

        private void pnlBackground_MouseHover(object sender, EventArgs e)
        {
            Item_Hover(e);
        }

        private void pnlBackground_MouseLeave(object sender, EventArgs e)
        {
            Item_Leave(e);
        }

        private void picPicture_MouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void picPicture_MouseUp(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;

            Item_Click(e);
        }

        private void picPicture_MouseHover(object sender, EventArgs e)
        {
            Item_Hover(e);
        }

        private void picPicture_MouseLeave(object sender, EventArgs e)
        {
            Item_Leave(e);
        }

        private void lbText_MouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void lbText_MouseUp(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;

            Item_Click(e);
        }

        private void lbText_MouseHover(object sender, EventArgs e)
        {
            Item_Hover(e);
        }

        /// <summary>
        /// Leave on the text label is forwarded like the panel's and the picture's.
        /// </summary>
        private void lbText_MouseLeave(object sender, EventArgs e)
        {
            Item_Leave(e);
        }

        private void lbShortCut_MouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void lbShortCut_MouseUp(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;

            Item_Click(e);
        }

        private void lbShortCut_MouseHover(object sender, EventArgs e)
        {
            Item_Hover(e);
        }

        private void lbShortCut_MouseLeave(object sender, EventArgs e)
        {
            Item_Leave(e);
        }

        #endregion

        #region Private Methods

        private void Item_Click(EventArgs e)
        {
            if (OnItem_Click != null)
            {
                OnItem_Click(this, e);
            }
        }

        private void Item_Hover(EventArgs e)
        {
            if (OnItem_Hover != null)
            {
                OnItem_Hover(this, e);
            }
        }

        /// <summary>
        /// Moving from one part of the item to another raises Leave on the part just left while the
        /// cursor is still inside the item. In that case the rectangle test reports hover rather
        /// than leave.
        /// </summary>
        private void Item_Leave(EventArgs e)
        {
            Point pt = PointToClient(Cursor.Position);
            // The rectangle has the panel's size and starts at the control's origin. With the
            // 267x30 designer size, a client point of (100, 10) is inside and raises OnItem_Hover,
            // while (300, 10) is outside and raises OnItem_Leave.
            Rectangle rect = new Rectangle(new Point(0, 0), new Size(pnlBackground.Width, pnlBackground.Height));

            if (rect.Contains(pt))
            {
                if (OnItem_Hover != null)
                {
                    OnItem_Hover(this, e);
                }
            }
            else
            {
                if (OnItem_Leave != null)
                {
                    OnItem_Leave(this, e);
                }
            }
        }
        #endregion

        public void SetBackGroundImage(int type, bool isAllowCopy)
        {
            // The icon is replaced by whatever Functions.GetImage returns for type and
            // isAllowCopy, with its second argument always false.
            picPicture.BackgroundImage = Functions.GetImage(type, false, isAllowCopy);
        }

        /// <summary>
        /// Unlike ItemHighlight, this changes the flag and repaints the border but leaves the
        /// panel's background colour as it is.
        /// </summary>
        public void SetHighlight(bool highlight)
        {
            if (m_Highlight != highlight)
            {
                m_Highlight = highlight;
                pnlBackground.Invalidate();
            }
        }
    }
}
