namespace LanriRex
{
    partial class ShortCutItem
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
            if (disposing)
            {
                m_Pen.Dispose();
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
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.lbText = new System.Windows.Forms.Label();
            this.picPicture = new System.Windows.Forms.PictureBox();
            this.lbShortCut = new System.Windows.Forms.Label();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBackground.BackColor = System.Drawing.Color.Transparent;
            this.pnlBackground.Controls.Add(this.lbText);
            this.pnlBackground.Controls.Add(this.picPicture);
            this.pnlBackground.Controls.Add(this.lbShortCut);
            this.pnlBackground.Location = new System.Drawing.Point(0, 1);
            this.pnlBackground.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(267, 30);
            this.pnlBackground.TabIndex = 4;
            this.pnlBackground.MouseLeave += new System.EventHandler(this.pnlBackground_MouseLeave);
            this.pnlBackground.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBackground_Paint);
            this.pnlBackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBackground_MouseDown);
            this.pnlBackground.MouseHover += new System.EventHandler(this.pnlBackground_MouseHover);
            this.pnlBackground.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBackground_MouseUp);
            // 
            // lbText
            // 
            this.lbText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lbText.AutoSize = true;
            this.lbText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbText.ForeColor = System.Drawing.Color.DimGray;
            this.lbText.Location = new System.Drawing.Point(27, 6);
            this.lbText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(36, 17);
            this.lbText.TabIndex = 6;
            this.lbText.Text = "Text";
            this.lbText.MouseLeave += new System.EventHandler(this.lbText_MouseLeave);
            this.lbText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbText_MouseDown);
            this.lbText.MouseHover += new System.EventHandler(this.lbText_MouseHover);
            this.lbText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbText_MouseUp);
            // 
            // picPicture
            // 
            this.picPicture.BackgroundImage = global::LanriRex.Properties.Resources.Book_Small;
            this.picPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picPicture.Location = new System.Drawing.Point(1, 1);
            this.picPicture.Margin = new System.Windows.Forms.Padding(4);
            this.picPicture.Name = "picPicture";
            this.picPicture.Size = new System.Drawing.Size(24, 27);
            this.picPicture.TabIndex = 5;
            this.picPicture.TabStop = false;
            this.picPicture.MouseLeave += new System.EventHandler(this.picPicture_MouseLeave);
            this.picPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPicture_MouseDown);
            this.picPicture.MouseHover += new System.EventHandler(this.picPicture_MouseHover);
            this.picPicture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picPicture_MouseUp);
            // 
            // lbShortCut
            // 
            this.lbShortCut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbShortCut.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbShortCut.ForeColor = System.Drawing.Color.Gray;
            this.lbShortCut.Location = new System.Drawing.Point(167, 6);
            this.lbShortCut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbShortCut.Name = "lbShortCut";
            this.lbShortCut.Size = new System.Drawing.Size(93, 16);
            this.lbShortCut.TabIndex = 4;
            this.lbShortCut.Text = "Ctr+Shift+C";
            this.lbShortCut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbShortCut.MouseLeave += new System.EventHandler(this.lbShortCut_MouseLeave);
            this.lbShortCut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbShortCut_MouseDown);
            this.lbShortCut.MouseHover += new System.EventHandler(this.lbShortCut_MouseHover);
            this.lbShortCut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbShortCut_MouseUp);
            // 
            // ShortCutItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlBackground);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShortCutItem";
            this.Size = new System.Drawing.Size(267, 32);
            this.Click += new System.EventHandler(this.ShortCutItem_Click);
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.Label lbShortCut;
        private System.Windows.Forms.PictureBox picPicture;
        private System.Windows.Forms.Label lbText;

    }
}
