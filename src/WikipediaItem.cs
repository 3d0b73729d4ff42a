/*
 * Shows one list row: an icon and a text label on a background panel, with a shared tooltip. A
 * mouse release on the panel, the icon or the label, or a click on the item's own top or bottom
 * pixel row, raises OnItem_Click. Hover and leave on those three children raise OnItem_Hover and
 * OnItem_Leave. ItemHighlight shades the panel and makes its Paint handler draw a border, and
 * ItemWvi picks one of two icon resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LanriRex
{
	/// <summary>
	/// Summary description for WikipediaItem.
	/// </summary>
	public class WikipediaItem :  System.Windows.Forms.UserControl
	{
	    // Declare to create event
        public EventHandler OnItem_Click;
		public EventHandler OnItem_Hover;
		public EventHandler OnItem_Leave;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlBackground;
		private System.Drawing.Pen m_Pen = new System.Drawing.Pen(Color.Gainsboro,1F);
		private bool m_Highlight = false;
		private System.Windows.Forms.PictureBox picPicture;
        private System.Windows.Forms.Label lbText;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Starts true to match the Wvi image that the designer puts on picPicture.
		/// </summary>
		private bool m_Wvi = true;

		// Constructor
        public WikipediaItem()
        {
            InitializeComponent();
		}

        // Properties

		public bool ItemWvi
		{
			get
			{
				return m_Wvi;
			}
			set
			{
				m_Wvi = value;
				// True shows the Wvi resource and false the Wen one; the image is reassigned even
				// when the value is unchanged.
				this.picPicture.BackgroundImage = m_Wvi ? LanriRex.Properties.Resources.Wvi : LanriRex.Properties.Resources.Wen; 
			}
		}
		public bool ItemHighlight
		{
			get
			{
				return m_Highlight;
			}
			set
			{
				// Nothing happens when the value is unchanged, so repeated sets cause no repaint.
				if (m_Highlight != value)
				{
					m_Highlight = value;
					if(m_Highlight)
					{
						this.pnlBackground.BackColor = Color.WhiteSmoke;
					}
					else
					{
						this.pnlBackground.BackColor = Color.White;
					}
					// Repainting the panel lets pnlBackground_Paint draw or omit the highlight
					// border.
					this.pnlBackground.Invalidate();
				}
			}
		}

		public string ItemToolTipText
		{
			set
			{
				// The one ToolTip of the item takes the new text; components disposes it.
				this.toolTip.SetToolTip(this.pnlBackground,value);
				this.toolTip.SetToolTip(this.picPicture,value);
				this.toolTip.SetToolTip(this.lbText,value);
			}
		}
		public string ItemText
		{
			get
			{
				return this.lbText.Text;
			}
			set
			{
				this.lbText.Text = value;
			}
		}
		/// <summary>
		/// Stored on lbText.Tag rather than in a field of its own.
		/// </summary>
		public object ItemTag
		{
			get
			{
				return this.lbText.Tag;
			}
			set
			{
				this.lbText.Tag = value;
			}
		}
		public bool ItemPictureVisible
		{
			get
			{
				return this.picPicture.Visible;
			}
			set
			{
				// Only an actual change moves the label and repaints.
				if (this.picPicture.Visible != value)
				{
					this.picPicture.Visible = value;
					// With the picture hidden the label moves to x = 1; shown, it goes back to the
					// designer's x = 24, beside the 18-pixel icon at x = 3.
					this.lbText.Location = value ? new Point(24,this.lbText.Location.Y) : new Point(1,this.lbText.Location.Y);
					this.Invalidate();
				}
			}
		}

		// Events

		private void WikipediaItem_Click(object sender, System.EventArgs e)
		{
			// The item is 26 pixels high and the panel covers y = 1 to 24, so a click on the top
			// or bottom pixel row lands here. This path passes plain EventArgs, while the child
			// handlers pass MouseEventArgs.
			Item_Click(e);
		}

        #region Panel Background

		private void pnlBackground_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draw border
			if (m_Highlight)
			{
				// Without highlight nothing is drawn, and only the panel's background colour
				// shows.
				Functions.DrawBorderHighlightItem(e.Graphics,pnlBackground.Width,pnlBackground.Height);
			}
		}
        private void pnlBackground_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
		/// <summary>
		/// The click fires on mouse-up from any button, so a right-button release also raises
		/// OnItem_Click; the hand cursor set on mouse-down is reset first.
		/// </summary>
		private void pnlBackground_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
			Item_Click(e);
        }
		private void pnlBackground_MouseHover(object sender, System.EventArgs e)
		{
			Item_Hover(e);
		}
		private void pnlBackground_MouseLeave(object sender, System.EventArgs e)
		{
			Item_Leave(e);
		}

		#endregion

        #region Picture

		private void picPicture_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}
		private void picPicture_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Cursor = Cursors.Default;
			Item_Click(e);
		}
		private void picPicture_MouseHover(object sender, System.EventArgs e)
		{
			Item_Hover(e);
		}
		private void picPicture_MouseLeave(object sender, System.EventArgs e)
		{
			Item_Leave(e);
		}

		#endregion

		#region Text

		private void lbText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}
		private void lbText_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Cursor = Cursors.Default;
			Item_Click(e);
		}
		private void lbText_MouseHover(object sender, System.EventArgs e)
		{
			Item_Hover(e);
		}
		/// <summary>
		/// Leave on the text label is forwarded like the panel's and the picture's.
		/// </summary>
		private void lbText_MouseLeave(object sender, System.EventArgs e)
		{
			Item_Leave(e);
		}

		#endregion

		#region Chapter and Shortcut

		private void lbShortCut_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}
		private void lbShortCut_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Cursor = Cursors.Default;
			Item_Click(e);
		}
		private void lbShortCut_MouseHover(object sender, System.EventArgs e)
		{
			Item_Hover(e);
		}
		private void lbShortCut_MouseLeave(object sender, System.EventArgs e)
		{

		}

		#endregion

		// Process Event

		private void Item_Click(EventArgs e)
		{
			// Each raiser checks for a handler and passes this control as sender with the
			// forwarded args, so handlers see the WikipediaItem, not the child that got the mouse
			// event.
			if(this.OnItem_Click != null) OnItem_Click(this,e);
		}
		private void Item_Hover(EventArgs e)
		{
			if(this.OnItem_Hover != null) OnItem_Hover(this,e);
		}
		private void Item_Leave(EventArgs e)
		{
			if(this.OnItem_Leave != null) OnItem_Leave(this,e);
		}

        #region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The ToolTip was created with components, so disposing components disposes it; m_Pen
			// is not in that container and is disposed by hand.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				m_Pen.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.lbText = new System.Windows.Forms.Label();
            this.picPicture = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBackground.BackColor = System.Drawing.Color.Transparent;
            this.pnlBackground.Controls.Add(this.lbText);
            this.pnlBackground.Controls.Add(this.picPicture);
            this.pnlBackground.Location = new System.Drawing.Point(0, 1);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(165, 24);
            this.pnlBackground.TabIndex = 4;
            this.pnlBackground.MouseLeave += new System.EventHandler(this.pnlBackground_MouseLeave);
            this.pnlBackground.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBackground_Paint);
            this.pnlBackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBackground_MouseDown);
            this.pnlBackground.MouseHover += new System.EventHandler(this.pnlBackground_MouseHover);
            this.pnlBackground.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBackground_MouseUp);
            // 
            // lbText
            // 
            this.lbText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbText.AutoSize = true;
            this.lbText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbText.ForeColor = System.Drawing.Color.DimGray;
            this.lbText.Location = new System.Drawing.Point(24, 5);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(29, 13);
            this.lbText.TabIndex = 6;
            this.lbText.Text = "Text";
            this.lbText.MouseLeave += new System.EventHandler(this.lbText_MouseLeave);
            this.lbText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbText_MouseDown);
            this.lbText.MouseHover += new System.EventHandler(this.lbText_MouseHover);
            this.lbText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbText_MouseUp);
            // 
            // picPicture
            // 
            this.picPicture.BackgroundImage = global::LanriRex.Properties.Resources.Wvi;
            this.picPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picPicture.Location = new System.Drawing.Point(3, 3);
            this.picPicture.Name = "picPicture";
            this.picPicture.Size = new System.Drawing.Size(18, 18);
            this.picPicture.TabIndex = 5;
            this.picPicture.TabStop = false;
            this.picPicture.MouseLeave += new System.EventHandler(this.picPicture_MouseLeave);
            this.picPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPicture_MouseDown);
            this.picPicture.MouseHover += new System.EventHandler(this.picPicture_MouseHover);
            this.picPicture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picPicture_MouseUp);
            // 
            // WikipediaItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlBackground);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WikipediaItem";
            this.Size = new System.Drawing.Size(165, 26);
            this.Click += new System.EventHandler(this.WikipediaItem_Click);
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPicture)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #endregion
	}
}
