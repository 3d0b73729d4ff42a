namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Note colour palette: a row of 16x16 swatches. Clicking one makes its colour LableColor and
    /// raises OnColor_Click with this control as sender.
    /// </summary>
    public class ColorNoteItem : UserControl
    {
        public EventHandler OnColor_Click;

        private static readonly Color[] NOTE_COLORS = new Color[] {
            Color.Red, Color.Orange, Color.Gold, Color.Green,
            Color.DodgerBlue, Color.Blue, Color.Purple, Color.Brown };

        private IContainer components;
        /// <summary>
        /// Starts as the first swatch, the same red ColorItem shows before any pick.
        /// </summary>
        private Color m_LableColor = Color.Red;

        public ColorNoteItem()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The colour of the swatch last clicked.
        /// </summary>
        public Color LableColor
        {
            get
            {
                return this.m_LableColor;
            }
        }

        private void Color_Click(object sender, EventArgs e)
        {
            this.m_LableColor = ((Label)sender).BackColor;
            if (this.OnColor_Click != null)
            {
                this.OnColor_Click(this, e);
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
            for (int i = 0; i < NOTE_COLORS.Length; i++)
            {
                Label lbColor = new Label();
                lbColor.BackColor = NOTE_COLORS[i];
                lbColor.BorderStyle = BorderStyle.FixedSingle;
                lbColor.Cursor = Cursors.Hand;
                lbColor.Location = new Point(3 + (i * 20), 3);
                lbColor.Name = "lbColor" + i;
                lbColor.Size = new Size(0x10, 0x10);
                lbColor.Click += new EventHandler(this.Color_Click);
                base.Controls.Add(lbColor);
            }
            base.BackColor = Color.White;
            base.Name = "ColorNoteItem";
            base.Size = new Size(3 + (NOTE_COLORS.Length * 20) + 2, 22);
            base.ResumeLayout(false);
        }
    }
}
