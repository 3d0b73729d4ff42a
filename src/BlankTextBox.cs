/*
 * A text box that keeps its text from being copied out. It drops right mouse button messages,
 * swaps the built-in edit menu for an empty one, consumes Ctrl+C and Ctrl+X, and clears its text
 * on double-click.
 */
namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class BlankTextBox : TextBox
    {
        private IContainer components;

        public BlankTextBox()
        {
            this.InitializeComponent();
            // An empty strip stands in for the built-in Cut/Copy/Paste menu whenever a context
            // menu is requested.
            base.ContextMenuStrip = new ContextMenuStrip();
        }

        public BlankTextBox(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            base.ContextMenuStrip = new ContextMenuStrip();
        }

        protected override void WndProc(ref Message msg)
        {
            // 0x204 and 0x205 are WM_RBUTTONDOWN and WM_RBUTTONUP, so a right-click never reaches
            // the base handler.
            if ((msg.Msg != 0x204) && (msg.Msg != 0x205))
            {
                base.WndProc(ref msg);
            }
        }

        private void BlankTextBox_DoubleClick(object sender, EventArgs e)
        {
            base.Text = "";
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
            this.DoubleClick += new EventHandler(this.BlankTextBox_DoubleClick);
            base.ResumeLayout(false);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks Ctrl+C and Ctrl+X as handled, so the text box never copies or
            // cuts; other keys go to the base.
            return ((keyData == (Keys.Control | Keys.C)) || (keyData == (Keys.Control | Keys.X)) || base.ProcessCmdKey(ref msg, keyData));
        }
    }
}
