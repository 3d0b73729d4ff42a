namespace LanriRex
{
    partial class GeneralItem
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.picPicture = new System.Windows.Forms.PictureBox();
            this.lbTitleText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // picPicture
            // 
            this.picPicture.BackColor = System.Drawing.Color.Transparent;
            this.picPicture.Location = new System.Drawing.Point(3, 2);
            this.picPicture.Name = "picPicture";
            this.picPicture.Size = new System.Drawing.Size(16, 16);
            this.picPicture.TabIndex = 5;
            this.picPicture.TabStop = false;
            this.picPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPicture_MouseDown);
            this.picPicture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picPicture_MouseUp);
            // 
            // lbTitleText
            // 
            this.lbTitleText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTitleText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitleText.Location = new System.Drawing.Point(20, 4);
            this.lbTitleText.Name = "lbTitleText";
            this.lbTitleText.Size = new System.Drawing.Size(233, 13);
            this.lbTitleText.TabIndex = 4;
            this.lbTitleText.Text = "Tiêu Đề";
            this.lbTitleText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbTitleText_MouseDown);
            this.lbTitleText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbTitleText_MouseUp);
            // 
            // GeneralItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picPicture);
            this.Controls.Add(this.lbTitleText);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "GeneralItem";
            this.Size = new System.Drawing.Size(256, 21);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GeneralItem_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GeneralItem_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picPicture)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picPicture;
        private System.Windows.Forms.Label lbTitleText;
    }
}
