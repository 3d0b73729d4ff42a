namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Drop-down that shows one control instead of menu items. It is set as a
    /// ToolStripDropDownButton's DropDown and relays its opening and closing, with itself as
    /// sender.
    /// </summary>
    public class GeneralToolStripDropDown : ToolStripDropDown
    {
        public EventHandler OnToolStripDropDown_Opening;
        public EventHandler OnToolStripDropDown_Closed;

        private IContainer components;
        private ToolStripControlHost m_ControlHost;

        public GeneralToolStripDropDown()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The hosted control; setting it replaces the previous one.
        /// </summary>
        public Control ControlItem
        {
            get
            {
                return (this.m_ControlHost != null) ? this.m_ControlHost.Control : null;
            }
            set
            {
                this.Items.Clear();
                this.m_ControlHost = new ToolStripControlHost(value);
                this.m_ControlHost.AutoSize = false;
                this.m_ControlHost.Margin = Padding.Empty;
                this.m_ControlHost.Padding = Padding.Empty;
                this.m_ControlHost.Size = value.Size;
                this.Items.Add(this.m_ControlHost);
            }
        }

        /// <summary>
        /// The hosted control may have resized itself since it was set, for example after a
        /// list was loaded, so the host takes its size again before the drop-down opens.
        /// </summary>
        private void GeneralToolStripDropDown_Opening(object sender, CancelEventArgs e)
        {
            if (this.m_ControlHost != null)
            {
                this.m_ControlHost.Size = this.m_ControlHost.Control.Size;
            }
            if (this.OnToolStripDropDown_Opening != null)
            {
                this.OnToolStripDropDown_Opening(this, e);
            }
        }

        private void GeneralToolStripDropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (this.OnToolStripDropDown_Closed != null)
            {
                this.OnToolStripDropDown_Closed(this, e);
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
            this.AutoSize = true;
            this.Padding = Padding.Empty;
            this.Opening += new CancelEventHandler(this.GeneralToolStripDropDown_Opening);
            this.Closed += new ToolStripDropDownClosedEventHandler(this.GeneralToolStripDropDown_Closed);
            base.ResumeLayout(false);
        }
    }
}
