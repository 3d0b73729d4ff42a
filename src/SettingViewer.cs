/*
 * Shows and edits saved settings: the starting Bible version, the order of the version list and
 * two zoom levels. The constructor wires the combos' Escape and close events and calls
 * LoadSetting, which fills the controls from RegistryManager and the version store in Functions.
 * Edits change only the controls and two key lists kept parallel to them. Nothing is written until
 * Save, which sends each value back through RegistryManager and, when the order changed, rebuilds
 * the store and refills the lists. lbStatus reports the last save and is cleared by any later
 * edit.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace LanriRex
{
    /// <summary>
    /// Settings page hosted by GeneralForm: the version the drop-downs start on, the order of the
    /// version list, and the zoom of new Bible viewers and note popups. The values are read from
    /// RegistryManager when the page is built and written back by Save.
    /// </summary>
    public class SettingViewer : System.Windows.Forms.UserControl
    {
        #region Declarations
        /// <summary>
        /// Raised with this page as sender when Escape is pressed anywhere on the page or inside
        /// one of the combos.
        /// </summary>
        public EventHandler OnBody_Escape;

        /// <summary>
        /// The zoom steps, in the order of the zoom combo items: index = (zoom - 60) / 20.
        /// </summary>
        private static readonly int[] ZOOM_VALUES = { 60, 80, 100, 120, 140, 160 };

        /// <summary>
        /// Version keys ("LIB_TT") at the same index as the items of cbxBibleVersion.
        /// </summary>
        private List<string> m_VersionNames = new List<string>();
        /// <summary>
        /// Version keys at the same index as the items of lstOrderVersion; moved together with them.
        /// </summary>
        private List<string> m_OrderNames = new List<string>();

        /// <summary>
        /// These three are only stored for the hosts that read them; nothing on the page uses them.
        /// </summary>
        private int m_Zoom = 100;
        private bool m_LeftBlankVisible = false;
        private int m_OpenWindowType = 0;
        #endregion

        #region Construct & Destructor
        public SettingViewer()
        {
            InitializeComponent();

            // BlankComboBox takes Escape and Ctrl+W itself, so they are passed on from here.
            cbxBibleVersion.OnBody_Escape += new EventHandler(this.Body_Escape);
            cbxBibleZoom.OnBody_Escape += new EventHandler(this.Body_Escape);
            cbxSeeMoreZoom.OnBody_Escape += new EventHandler(this.Body_Escape);
            cbxBibleVersion.OnClose_Click += new EventHandler(this.Close_Click);
            cbxBibleZoom.OnClose_Click += new EventHandler(this.Close_Click);
            cbxSeeMoreZoom.OnClose_Click += new EventHandler(this.Close_Click);

            // Filling the controls selects combo items, which raises SelectedIndexChanged into
            // Setting_Changed. That handler only clears lbStatus, so loading here has no other
            // side effect.
            LoadSetting();
        }
        #endregion

        #region Properties
        public string Title
        {
            // Fixed text, the same as the lbTitle label set in InitializeComponent.
            get { return "Thiết Lập Chương Trình"; }
        }

        public string ShortTitle
        {
            get { return "Thiết Lập"; }
        }

        public int PageType
        {
            get { return (int)TypeAndStore.PAGE_VIEWER_TYPE.STG; }
        }

        /// <summary>
        /// Zoom of this page itself; kept for the window functions, it changes nothing shown.
        /// </summary>
        public int Zoom
        {
            get { return m_Zoom; }
            set { m_Zoom = value; }
        }

        public bool LeftBlankVisible
        {
            get { return m_LeftBlankVisible; }
            set { m_LeftBlankVisible = value; }
        }

        public int OpenWindowType
        {
            get { return m_OpenWindowType; }
            set { m_OpenWindowType = value; }
        }

        /// <summary>
        /// Key of the version chosen in cbxBibleVersion ("" when none); setting it picks that item.
        /// </summary>
        public string CurrentBibleVersion
        {
            get
            {
                int index = cbxBibleVersion.SelectedIndex;
                // No selection (-1) or an index past m_VersionNames gives "", and Save then skips
                // writing the version.
                return (index >= 0 && index < m_VersionNames.Count ? m_VersionNames[index] : "");
            }
            set
            {
                // Falls back to "LIB_TT", then to the first item. With an empty list the index
                // stays -1, which clears the selection. Example: "PRI_X" is not loaded and the
                // list is [LIB_BDM, LIB_TT], so index 1 is chosen.
                int index = m_VersionNames.IndexOf(value);
                if (index < 0)
                    index = m_VersionNames.IndexOf("LIB_TT");
                if (index < 0 && m_VersionNames.Count > 0)
                    index = 0;
                cbxBibleVersion.SelectedIndex = index;
            }
        }

        /// <summary>
        /// The keys of lstOrderVersion from top to bottom, separated by commas.
        /// </summary>
        public string OrderBibleVersion
        {
            // Built from m_OrderNames, so it already reflects moves made with btnUp and btnDown
            // before any Save; an empty list gives "".
            get { return string.Join(",", m_OrderNames.ToArray()); }
        }

        public int BibleZoom
        {
            // No selection reads as 100; see GetZoom.
            get { return GetZoom(cbxBibleZoom); }
            set { SetZoom(cbxBibleZoom, value); }
        }

        public int SeeMoreZoom
        {
            get { return GetZoom(cbxSeeMoreZoom); }
            set { SetZoom(cbxSeeMoreZoom, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the saved values: the versions of the store in its order and the registry values.
        /// </summary>
        public void LoadSetting()
        {
            // Each step selects combo items, and a changed selection clears lbStatus through
            // Setting_Changed. The explicit reset at the end covers the case where no selection
            // changed.
            LoadBibleVersion(RegistryManager.GetCurrentBibleVersion());
            BibleZoom = RegistryManager.GetBibleZoom();
            SeeMoreZoom = RegistryManager.GetSeeMoreZoom();
            lbStatus.Text = "";
        }

        /// <summary>
        /// Writes the shown values through RegistryManager. When the order differs from the version
        /// store, the store is rebuilt so the next drop-down lists the new order. False when a value
        /// could not be written.
        /// </summary>
        public bool Save()
        {
            // &= on bool does not short-circuit, so every later write is still attempted after one
            // fails; result only records that something failed.
            bool result = true;
            string version = CurrentBibleVersion;
            if (version.Length > 0)
                result &= RegistryManager.SetCurrentBibleVersion(version);

            string order = OrderBibleVersion;
            // The order is written only when it differs from the store's current order, e.g.
            // "LIB_TT,LIB_BDM" against "LIB_BDM,LIB_TT". An unchanged or empty order writes
            // nothing.
            string storeOrder = string.Join(",", Functions.GetAllBibleVersionName().ToArray());
            if (order.Length > 0 && order != storeOrder)
            {
                if (RegistryManager.SetOrderBibleVersion(order))
                {
                    // Rebuilds the store from the new order, then refills both controls from it.
                    // The version read earlier is passed in, so the combo keeps the same choice.
                    Functions.InitBibleVersionStore();
                    LoadBibleVersion(version);
                }
                else
                {
                    result = false;
                }
            }

            result &= RegistryManager.SetBibleZoom(BibleZoom);
            result &= RegistryManager.SetSeeMoreZoom(SeeMoreZoom);

            // Set after the reload above, because the selection it makes clears lbStatus through
            // Setting_Changed; a message set earlier would be wiped.
            lbStatus.Text = (result ? "Đã lưu thiết lập." : "Không lưu được thiết lập.");
            return result;
        }

        /// <summary>
        /// Moves the selected version of lstOrderVersion one place up; false when it cannot move.
        /// </summary>
        public bool MoveVersionUp()
        {
            // With no selection SelectedIndex is -1 and MoveVersion returns false. Moving the top
            // item up gives a target of -1, which also fails.
            return MoveVersion(lstOrderVersion.SelectedIndex, lstOrderVersion.SelectedIndex - 1);
        }

        /// <summary>
        /// Moves the selected version of lstOrderVersion one place down; false when it cannot move.
        /// </summary>
        public bool MoveVersionDown()
        {
            return MoveVersion(lstOrderVersion.SelectedIndex, lstOrderVersion.SelectedIndex + 1);
        }

        public void DocumentFocus()
        {
            cbxBibleVersion.Focus();
        }
        #endregion

        #region Functions
        /// <summary>
        /// Fills the version combo and the order list from the version store and picks the version.
        /// </summary>
        private void LoadBibleVersion(string currentVersion)
        {
            // Remembers the key selected in the order list before the lists are cleared, so the
            // same version is selected again after refilling even if it moved. A key that is no
            // longer present gives -1, which means no selection.
            string selected = (lstOrderVersion.SelectedIndex >= 0 ? m_OrderNames[lstOrderVersion.SelectedIndex] : "");
            m_VersionNames = Functions.GetAllBibleVersionName();
            // Texts pair with names by index; a missing or empty text falls back to the key
            // itself.
            List<string> texts = Functions.GetAllBibleVersionText();

            cbxBibleVersion.Items.Clear();
            lstOrderVersion.Items.Clear();
            // m_OrderNames is filled item by item as its own list, so moving items in the order
            // list never reorders m_VersionNames or the combo mapping.
            m_OrderNames.Clear();
            for (int i = 0; i < m_VersionNames.Count; i++)
            {
                string text = (i < texts.Count && texts[i].Length > 0 ? texts[i] : m_VersionNames[i]);
                cbxBibleVersion.Items.Add(text);
                lstOrderVersion.Items.Add(text);
                m_OrderNames.Add(m_VersionNames[i]);
            }
            CurrentBibleVersion = currentVersion;
            lstOrderVersion.SelectedIndex = m_OrderNames.IndexOf(selected);
        }

        private bool MoveVersion(int from, int to)
        {
            // Both indexes must fall inside the list; otherwise nothing changes.
            if (from < 0 || to < 0 || from >= m_OrderNames.Count || to >= m_OrderNames.Count)
                return false;

            // The key and the list item move together, so m_OrderNames stays parallel to
            // lstOrderVersion. Example: in [A,B,C] with C selected, moving up goes from 2 to 1 and
            // gives [A,C,B] with C still selected, so a second click moves C again.
            string name = m_OrderNames[from];
            object item = lstOrderVersion.Items[from];
            m_OrderNames.RemoveAt(from);
            lstOrderVersion.Items.RemoveAt(from);
            m_OrderNames.Insert(to, name);
            lstOrderVersion.Items.Insert(to, item);
            lstOrderVersion.SelectedIndex = to;
            lbStatus.Text = "";
            return true;
        }

        private static int GetZoom(ComboBox cbx)
        {
            int index = cbx.SelectedIndex;
            // No selection, or one outside the six steps, reads as 100.
            return (index >= 0 && index < ZOOM_VALUES.Length ? ZOOM_VALUES[index] : 100);
        }

        /// <summary>
        /// Picks the step of the zoom; a value off the steps takes the nearest one.
        /// </summary>
        private static void SetZoom(ComboBox cbx, int zoom)
        {
            // Adding 10 before dividing by 20 rounds to the nearest step, halves upward. 110 gives
            // 60/20 = 3 (120) and 105 gives 55/20 = 2 (100). Anything below 60 is forced to index
            // 0, and 200 gives 7, which is clamped to 5 (160).
            int index = (zoom - 60 + 10) / 20;
            if (zoom < 60)
                index = 0;
            if (index >= ZOOM_VALUES.Length)
                index = ZOOM_VALUES.Length - 1;
            cbx.SelectedIndex = index;
        }
        #endregion

        #region Events
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Catches Escape before the focused child handles it and consumes it; handlers then
            // receive null EventArgs.
            if (keyData == Keys.Escape)
            {
                Body_Escape(this, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Body_Escape(object sender, EventArgs e)
        {
            if (this.OnBody_Escape != null)
                this.OnBody_Escape(this, e);
        }

        /// <summary>
        /// Ctrl+W taken by a combo closes the hosting window, as it does elsewhere on the page.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            // FindForm returns null while the page is not on a form, and then nothing happens.
            Form form = this.FindForm();
            if (form != null)
                form.Close();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveVersionUp();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveVersionDown();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            // Wired to the three combos' SelectedIndexChanged, so the last save message disappears
            // as soon as a value changes and never describes unsaved edits.
            lbStatus.Text = "";
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Data members
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbBibleVersion;
        private BlankComboBox cbxBibleVersion;
        private System.Windows.Forms.Label lbOrderVersion;
        private System.Windows.Forms.ListBox lstOrderVersion;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Label lbBibleZoom;
        private BlankComboBox cbxBibleZoom;
        private System.Windows.Forms.Label lbSeeMoreZoom;
        private BlankComboBox cbxSeeMoreZoom;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lbStatus;
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbBibleVersion = new System.Windows.Forms.Label();
            this.cbxBibleVersion = new LanriRex.BlankComboBox();
            this.lbOrderVersion = new System.Windows.Forms.Label();
            this.lstOrderVersion = new System.Windows.Forms.ListBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.lbBibleZoom = new System.Windows.Forms.Label();
            this.cbxBibleZoom = new LanriRex.BlankComboBox();
            this.lbSeeMoreZoom = new System.Windows.Forms.Label();
            this.cbxSeeMoreZoom = new LanriRex.BlankComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.lbStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.ForeColor = System.Drawing.Color.DimGray;
            this.lbTitle.Location = new System.Drawing.Point(12, 12);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(170, 16);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Thiết Lập Chương Trình";
            // 
            // lbBibleVersion
            // 
            this.lbBibleVersion.AutoSize = true;
            this.lbBibleVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBibleVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lbBibleVersion.Location = new System.Drawing.Point(12, 47);
            this.lbBibleVersion.Name = "lbBibleVersion";
            this.lbBibleVersion.Size = new System.Drawing.Size(105, 13);
            this.lbBibleVersion.TabIndex = 1;
            this.lbBibleVersion.Text = "Phiên Bản Hiện Tại:";
            // 
            // cbxBibleVersion
            // 
            this.cbxBibleVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBibleVersion.FormattingEnabled = true;
            this.cbxBibleVersion.Location = new System.Drawing.Point(140, 44);
            this.cbxBibleVersion.Name = "cbxBibleVersion";
            this.cbxBibleVersion.Size = new System.Drawing.Size(220, 21);
            this.cbxBibleVersion.TabIndex = 2;
            this.cbxBibleVersion.SelectedIndexChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // lbOrderVersion
            // 
            this.lbOrderVersion.AutoSize = true;
            this.lbOrderVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOrderVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lbOrderVersion.Location = new System.Drawing.Point(12, 77);
            this.lbOrderVersion.Name = "lbOrderVersion";
            this.lbOrderVersion.Size = new System.Drawing.Size(100, 13);
            this.lbOrderVersion.TabIndex = 3;
            this.lbOrderVersion.Text = "Thứ Tự Phiên Bản:";
            // 
            // lstOrderVersion
            // 
            this.lstOrderVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstOrderVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lstOrderVersion.FormattingEnabled = true;
            this.lstOrderVersion.IntegralHeight = false;
            this.lstOrderVersion.Location = new System.Drawing.Point(140, 74);
            this.lstOrderVersion.Name = "lstOrderVersion";
            this.lstOrderVersion.Size = new System.Drawing.Size(220, 140);
            this.lstOrderVersion.TabIndex = 4;
            // 
            // btnUp
            // 
            this.btnUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUp.ForeColor = System.Drawing.Color.DimGray;
            this.btnUp.Location = new System.Drawing.Point(366, 74);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(60, 23);
            this.btnUp.TabIndex = 5;
            this.btnUp.Text = "Lên";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDown.ForeColor = System.Drawing.Color.DimGray;
            this.btnDown.Location = new System.Drawing.Point(366, 103);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(60, 23);
            this.btnDown.TabIndex = 6;
            this.btnDown.Text = "Xuống";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // lbBibleZoom
            // 
            this.lbBibleZoom.AutoSize = true;
            this.lbBibleZoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBibleZoom.ForeColor = System.Drawing.Color.DimGray;
            this.lbBibleZoom.Location = new System.Drawing.Point(12, 229);
            this.lbBibleZoom.Name = "lbBibleZoom";
            this.lbBibleZoom.Size = new System.Drawing.Size(105, 13);
            this.lbBibleZoom.TabIndex = 7;
            this.lbBibleZoom.Text = "Cỡ Chữ Kinh Thánh:";
            // 
            // cbxBibleZoom
            // 
            this.cbxBibleZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBibleZoom.FormattingEnabled = true;
            this.cbxBibleZoom.Items.AddRange(new object[] {
            "60%",
            "80%",
            "100%",
            "120%",
            "140%",
            "160%"});
            this.cbxBibleZoom.Location = new System.Drawing.Point(140, 226);
            this.cbxBibleZoom.Name = "cbxBibleZoom";
            this.cbxBibleZoom.Size = new System.Drawing.Size(100, 21);
            this.cbxBibleZoom.TabIndex = 8;
            this.cbxBibleZoom.SelectedIndexChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // lbSeeMoreZoom
            // 
            this.lbSeeMoreZoom.AutoSize = true;
            this.lbSeeMoreZoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSeeMoreZoom.ForeColor = System.Drawing.Color.DimGray;
            this.lbSeeMoreZoom.Location = new System.Drawing.Point(12, 256);
            this.lbSeeMoreZoom.Name = "lbSeeMoreZoom";
            this.lbSeeMoreZoom.Size = new System.Drawing.Size(103, 13);
            this.lbSeeMoreZoom.TabIndex = 9;
            this.lbSeeMoreZoom.Text = "Cỡ Chữ Chú Thích:";
            // 
            // cbxSeeMoreZoom
            // 
            this.cbxSeeMoreZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSeeMoreZoom.FormattingEnabled = true;
            this.cbxSeeMoreZoom.Items.AddRange(new object[] {
            "60%",
            "80%",
            "100%",
            "120%",
            "140%",
            "160%"});
            this.cbxSeeMoreZoom.Location = new System.Drawing.Point(140, 253);
            this.cbxSeeMoreZoom.Name = "cbxSeeMoreZoom";
            this.cbxSeeMoreZoom.Size = new System.Drawing.Size(100, 21);
            this.cbxSeeMoreZoom.TabIndex = 10;
            this.cbxSeeMoreZoom.SelectedIndexChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.DimGray;
            this.btnSave.Location = new System.Drawing.Point(285, 290);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Lưu";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbStatus.ForeColor = System.Drawing.Color.DimGray;
            this.lbStatus.Location = new System.Drawing.Point(12, 296);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(0, 13);
            this.lbStatus.TabIndex = 12;
            // 
            // SettingViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbBibleVersion);
            this.Controls.Add(this.cbxBibleVersion);
            this.Controls.Add(this.lbOrderVersion);
            this.Controls.Add(this.lstOrderVersion);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.lbBibleZoom);
            this.Controls.Add(this.cbxBibleZoom);
            this.Controls.Add(this.lbSeeMoreZoom);
            this.Controls.Add(this.cbxSeeMoreZoom);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lbStatus);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SettingViewer";
            this.Size = new System.Drawing.Size(440, 330);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
