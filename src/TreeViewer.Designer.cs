namespace LanriRex
{
    partial class TreeViewer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vùng thành phần được tạo bởi Trình thiết kế Windows

        /// <summary> 
        /// Phương thức này dành cho hỗ trợ Trình thiết kế -không thay đổi nội dung của
        /// phương thức này bằng trình soạn thảo mã.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewer));
            this.ctxTreeMenu = new System.Windows.Forms.ContextMenu();
            this.miOpenNewTab = new System.Windows.Forms.MenuItem();
            this.miOpenDocument = new System.Windows.Forms.MenuItem();
            this.iltTreeNodeIcon = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // ctxTreeMenu
            // 
            this.ctxTreeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miOpenNewTab,
            this.miOpenDocument});
            // 
            // miOpenNewTab
            // 
            this.miOpenNewTab.Index = 0;
            this.miOpenNewTab.Text = "Mở Tab Mới";
            this.miOpenNewTab.Click += new System.EventHandler(this.miOpenNewTab_Click);
            // 
            // miOpenDocument
            // 
            this.miOpenDocument.Index = 1;
            this.miOpenDocument.Text = "Mở Cửa Sổ Mới";
            this.miOpenDocument.Click += new System.EventHandler(this.miOpenDocument_Click);
            // 
            // iltTreeNodeIcon
            // 
            this.iltTreeNodeIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltTreeNodeIcon.ImageStream")));
            this.iltTreeNodeIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.iltTreeNodeIcon.Images.SetKeyName(0, "Close_Bible.png");
            this.iltTreeNodeIcon.Images.SetKeyName(1, "Open_Bible.png");
            // 
            // TreeViewer
            // 
            this.AllowDrop = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DimGray;
            this.ImageIndex = 0;
            this.ImageList = this.iltTreeNodeIcon;
            this.ItemHeight = 24;
            this.LineColor = System.Drawing.Color.DimGray;
            this.SelectedImageIndex = 0;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenu ctxTreeMenu;
        private System.Windows.Forms.MenuItem miOpenNewTab;
        private System.Windows.Forms.MenuItem miOpenDocument;
        private System.Windows.Forms.ImageList iltTreeNodeIcon;
    }
}
