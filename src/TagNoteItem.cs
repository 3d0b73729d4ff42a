/*
 * A row that wraps a CheckItem together with a small coloured square label. It exposes the item's
 * text, tag, image and check state, and the square's colour and visibility. Changes in the
 * CheckItem are passed on as OnTagNoteItem_CheckedChanged with this row as sender. When the square
 * is hidden, setting ItemChecked also switches the title between two fixed texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    public class TagNoteItem : UserControl
    {
        #region Variable
        private bool m_ImageVisible = true;
        #endregion
        #region Event
        public EventHandler OnTagNoteItem_CheckedChanged;
        #endregion
        #region Constructor and Destructor

        private IContainer components;
        private Label lbImage;
        private CheckItem onlyTextCheckItem;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagNoteItem));
            this.lbImage = new System.Windows.Forms.Label();
            this.onlyTextCheckItem = new LanriRex.CheckItem();
            this.SuspendLayout();
            // 
            // lbImage
            // 
            this.lbImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lbImage.Location = new System.Drawing.Point(159, 7);
            this.lbImage.Name = "lbImage";
            this.lbImage.Size = new System.Drawing.Size(8, 8);
            this.lbImage.TabIndex = 2;
            this.lbImage.Paint += new System.Windows.Forms.PaintEventHandler(this.lbImage_Paint);
            // 
            // onlyTextCheckItem
            // 
            this.onlyTextCheckItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.onlyTextCheckItem.BackColor = System.Drawing.Color.Transparent;
            this.onlyTextCheckItem.Checked = true;
            this.onlyTextCheckItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onlyTextCheckItem.ItemImage = ((System.Drawing.Image)(resources.GetObject("onlyTextCheckItem.ItemImage")));
            this.onlyTextCheckItem.Location = new System.Drawing.Point(4, 0);
            this.onlyTextCheckItem.Name = "onlyTextCheckItem";
            this.onlyTextCheckItem.Size = new System.Drawing.Size(149, 20);
            this.onlyTextCheckItem.TabIndex = 4;
            this.onlyTextCheckItem.TitleText = "Chọn Tất Cả Thẻ Ghi Nhớ";
            // 
            // TagNoteItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.onlyTextCheckItem);
            this.Controls.Add(this.lbImage);
            this.Name = "TagNoteItem";
            this.Size = new System.Drawing.Size(173, 21);
            this.ResumeLayout(false);

        }
        #endregion

        public TagNoteItem()
        {
            InitializeComponent();
            this.onlyTextCheckItem.OnItem_CheckedChanged += new EventHandler(Item_CheckedChanged);
            // Matches the default of true in m_ImageVisible.
            lbImage.Visible = true;
        }

        #region Property

        public string ItemText
        {
            get { return this.onlyTextCheckItem.TitleText; }
            set { this.onlyTextCheckItem.TitleText = value; }
        }

        public object ItemTag
        {
            get { return this.onlyTextCheckItem.Tag; }
            set { this.onlyTextCheckItem.Tag = value; }
        }

        public Image ItemImage
        {
            set { this.onlyTextCheckItem.ItemImage = value; }
        }

        /// <summary>
        /// The title changes only when this setter runs with the square hidden. A user click on the
        /// CheckItem only raises the forwarded event. Hiding the square through ItemImageVisible
        /// does not update the title until the next set of ItemChecked.
        /// </summary>
        public bool ItemChecked
        {
            get { return this.onlyTextCheckItem.Checked; }
            set
            {
                this.onlyTextCheckItem.Checked = value;
                if (!m_ImageVisible)
                {
                    this.onlyTextCheckItem.TitleText = value ? "Hủy Tất Cả Thẻ Ghi Nhớ" : "Chọn Tất Cả Thẻ Ghi Nhớ";
                }
            }
        }

        public Color ItemBackColor
        {
            get { return this.lbImage.BackColor; }
            set { this.lbImage.BackColor = value; }
        }

        public bool ItemImageVisible
        {
            get { return this.m_ImageVisible; }
            // The chained assignment stores the flag first and then shows or hides the square, so
            // ItemChecked sees the same value.
            set { this.lbImage.Visible = this.m_ImageVisible = value; }
        }
        #endregion

        private void Item_CheckedChanged(object sender, EventArgs e)
        {
            if (this.OnTagNoteItem_CheckedChanged != null)
                OnTagNoteItem_CheckedChanged(this, e);
        }

        /// <summary>
        /// Draws a border sized to the label's current width and height, which is 8 by 8 as
        /// designed, over its filled background colour.
        /// </summary>
        private void lbImage_Paint(object sender, PaintEventArgs e)
        {
            LanriRex.Functions.DrawBorder(e.Graphics, lbImage.Width, lbImage.Height);
        }
    }
}
