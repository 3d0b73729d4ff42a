/*
 * A 16-by-16 toggle button that shows one of two images for the maximized state. On a click it
 * flips that state and calls the single handler stored in OnMaximize_Click. Setting Maximize
 * changes the state and the image without calling the handler. Each repaint of the inner button
 * also calls Functions.DrawBorder with the button's size.
 */
namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MaximizeButton : UserControl
    {
        /// <summary>
        /// This is a plain delegate field, not an event, so assigning it replaces any earlier
        /// handler; while it is null, clicks do nothing.
        /// </summary>
        public EventHandler OnMaximize_Click;
        private IContainer components;
        private Button btnClick;
        private ToolTip toolTip;
        /// <summary>
        /// Starts true to match the Normal image set in InitializeComponent.
        /// </summary>
        private bool m_Maximized = true;
        private string m_ToolTipText = "";

        public MaximizeButton()
        {
            this.InitializeComponent();
        }

        public string ToolTipText
        {
            get
            {
                return this.m_ToolTipText;
            }
            set
            {
                this.m_ToolTipText = value;
                // The one ToolTip of the control takes the new text.
                this.toolTip.SetToolTip(this.btnClick, this.m_ToolTipText);
            }
        }

        public bool Maximize
        {
            get
            {
                return this.m_Maximized;
            }
            set
            {
                this.m_Maximized = value;
                // True shows Normal and false shows Maximize, the same mapping the click handler
                // uses.
                if (this.m_Maximized)
                {
                    this.btnClick.BackgroundImage = Properties.Resources.Normal;
                }
                else
                {
                    this.btnClick.BackgroundImage = Properties.Resources.Maximize;
                }
            }
        }

        private void btnClick_Click(object sender, EventArgs e)
        {
            // With no handler attached, a click leaves both the state and the image unchanged.
            if (this.OnMaximize_Click != null)
            {
                this.m_Maximized = !this.m_Maximized;
                if (this.m_Maximized)
                {
                    this.btnClick.BackgroundImage = Properties.Resources.Normal;
                }
                else
                {
                    this.btnClick.BackgroundImage = Properties.Resources.Maximize;
                }
                // The handler runs after the flip, so reading Maximize inside it gives the new
                // state.
                this.OnMaximize_Click(this, e);
            }
        }

        private void btnClick_Paint(object sender, PaintEventArgs e)
        {
            Functions.DrawBorder(e.Graphics, this.btnClick.Width, this.btnClick.Height);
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
            this.components = new Container();
            this.btnClick = new Button();
            this.toolTip = new ToolTip(this.components);
            base.SuspendLayout();
            this.btnClick.AutoSize = true;
            this.btnClick.BackColor = Color.Transparent;
            this.btnClick.BackgroundImage = Properties.Resources.Normal;
            this.btnClick.BackgroundImageLayout = ImageLayout.Center;
            this.btnClick.Dock = DockStyle.Fill;
            this.btnClick.FlatAppearance.BorderColor = Color.Silver;
            this.btnClick.FlatAppearance.BorderSize = 0;
            this.btnClick.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnClick.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnClick.FlatStyle = FlatStyle.Flat;
            this.btnClick.Font = new Font("Corbel", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnClick.Location = new Point(0, 0);
            this.btnClick.Name = "btnClick";
            this.btnClick.Size = new Size(0x10, 0x10);
            this.btnClick.TabIndex = 0;
            this.btnClick.TextAlign = ContentAlignment.TopCenter;
            this.btnClick.UseVisualStyleBackColor = false;
            this.btnClick.Paint += new PaintEventHandler(this.btnClick_Paint);
            this.btnClick.Click += new EventHandler(this.btnClick_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btnClick);
            base.Name = "MaximizeButton";
            base.Size = new Size(0x10, 0x10);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
