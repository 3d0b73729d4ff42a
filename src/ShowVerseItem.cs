/*
 * A settings panel with two option items, continuous or line-by-line, used as a pair of radio
 * buttons, plus a check item for showing the title. The constructor subscribes to events from
 * these child items. The handlers record the choice in m_LineByLine or m_ShowTitle and raise this
 * control's own events with the panel as sender. The public properties push values back into the
 * child items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace LanriRex
{
    public class ShowVerseItem : UserControl
    {
        #region Event
        public EventHandler OnItem_CheckedChanged;
        public EventHandler OnTitle_CheckedChanged;
        #endregion

        #region Variable
        /// <summary>
        /// Its default of false matches spaceOptionItem starting as the selected option in the
        /// designer.
        /// </summary>
        private bool m_LineByLine;
        #endregion

        private IContainer components;
        private OptionItem spaceOptionItem;
        private OptionItem lineByLineOptionItem;
        private GroupBox grbShowVerse;
        private Label label1;
        private CheckItem showTitleCheckItem;

        #region Constructor and Destructor

        /// <summary>
        /// Its default of true matches showTitleCheckItem starting checked in the designer.
        /// </summary>
        private bool m_ShowTitle = true;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowVerseItem));
            this.grbShowVerse = new System.Windows.Forms.GroupBox();
            this.spaceOptionItem = new LanriRex.OptionItem();
            this.lineByLineOptionItem = new LanriRex.OptionItem();
            this.label1 = new System.Windows.Forms.Label();
            this.showTitleCheckItem = new LanriRex.CheckItem();
            this.grbShowVerse.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbShowVerse
            // 
            this.grbShowVerse.Controls.Add(this.spaceOptionItem);
            this.grbShowVerse.Controls.Add(this.lineByLineOptionItem);
            this.grbShowVerse.Location = new System.Drawing.Point(5, 37);
            this.grbShowVerse.Name = "grbShowVerse";
            this.grbShowVerse.Size = new System.Drawing.Size(167, 73);
            this.grbShowVerse.TabIndex = 2;
            this.grbShowVerse.TabStop = false;
            // 
            // spaceOptionItem
            // 
            this.spaceOptionItem.BackColor = System.Drawing.Color.Transparent;
            this.spaceOptionItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spaceOptionItem.Location = new System.Drawing.Point(20, 17);
            this.spaceOptionItem.Name = "spaceOptionItem";
            this.spaceOptionItem.Selected = true;
            this.spaceOptionItem.Size = new System.Drawing.Size(147, 23);
            this.spaceOptionItem.TabIndex = 0;
            this.spaceOptionItem.TitleText = "Liên Tục";
            // 
            // lineByLineOptionItem
            // 
            this.lineByLineOptionItem.BackColor = System.Drawing.Color.Transparent;
            this.lineByLineOptionItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lineByLineOptionItem.Location = new System.Drawing.Point(20, 43);
            this.lineByLineOptionItem.Name = "lineByLineOptionItem";
            this.lineByLineOptionItem.Size = new System.Drawing.Size(147, 23);
            this.lineByLineOptionItem.TabIndex = 1;
            this.lineByLineOptionItem.TitleText = "Cách Dòng";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(10, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Hiện Câu Kinh Thánh :";
            // 
            // showTitleCheckItem
            // 
            this.showTitleCheckItem.BackColor = System.Drawing.Color.WhiteSmoke;
            this.showTitleCheckItem.Checked = true;
            this.showTitleCheckItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showTitleCheckItem.Highlight = true;
            this.showTitleCheckItem.ItemImage = ((System.Drawing.Image)(resources.GetObject("showTitleCheckItem.ItemImage")));
            this.showTitleCheckItem.Location = new System.Drawing.Point(5, 6);
            this.showTitleCheckItem.Name = "showTitleCheckItem";
            this.showTitleCheckItem.Size = new System.Drawing.Size(167, 21);
            this.showTitleCheckItem.TabIndex = 4;
            this.showTitleCheckItem.TitleText = "Hiển Thị Tiêu Đề";
            // 
            // ShowVerseItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.showTitleCheckItem);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grbShowVerse);
            this.Name = "ShowVerseItem";
            this.Size = new System.Drawing.Size(173, 110);
            this.grbShowVerse.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public ShowVerseItem()
        {
            InitializeComponent();
            lineByLineOptionItem.OnItem_SelectedChanged += new EventHandler(Item_SelectedChanged);
            spaceOptionItem.OnItem_SelectedChanged += new EventHandler(Item_SelectedChanged);
            showTitleCheckItem.OnItem_CheckedChanged += new EventHandler(Title_CheckedChanged);
        }
        #endregion

        #region Property

        public bool ShowTitle
        {
            get { return this.m_ShowTitle; }
            set { this.showTitleCheckItem.Checked = m_ShowTitle = value; }
        }

        public bool LineByLine
        {
            get { return this.m_LineByLine; }
            set
            {
                // The chained assignment stores the flag and selects one option, and the next line
                // deselects the other, so exactly one option stays selected.
                this.lineByLineOptionItem.Selected = this.m_LineByLine = value;
                this.spaceOptionItem.Selected = !value;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Whichever option raised the event becomes the selected one. For example, if
        /// spaceOptionItem raises it, m_LineByLine becomes false, so lineByLineOptionItem is
        /// deselected and spaceOptionItem is selected. Senders that are not an OptionItem are
        /// ignored.
        /// </summary>
        private void Item_SelectedChanged(object sender, EventArgs e)
        {
            if (sender is OptionItem)
            {
                OptionItem tmpOptionItem = (OptionItem)sender;
                m_LineByLine = (tmpOptionItem == this.lineByLineOptionItem);
                this.lineByLineOptionItem.Selected = m_LineByLine;
                this.spaceOptionItem.Selected = !m_LineByLine;
                if (OnItem_CheckedChanged != null)
                    OnItem_CheckedChanged(this, e);
            }
        }

        /// <summary>
        /// The stored flag is read back from the check item that raised the event, not toggled, so
        /// it cannot drift out of step with that item.
        /// </summary>
        private void Title_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckItem)
            {
                CheckItem tmpCheckItem = (CheckItem)sender;
                m_ShowTitle = tmpCheckItem.Checked;
                if (OnTitle_CheckedChanged != null)
                    OnTitle_CheckedChanged(this, e);
            }
        }

        #endregion
    }
}
