namespace LanriRex
{
    partial class BibleDropDownForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BibleDropButtonItem bibleDropButtonItem;
        private System.Windows.Forms.PictureBox picClose;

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BibleDropDownForm));
            this.picClose = new System.Windows.Forms.PictureBox();
            this.bibleDropButtonItem = new LanriRex.BibleDropButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // picClose
            // 
            this.picClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.picClose.BackgroundImage = global::LanriRex.Properties.Resources.Close_Gray;
            this.picClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picClose.Location = new System.Drawing.Point(333, 13);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(16, 16);
            this.picClose.TabIndex = 1;
            this.picClose.TabStop = false;
            this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseHover += new System.EventHandler(this.picClose_MouseHover);
            // 
            // bibleDropButtonItem
            // 
            this.bibleDropButtonItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bibleDropButtonItem.BackColor = System.Drawing.Color.Transparent;
            this.bibleDropButtonItem.BackgroundImage = global::LanriRex.Properties.Resources.Background;
            this.bibleDropButtonItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bibleDropButtonItem.CommandText = "";
            this.bibleDropButtonItem.Location = new System.Drawing.Point(6, 6);
            this.bibleDropButtonItem.Name = "bibleDropButtonItem";
            this.bibleDropButtonItem.Size = new System.Drawing.Size(350, 60);
            this.bibleDropButtonItem.TabIndex = 0;
            // 
            // BibleDropDownForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(362, 72);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.bibleDropButtonItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BibleDropDownForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.BibleDropDownForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
