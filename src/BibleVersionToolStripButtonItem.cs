namespace LanriRex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Version picker shown in a GeneralToolStripDropDown: one button per version of the store,
    /// stacked, with the current one framed in red. A click raises OnItem_Click with this control
    /// as sender; read ItemVersionIndex and ItemText in the handler.
    /// </summary>
    public class BibleVersionToolStripButtonItem : UserControl
    {
        public EventHandler OnItem_Click;

        private const int ITEM_HEIGHT = 22;
        private const int MINIMUM_WIDTH = 150;

        private IContainer components;
        private ToolStrip tspBibleVersion;
        /// <summary>
        /// Store keys of the listed versions, indexed by each button's ButtonIndex.
        /// </summary>
        private List<string> m_VersionNames = new List<string>();
        private string m_ItemVersionIndex = "";
        private string m_ItemText = "";

        public BibleVersionToolStripButtonItem()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Store key of the current version, for example "LIB_TT". Set it before
        /// LoadAllBibleVersion to choose which entry is marked.
        /// </summary>
        public string ItemVersionIndex
        {
            get
            {
                return this.m_ItemVersionIndex;
            }
            set
            {
                this.m_ItemVersionIndex = value;
            }
        }

        /// <summary>
        /// Display text of the version last marked or picked.
        /// </summary>
        public string ItemText
        {
            get
            {
                return this.m_ItemText;
            }
        }

        /// <summary>
        /// Rebuilds the list from the version store in its order and resizes this control to fit,
        /// widest text included.
        /// </summary>
        public void LoadAllBibleVersion()
        {
            List<string> names = Functions.GetAllBibleVersionName();
            List<string> texts = Functions.GetAllBibleVersionText();
            List<string> toolTips = Functions.GetAllBibleVersionToolTip();

            this.tspBibleVersion.SuspendLayout();
            this.tspBibleVersion.Items.Clear();
            this.m_VersionNames = names;

            int width = MINIMUM_WIDTH;
            for (int i = 0; i < names.Count; i++)
            {
                BlankToolStripButton button = new BlankToolStripButton();
                button.AutoSize = false;
                button.AutoToolTip = false;
                button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                button.Margin = new Padding(1);
                button.TextAlign = ContentAlignment.MiddleLeft;
                button.Text = (i < texts.Count) ? texts[i] : names[i];
                button.ToolTipText = (i < toolTips.Count) ? toolTips[i] : button.Text;
                button.ButtonIndex = i;
                button.ButtonSeleted = (names[i] == this.m_ItemVersionIndex);
                if (button.ButtonSeleted)
                {
                    this.m_ItemText = button.Text;
                }
                button.Click += new EventHandler(this.Button_Click);
                width = Math.Max(width, TextRenderer.MeasureText(button.Text, this.tspBibleVersion.Font).Width + 20);
                this.tspBibleVersion.Items.Add(button);
            }
            foreach (ToolStripItem item in this.tspBibleVersion.Items)
            {
                item.Size = new Size(width, ITEM_HEIGHT);
            }
            this.tspBibleVersion.ResumeLayout(false);

            // 2 for each item's margin, plus the strip's padding and a little slack so nothing
            // falls into an overflow.
            this.Size = new Size(width + this.tspBibleVersion.Padding.Horizontal + 2,
                                 names.Count * (ITEM_HEIGHT + 2) + this.tspBibleVersion.Padding.Vertical + 4);
        }

        /// <summary>
        /// Marks the clicked version, keeps its key and text, then notifies the owner.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            BlankToolStripButton clicked = (BlankToolStripButton)sender;
            this.m_ItemVersionIndex = this.m_VersionNames[clicked.ButtonIndex];
            this.m_ItemText = clicked.Text;
            foreach (ToolStripItem item in this.tspBibleVersion.Items)
            {
                ((BlankToolStripButton)item).ButtonSeleted = (item == clicked);
            }
            this.tspBibleVersion.Invalidate();
            if (this.OnItem_Click != null)
            {
                this.OnItem_Click(this, e);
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
            this.tspBibleVersion = new ToolStrip();
            base.SuspendLayout();
            this.tspBibleVersion.AutoSize = false;
            this.tspBibleVersion.BackColor = Color.White;
            this.tspBibleVersion.CanOverflow = false;
            this.tspBibleVersion.Dock = DockStyle.Fill;
            this.tspBibleVersion.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tspBibleVersion.ForeColor = Color.DimGray;
            this.tspBibleVersion.GripStyle = ToolStripGripStyle.Hidden;
            this.tspBibleVersion.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tspBibleVersion.Name = "tspBibleVersion";
            this.tspBibleVersion.Padding = new Padding(2);
            this.tspBibleVersion.RenderMode = ToolStripRenderMode.System;
            this.tspBibleVersion.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.Controls.Add(this.tspBibleVersion);
            base.Name = "BibleVersionToolStripButtonItem";
            base.Size = new Size(MINIMUM_WIDTH, ITEM_HEIGHT);
            base.ResumeLayout(false);
        }
    }
}
