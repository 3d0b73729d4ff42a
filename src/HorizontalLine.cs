/*
 * Draws a two-tone horizontal rule: the normal background shows BackColor, and the Paint handler
 * fills only the lower half with LineBackColor. ResizeRedraw repaints the whole control on resize
 * so the split stays centred, and setting LineBackColor invalidates the control so the new colour
 * shows at once.
 */
namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Etched separator, normally 2 pixels high: the upper half shows BackColor and the lower
    /// half LineBackColor.
    /// </summary>
    public class HorizontalLine : UserControl
    {
        private IContainer components;
        private Color m_LineBackColor = Color.White;

        public HorizontalLine()
        {
            this.InitializeComponent();
        }

        public Color LineBackColor
        {
            get
            {
                return this.m_LineBackColor;
            }
            set
            {
                this.m_LineBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// With an odd height the extra row goes to the BackColor half.
        /// </summary>
        private void HorizontalLine_Paint(object sender, PaintEventArgs e)
        {
            // Height 2 gives top 1, so only row 1 is filled; height 3 gives top 2, leaving rows 0
            // and 1 in BackColor.
            int top = (this.Height + 1) / 2;
            // A new brush is made on each paint and disposed right after it.
            using (SolidBrush brush = new SolidBrush(this.m_LineBackColor))
            {
                e.Graphics.FillRectangle(brush, 0, top, this.Width, this.Height - top);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.Name = "HorizontalLine";
            base.ResizeRedraw = true;
            base.Size = new Size(100, 2);
            this.Paint += new PaintEventHandler(this.HorizontalLine_Paint);
            base.ResumeLayout(false);
        }
    }
}
