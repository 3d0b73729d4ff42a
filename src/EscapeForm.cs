/*
 * Shows a small borderless, top-most hint window centered on screen. It closes itself after about
 * a second, fading out first, or closes at once when Escape is pressed. A one-second timer drives
 * a countdown in m_Stick; the first tick switches to 20 ms ticks, which lower the opacity and then
 * close the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace LanriRex
{
    public class EscapeForm : Form
    {
        #region " Constants "
        /// <summary>
        /// Số nguyên quy định thời gian hiển thị của form
        /// </summary>
        private const int DEFAULT_STICK = 5;
        #endregion
        #region " Members "
        /// <summary>
        /// Counts timer ticks down by one per tick; the form closes on the tick where it reaches 0.
        /// </summary>
        private int m_Stick = DEFAULT_STICK;
        private IContainer components;
        private Timer timerShow;
        #endregion
        #region " Initialize and Dispose "
        public EscapeForm()
        {
            InitializeComponent();
            CreateRegion();
            timerShow.Interval = 1000;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EscapeForm));
            this.timerShow = new Timer(this.components);
            this.SuspendLayout();
            this.timerShow.Enabled = true;
            this.timerShow.Tick += new EventHandler(this.timerShow_Tick);
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.BackgroundImage = Properties.Resources.Escape;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(440, 41);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "EscapeForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "EscapeForm";
            this.TopMost = true;
            this.Paint += new PaintEventHandler(this.EscapeForm_Paint);
            this.KeyDown += new KeyEventHandler(this.EscapeForm_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion
        #region " Paint method "
        private void EscapeForm_Paint(object sender, PaintEventArgs e)
        {
            DrawBorderForm();
        }
        #endregion
        #region " Events methods "
        private void timerShow_Tick(object sender, EventArgs e)
        {
            // Trace from 5: the first tick, after 1000 ms, sets a 20 ms interval. The ticks at 4
            // and 3 do nothing. The ticks at 2 and 1 lower opacity to 0.4. The tick at 0 lowers it
            // to 0.1, stops the timer and closes the form.
            if (m_Stick == 0)
            {
                this.Opacity -= 0.3;
                this.timerShow.Enabled = false;
                this.Close();
            }
            else if (m_Stick == DEFAULT_STICK)
                this.timerShow.Interval = 20;
            else if (m_Stick < 3)
                this.Opacity -= 0.3;
            m_Stick--;
        }
        private void EscapeForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The timer is stopped before closing so that no later tick acts on the closed
                // form.
                this.timerShow.Enabled = false;
                this.Close();
            }
        }
        #endregion
        #region " Private methods "
        /// <summary>
        /// Phương thức xây dựng vùng hiển thị của form là dạng Region
        /// </summary>
        private void CreateRegion()
        {
            this.Region = Functions.CreateRegion(ClientSize.Width, ClientSize.Height);
        }
        /// <summary>
        /// Phương thức xây dựng đường viền bên ngoài form
        /// </summary>
        private void DrawBorderForm()
        {
            Graphics g = CreateGraphics();
            Functions.DrawBorderForm(g, ClientSize.Width, ClientSize.Height, true);
            g.Dispose();
        }
        #endregion
    }
}
