namespace LanriRex
{
    partial class SearchDropButtonItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.bibleVersionBlankToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.blankChapterToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.commandToolStripTextBox = new LanriRex.BlankToolStripTextBox();
            this.blankSubmitToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.submitToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.tspBibleAddress = new System.Windows.Forms.ToolStrip();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.horizontalLine = new LanriRex.HorizontalLine();
            this.lbTo = new System.Windows.Forms.Label();
            this.lbFrom = new System.Windows.Forms.Label();
            this.cbxToBible = new LanriRex.BlankComboBox();
            this.cbxFromBible = new LanriRex.BlankComboBox();
            this.allOptionItem = new LanriRex.OptionItem();
            this.oldOptionItem = new LanriRex.OptionItem();
            this.newOptionItem = new LanriRex.OptionItem();
            this.tspBibleAddress.SuspendLayout();
            this.pnlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // bibleVersionToolStripDropDownButton
            // 
            this.bibleVersionToolStripDropDownButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bibleVersionToolStripDropDownButton.ForeColor = System.Drawing.Color.DimGray;
            this.bibleVersionToolStripDropDownButton.Image = global::LanriRex.Properties.Resources.Bible_Version;
            this.bibleVersionToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bibleVersionToolStripDropDownButton.Name = "bibleVersionToolStripDropDownButton";
            this.bibleVersionToolStripDropDownButton.Size = new System.Drawing.Size(115, 27);
            this.bibleVersionToolStripDropDownButton.Text = "Truyền Thống";
            // 
            // bibleVersionBlankToolStripLabel
            // 
            this.bibleVersionBlankToolStripLabel.AutoSize = false;
            this.bibleVersionBlankToolStripLabel.Name = "bibleVersionBlankToolStripLabel";
            this.bibleVersionBlankToolStripLabel.Size = new System.Drawing.Size(3, 26);
            // 
            // blankChapterToolStripLabel
            // 
            this.blankChapterToolStripLabel.AutoSize = false;
            this.blankChapterToolStripLabel.Name = "blankChapterToolStripLabel";
            this.blankChapterToolStripLabel.Size = new System.Drawing.Size(4, 23);
            // 
            // commandToolStripTextBox
            // 
            this.commandToolStripTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commandToolStripTextBox.ForeColor = System.Drawing.Color.DimGray;
            this.commandToolStripTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.commandToolStripTextBox.Name = "commandToolStripTextBox";
            this.commandToolStripTextBox.Size = new System.Drawing.Size(135, 30);
            this.commandToolStripTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.commandToolStripTextBox_KeyDown);
            this.commandToolStripTextBox.TextChanged += new System.EventHandler(this.commandToolStripTextBox_TextChanged);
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
            // tspBibleAddress
            // 
            this.tspBibleAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tspBibleAddress.AutoSize = false;
            this.tspBibleAddress.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.tspBibleAddress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tspBibleAddress.Dock = System.Windows.Forms.DockStyle.None;
            this.tspBibleAddress.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tspBibleAddress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bibleVersionToolStripDropDownButton,
            this.bibleVersionBlankToolStripLabel,
            this.blankChapterToolStripLabel,
            this.commandToolStripTextBox,
            this.blankSubmitToolStripLabel,
            this.submitToolStripSplitButton});
            this.tspBibleAddress.Location = new System.Drawing.Point(0, 0);
            this.tspBibleAddress.Name = "tspBibleAddress";
            this.tspBibleAddress.Padding = new System.Windows.Forms.Padding(6, 0, 6, 2);
            this.tspBibleAddress.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tspBibleAddress.Size = new System.Drawing.Size(336, 32);
            this.tspBibleAddress.TabIndex = 0;
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackgroundImage = global::LanriRex.Properties.Resources.None_Background;
            this.pnlBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackground.Controls.Add(this.horizontalLine);
            this.pnlBackground.Controls.Add(this.lbTo);
            this.pnlBackground.Controls.Add(this.lbFrom);
            this.pnlBackground.Controls.Add(this.cbxToBible);
            this.pnlBackground.Controls.Add(this.cbxFromBible);
            this.pnlBackground.Controls.Add(this.allOptionItem);
            this.pnlBackground.Controls.Add(this.oldOptionItem);
            this.pnlBackground.Controls.Add(this.newOptionItem);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBackground.Location = new System.Drawing.Point(0, 32);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(336, 86);
            this.pnlBackground.TabIndex = 1;
            // 
            // horizontalLine
            // 
            this.horizontalLine.BackColor = System.Drawing.Color.LightGray;
            this.horizontalLine.LineBackColor = System.Drawing.Color.WhiteSmoke;
            this.horizontalLine.Location = new System.Drawing.Point(55, 28);
            this.horizontalLine.Name = "horizontalLine";
            this.horizontalLine.Size = new System.Drawing.Size(272, 2);
            this.horizontalLine.TabIndex = 9;
            // 
            // lbTo
            // 
            this.lbTo.AutoSize = true;
            this.lbTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTo.ForeColor = System.Drawing.Color.DimGray;
            this.lbTo.Location = new System.Drawing.Point(52, 63);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new System.Drawing.Size(57, 13);
            this.lbTo.TabIndex = 8;
            this.lbTo.Text = "Đến Sách:";
            // 
            // lbFrom
            // 
            this.lbFrom.AutoSize = true;
            this.lbFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFrom.ForeColor = System.Drawing.Color.DimGray;
            this.lbFrom.Location = new System.Drawing.Point(52, 39);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new System.Drawing.Size(69, 13);
            this.lbFrom.TabIndex = 7;
            this.lbFrom.Text = "Tìm Từ Sách:";
            // 
            // cbxToBible
            // 
            this.cbxToBible.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxToBible.FormattingEnabled = true;
            this.cbxToBible.Location = new System.Drawing.Point(127, 60);
            this.cbxToBible.Name = "cbxToBible";
            this.cbxToBible.Size = new System.Drawing.Size(200, 21);
            this.cbxToBible.TabIndex = 6;
            // 
            // cbxFromBible
            // 
            this.cbxFromBible.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFromBible.FormattingEnabled = true;
            this.cbxFromBible.Location = new System.Drawing.Point(127, 36);
            this.cbxFromBible.Name = "cbxFromBible";
            this.cbxFromBible.Size = new System.Drawing.Size(200, 21);
            this.cbxFromBible.TabIndex = 5;
            // 
            // allOptionItem
            // 
            this.allOptionItem.BackColor = System.Drawing.Color.Transparent;
            this.allOptionItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allOptionItem.Location = new System.Drawing.Point(49, 4);
            this.allOptionItem.Name = "allOptionItem";
            this.allOptionItem.Selected = true;
            this.allOptionItem.Size = new System.Drawing.Size(66, 21);
            this.allOptionItem.TabIndex = 4;
            this.allOptionItem.TitleText = "Tất Cả";
            // 
            // oldOptionItem
            // 
            this.oldOptionItem.BackColor = System.Drawing.Color.Transparent;
            this.oldOptionItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oldOptionItem.Location = new System.Drawing.Point(136, 4);
            this.oldOptionItem.Name = "oldOptionItem";
            this.oldOptionItem.Size = new System.Drawing.Size(66, 21);
            this.oldOptionItem.TabIndex = 3;
            this.oldOptionItem.TitleText = "Cựu Ước";
            // 
            // newOptionItem
            // 
            this.newOptionItem.BackColor = System.Drawing.Color.Transparent;
            this.newOptionItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newOptionItem.Location = new System.Drawing.Point(220, 4);
            this.newOptionItem.Name = "newOptionItem";
            this.newOptionItem.Size = new System.Drawing.Size(66, 21);
            this.newOptionItem.TabIndex = 2;
            this.newOptionItem.TitleText = "Tân Ước";
            // 
            // SearchDropButtonItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.tspBibleAddress);
            this.Name = "SearchDropButtonItem";
            this.Size = new System.Drawing.Size(336, 118);
            this.tspBibleAddress.ResumeLayout(false);
            this.tspBibleAddress.PerformLayout();
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripDropDownButton bibleVersionToolStripDropDownButton;
        private System.Windows.Forms.ToolStripLabel bibleVersionBlankToolStripLabel;
        private System.Windows.Forms.ToolStripLabel blankChapterToolStripLabel;
        private BlankToolStripTextBox commandToolStripTextBox;
        private System.Windows.Forms.ToolStripLabel blankSubmitToolStripLabel;
        private System.Windows.Forms.ToolStripSplitButton submitToolStripSplitButton;
        private System.Windows.Forms.ToolStripSplitButton newWindowToolStripSplitButton;
        private System.Windows.Forms.ToolStrip tspBibleAddress;
        private System.Windows.Forms.Panel pnlBackground;
        private OptionItem allOptionItem;
        private OptionItem oldOptionItem;
        private OptionItem newOptionItem;
        private System.Windows.Forms.ComboBox cbxToBible;
        private System.Windows.Forms.ComboBox cbxFromBible;
        private System.Windows.Forms.Label lbTo;
        private System.Windows.Forms.Label lbFrom;
        private HorizontalLine horizontalLine;

    }
}
