/*
 * A search header strip that shows a title, a result count and right-aligned process, pause and
 * stop controls. It raises OnPause_Click, OnStop_Click and OnTitle_Click with this control as
 * sender. A single paused flag links the pause button, the stop button, SetPauseImage and IsPause.
 * Each of these updates the pause image, tooltip and process icon together so the flag and the
 * look stay in step. The owner reads IsPause, pushes Title and Result text, and toggles visibility
 * through the write-only properties.
 */
namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LanriRex.Properties;

    public class SearchTitle : UserControl
    {
        /// <summary>
        /// Each handler is raised only if it is non-null; with no handler attached, clicks on that
        /// item change nothing in the strip.
        /// </summary>
        public EventHandler OnPause_Click;
        public EventHandler OnStop_Click;
        public EventHandler OnTitle_Click;
        /// <summary>
        /// True means paused. It is flipped by the pause button, cleared by stop and set from
        /// SetPauseImage.
        /// </summary>
        private bool m_PauseClick;
        private System.ComponentModel.IContainer components;
        private ToolStripLabel blankProcessToolStripLabel;
        private ToolStripLabel blankToolStripLabel;
        private ToolStripLabel blankTitleToolStripLabel;
        private ToolStripButton pauseToolStripButton;
        private ToolStripLabel pictureTitleToolStripLabel;
        private ToolStripLabel numberResultToolStripLabel;
        private ToolStripLabel processToolStripLabel;
        private ToolStripLabel resultFoundToolStripLabel;
        private ToolStripButton stopToolStripButton;
        private ToolStripLabel titleToolStripLabel;
        private ToolStrip tspSearchTitle;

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
            this.tspSearchTitle = new ToolStrip();
            this.pictureTitleToolStripLabel = new ToolStripLabel();
            this.blankTitleToolStripLabel = new ToolStripLabel();
            this.titleToolStripLabel = new ToolStripLabel();
            this.blankToolStripLabel = new ToolStripLabel();
            this.numberResultToolStripLabel = new ToolStripLabel();
            this.resultFoundToolStripLabel = new ToolStripLabel();
            this.blankProcessToolStripLabel = new ToolStripLabel();
            this.pauseToolStripButton = new ToolStripButton();
            this.stopToolStripButton = new ToolStripButton();
            this.processToolStripLabel = new ToolStripLabel();
            this.tspSearchTitle.SuspendLayout();
            base.SuspendLayout();
            this.tspSearchTitle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tspSearchTitle.AutoSize = false;
            this.tspSearchTitle.BackColor = Color.Transparent;
            this.tspSearchTitle.Dock = DockStyle.None;
            this.tspSearchTitle.GripStyle = ToolStripGripStyle.Hidden;
            this.tspSearchTitle.ImageScalingSize = new Size(0x18, 0x18);
            this.tspSearchTitle.Items.AddRange(new ToolStripItem[] {
            this.pictureTitleToolStripLabel,
            this.blankTitleToolStripLabel,
            this.titleToolStripLabel,
            this.blankToolStripLabel,
            this.numberResultToolStripLabel,
            this.resultFoundToolStripLabel,
            this.blankProcessToolStripLabel,
            this.pauseToolStripButton,
            this.stopToolStripButton,
            this.processToolStripLabel});
            this.tspSearchTitle.Location = new Point(0, 0);
            this.tspSearchTitle.Name = "tspSearchTitle";
            this.tspSearchTitle.Padding = new Padding(2, 0, 0, 2);
            this.tspSearchTitle.RenderMode = ToolStripRenderMode.System;
            this.tspSearchTitle.Size = new Size(400, 30);
            this.tspSearchTitle.TabIndex = 4;
            this.pictureTitleToolStripLabel.AutoSize = false;
            this.pictureTitleToolStripLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pictureTitleToolStripLabel.Image = Resources.Result;
            this.pictureTitleToolStripLabel.ImageScaling = ToolStripItemImageScaling.None;
            this.pictureTitleToolStripLabel.Name = "pictureTitleToolStripLabel";
            this.pictureTitleToolStripLabel.Size = new Size(0x17, 0x17);
            this.blankTitleToolStripLabel.Name = "blankTitleToolStripLabel";
            this.blankTitleToolStripLabel.Size = new Size(10, 0x19);
            this.blankTitleToolStripLabel.Text = " ";
            this.titleToolStripLabel.AutoSize = false;
            this.titleToolStripLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.titleToolStripLabel.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.titleToolStripLabel.ForeColor = Color.DimGray;
            this.titleToolStripLabel.Image = Resources.Result;
            this.titleToolStripLabel.ImageScaling = ToolStripItemImageScaling.None;
            this.titleToolStripLabel.Name = "titleToolStripLabel";
            this.titleToolStripLabel.Size = new Size(80, 0x15);
            this.titleToolStripLabel.Text = "   ";
            this.titleToolStripLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.titleToolStripLabel.Click += new EventHandler(this.titleToolStripLabel_Click);
            this.blankToolStripLabel.Name = "blankToolStripLabel";
            this.blankToolStripLabel.Size = new Size(13, 0x19);
            this.blankToolStripLabel.Text = "  ";
            this.numberResultToolStripLabel.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numberResultToolStripLabel.ForeColor = Color.FromArgb(0xc0, 0, 0);
            this.numberResultToolStripLabel.Name = "numberResultToolStripLabel";
            this.numberResultToolStripLabel.Size = new Size(14, 0x19);
            this.numberResultToolStripLabel.Text = "0";
            this.resultFoundToolStripLabel.ForeColor = Color.DimGray;
            this.resultFoundToolStripLabel.Name = "resultFoundToolStripLabel";
            this.resultFoundToolStripLabel.Size = new Size(0x55, 0x19);
            this.resultFoundToolStripLabel.Text = "kết quả tìm thấy";
            this.blankProcessToolStripLabel.Name = "blankProcessToolStripLabel";
            this.blankProcessToolStripLabel.Size = new Size(10, 0x19);
            this.blankProcessToolStripLabel.Text = " ";
            this.pauseToolStripButton.Alignment = ToolStripItemAlignment.Right;
            this.pauseToolStripButton.AutoSize = false;
            this.pauseToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pauseToolStripButton.Image = Resources.Pause_Search;
            this.pauseToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            this.pauseToolStripButton.ImageTransparentColor = Color.Magenta;
            this.pauseToolStripButton.Margin = new Padding(0, 1, 0, 3);
            this.pauseToolStripButton.Name = "pauseToolStripButton";
            this.pauseToolStripButton.Size = new Size(0x18, 0x18);
            this.pauseToolStripButton.ToolTipText = "Tạm Ngừng Tìm Kiếm";
            this.pauseToolStripButton.Click += new EventHandler(this.pauseToolStripButton_Click);
            this.stopToolStripButton.Alignment = ToolStripItemAlignment.Right;
            this.stopToolStripButton.AutoSize = false;
            this.stopToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.stopToolStripButton.Image = Resources.Stop_Search;
            this.stopToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            this.stopToolStripButton.ImageTransparentColor = Color.Magenta;
            this.stopToolStripButton.Margin = new Padding(0, 1, 0, 3);
            this.stopToolStripButton.Name = "stopToolStripButton";
            this.stopToolStripButton.Size = new Size(0x18, 0x18);
            this.stopToolStripButton.ToolTipText = "Ngừng Tìm Kiếm";
            this.stopToolStripButton.Click += new EventHandler(this.stopToolStripButton_Click);
            this.processToolStripLabel.Alignment = ToolStripItemAlignment.Right;
            this.processToolStripLabel.AutoSize = false;
            this.processToolStripLabel.BackColor = Color.Transparent;
            this.processToolStripLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.processToolStripLabel.Image = Resources.Searching;
            this.processToolStripLabel.ImageScaling = ToolStripItemImageScaling.None;
            this.processToolStripLabel.ImageTransparentColor = Color.White;
            this.processToolStripLabel.Margin = new Padding(0, 1, 0, 3);
            this.processToolStripLabel.Name = "processToolStripLabel";
            this.processToolStripLabel.Size = new Size(0x18, 0x18);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLight;
            this.BackgroundImage = Resources.Background;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.Controls.Add(this.tspSearchTitle);
            base.Margin = new Padding(1);
            base.Name = "SearchTitle";
            base.Size = new Size(400, 30);
            this.tspSearchTitle.ResumeLayout(false);
            this.tspSearchTitle.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Read-only view of m_PauseClick, so the owner can test the state but must change it
        /// through SetPauseImage.
        /// </summary>
        public bool IsPause
        {
            get
            {
                return this.m_PauseClick;
            }
        }

        /// <summary>
        /// Shows or hides the icon and its spacer together, so the title does not keep a gap when
        /// the icon is gone.
        /// </summary>
        public bool ShowTitleImage
        {
            set
            {
                this.pictureTitleToolStripLabel.Visible = value;
                this.blankTitleToolStripLabel.Visible = value;
            }
        }

        public SearchTitle()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Covers only the three right-aligned items; the title and count labels stay visible.
        /// </summary>
        public bool VisibleAll
        {
            set
            {
                this.processToolStripLabel.Visible = value;
                this.pauseToolStripButton.Visible = value;
                this.stopToolStripButton.Visible = value;
            }
        }

        public bool VisibleProcess
        {
            set
            {
                this.processToolStripLabel.Visible = value;
            }
        }

        public bool VisiblePause
        {
            set
            {
                this.pauseToolStripButton.Visible = value;
            }
        }

        public bool VisibleStop
        {
            set
            {
                this.stopToolStripButton.Visible = value;
            }
        }

        /// <summary>
        /// The label has AutoSize off at 80 pixels wide, so longer titles may not fit.
        /// </summary>
        public string Title
        {
            set
            {
                this.titleToolStripLabel.Text = value;
            }
        }

        /// <summary>
        /// Stored as display text only; callers format the number themselves.
        /// </summary>
        public string Result
        {
            set
            {
                this.numberResultToolStripLabel.Text = value;
            }
        }

        /// <summary>
        /// The flag is flipped before the handler runs, so a handler reading IsPause sees the new
        /// state. Example: running (false), click, process icon hidden, play image shown, flag
        /// true, then OnPause_Click.
        /// </summary>
        private void pauseToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.OnPause_Click != null)
            {
                if (this.m_PauseClick)
                {
                    this.processToolStripLabel.Visible = true;
                    this.pauseToolStripButton.Image = Resources.Pause_Search;
                    this.pauseToolStripButton.ToolTipText = "Tạm Ngừng Tìm Kiếm";
                }
                else
                {
                    this.processToolStripLabel.Visible = false;
                    this.pauseToolStripButton.Image = Resources.Play_Search;
                    this.pauseToolStripButton.ToolTipText = "Tiếp Tục Tìm Kiếm";
                }
                this.m_PauseClick = !this.m_PauseClick;
                this.OnPause_Click(this, e);
            }
        }

        private void stopToolStripButton_Click(object sender, EventArgs e)
        {
            // Stop only takes effect when a handler is attached. It hides all three controls and
            // puts back the pause image and the running state for the next search.
            if (this.OnStop_Click != null)
            {
                this.stopToolStripButton.Visible = false;
                this.processToolStripLabel.Visible = false;
                this.pauseToolStripButton.Visible = false;
                this.pauseToolStripButton.Image = Resources.Pause_Search;
                this.pauseToolStripButton.ToolTipText = "Tạm Ngừng Tìm Kiếm";
                this.m_PauseClick = false;
                this.OnStop_Click(this, e);
            }
        }

        private void titleToolStripLabel_Click(object sender, EventArgs e)
        {
            if (this.OnTitle_Click != null)
            {
                this.OnTitle_Click(this, e);
            }
        }

        /// <summary>
        /// Sets the same look as a pause click but raises no event. Passing true shows the running
        /// look and makes IsPause false; passing false shows the paused look and makes IsPause
        /// true.
        /// </summary>
        public void SetPauseImage(bool pauseImage)
        {
            if (pauseImage)
            {
                this.processToolStripLabel.Visible = true;
                this.pauseToolStripButton.Image = Resources.Pause_Search;
                this.pauseToolStripButton.ToolTipText = "Tạm Ngừng Tìm Kiếm";
            }
            else
            {
                this.processToolStripLabel.Visible = false;
                this.pauseToolStripButton.Image = Resources.Play_Search;
                this.pauseToolStripButton.ToolTipText = "Tiếp Tục Tìm Kiếm";
            }
            this.m_PauseClick = !pauseImage;
        }
    }
}
