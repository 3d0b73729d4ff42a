namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Toolbar text box of the Blank family: no edit menu, Ctrl+C and Ctrl+X swallowed, and a
    /// double-click empties it.
    /// </summary>
    public class BlankToolStripTextBox : ToolStripTextBox
    {
        public BlankToolStripTextBox()
        {
            this.InitializeComponent();
        }

        public BlankToolStripTextBox(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Clearing raises TextChanged, so owners see the box emptied as if typed.
        /// </summary>
        private void TextBox_DoubleClick(object sender, EventArgs e)
        {
            this.Text = "";
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks Ctrl+C and Ctrl+X handled, as BlankTextBox does.
            return ((keyData == (Keys.Control | Keys.C)) || (keyData == (Keys.Control | Keys.X)) || base.ProcessCmdKey(ref msg, keyData));
        }

        /// <summary>
        /// The box keeps the width its designer code gives it when its strip lays it out.
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            return new Size(this.Width, base.GetPreferredSize(constrainingSize).Height);
        }

        private void InitializeComponent()
        {
            // An empty strip replaces the built-in copy/paste menu.
            this.TextBox.ContextMenuStrip = new ContextMenuStrip();
            this.TextBox.DoubleClick += new EventHandler(this.TextBox_DoubleClick);
        }
    }
}
