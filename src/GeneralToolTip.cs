namespace LanriRex
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// ToolTip drawn by hand, so its BackColor and ForeColor are used even when visual styles
    /// would otherwise draw the system look.
    /// </summary>
    public class GeneralToolTip : ToolTip
    {
        public GeneralToolTip()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The event args carry the tooltip's BackColor and ForeColor, so the default drawing
        /// steps already use them.
        /// </summary>
        private void GeneralToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }

        private void InitializeComponent()
        {
            this.OwnerDraw = true;
            this.Draw += new DrawToolTipEventHandler(this.GeneralToolTip_Draw);
        }
    }
}
