/*
 * A flat, borderless 16x16 button whose only visible part is its background image. The image swaps
 * between Close and Close_Red as the mouse enters and leaves. The click is raised again as
 * OnClose_Click with the user control as sender.
 */
namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 16x16 close button: the Close icon, turning red while the mouse is over it. A click raises
    /// OnClose_Click with this control as sender.
    /// </summary>
    public class CloseButton : UserControl
    {
        public EventHandler OnClose_Click;
        private IContainer components;
        private Button btnClick;

        public CloseButton()
        {
            this.InitializeComponent();
        }

        private void btnClick_Click(object sender, EventArgs e)
        {
            if (this.OnClose_Click != null)
            {
                this.OnClose_Click(this, e);
            }
        }

        /// <summary>
        /// The flat style's transparent hover and press colours leave this image swap as the only
        /// hover feedback.
        /// </summary>
        private void btnClick_MouseEnter(object sender, EventArgs e)
        {
            this.btnClick.BackgroundImage = Properties.Resources.Close_Red;
        }

        private void btnClick_MouseLeave(object sender, EventArgs e)
        {
            this.btnClick.BackgroundImage = Properties.Resources.Close;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inner button fills the control, so the whole 16x16 area is clickable.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClick = new Button();
            base.SuspendLayout();
            this.btnClick.BackColor = Color.Transparent;
            this.btnClick.BackgroundImage = Properties.Resources.Close;
            this.btnClick.BackgroundImageLayout = ImageLayout.Center;
            this.btnClick.Dock = DockStyle.Fill;
            this.btnClick.FlatAppearance.BorderSize = 0;
            this.btnClick.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnClick.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnClick.FlatStyle = FlatStyle.Flat;
            this.btnClick.Location = new Point(0, 0);
            this.btnClick.Name = "btnClick";
            this.btnClick.Size = new Size(0x10, 0x10);
            this.btnClick.TabIndex = 0;
            this.btnClick.UseVisualStyleBackColor = false;
            this.btnClick.Click += new EventHandler(this.btnClick_Click);
            this.btnClick.MouseEnter += new EventHandler(this.btnClick_MouseEnter);
            this.btnClick.MouseLeave += new EventHandler(this.btnClick_MouseLeave);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btnClick);
            base.Name = "CloseButton";
            base.Size = new Size(0x10, 0x10);
            base.ResumeLayout(false);
        }
    }
}
