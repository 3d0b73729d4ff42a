/*
 * Renders a clickable check row: a 16-pixel picture showing a checked or unchecked image from the
 * resources, next to a caption label. A click on the control, the picture or the caption goes
 * through CheckedChanged, which flips the flag, swaps the image and then raises
 * OnItem_CheckedChanged. Setting Checked in code updates the image without raising that event.
 * When Highlight is on, Paint asks Functions to draw a border around the whole control, and the
 * style properties rebuild the caption's font.
 */
#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

using LanriRex.Properties;
#endregion

namespace LanriRex
{
	public class CheckItem : System.Windows.Forms.UserControl
	{
		#region Declarations
		/// <summary>
		/// Raised only from a click, after the flag and image have already changed, so handlers
		/// read the new Checked value; with no subscriber nothing is raised.
		/// </summary>
		public EventHandler OnItem_CheckedChanged;
		
		private System.Drawing.Pen m_Pen = new System.Drawing.Pen(Color.Gainsboro,1);
		/// <summary>
		/// Starts true to match the checked image the designer loads and the DefaultValue(true) on
		/// Checked.
		/// </summary>
		private bool m_Checked = true;
		private bool m_Highlight = false;
		private string m_ToolTipText = "";
		#endregion
		
		#region Construct & Destructor
		public CheckItem()
		{
			InitializeComponent();
		}
		#endregion
		
		#region Events
		private void CheckItem_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Only a highlighted item draws the border; the Highlight setter invalidates, so
			// turning it off removes the border on the next repaint.
			if (this.m_Highlight)
				Functions.DrawBorderHighlightItem(e.Graphics,this.Width,this.Height);
		}
		#endregion
		
		#region Properties
		[DefaultValue(null)]
		[Description("Image")]
		[Category("Skin")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		public Image ItemImage
		{
			get
			{
				return picCheckedTitle.BackgroundImage;
			}
			set
			{
				// The same picture shows the check state, so the next click or Checked assignment
				// replaces this image with the check or uncheck resource.
				picCheckedTitle.BackgroundImage = value;
				this.Invalidate();
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		[Category("Skin")]
		[Description("Checked")]
		[Browsable(true)]
		public bool Checked
		{
			get
			{
				return m_Checked;
			}
			set
			{
				// The image is swapped directly here and OnItem_CheckedChanged is not raised; only
				// clicks raise it.
				m_Checked = value;
				SetImagePicture(m_Checked);
				this.Invalidate();
			}
		}
		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Category("Skin")]
		[Description("Highlight")]
		[Browsable(true)]
		public bool Highlight
		{
			get
			{
				return m_Highlight;
			}
			set
			{
				m_Highlight = value;
				this.Invalidate();
			}
		}
		[Category("Skin")]
		[Description("Title Text")]
		[Browsable(true)]
		[DefaultValue("Tiêu Đề")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public string TitleText
		{
			get
			{
				return lbTitleText.Text;
			}
			set
			{
				// The label is AutoSize and anchored left and right, so longer text widens it
				// rather than wrapping.
				lbTitleText.Text = value;
				lbTitleText.Invalidate();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Description("ToolTip Text")]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("Skin")]
		public string ToolTipText
		{
			get 
			{
				return this.m_ToolTipText;
			}
			set 
			{
				this.m_ToolTipText = value;
				// The text is stored first so the getter returns it even though the ToolTip keeps
				// its own copy per control.
				SettToolTipText(m_ToolTipText);
			}
		}
		[Category("Skin")]
		[Description("Bold")]
		[Browsable(true)]
		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public bool Bold 
		{
			get 
			{
				return lbTitleText.Font.Bold; 
			}
			set 
			{
				// Each style setter adds or removes only its own style, so bold, italic and
				// underline set earlier are kept.
				lbTitleText.Font = new Font(lbTitleText.Font,value==true?lbTitleText.Font.Style|System.Drawing.FontStyle.Bold:lbTitleText.Font.Style&~System.Drawing.FontStyle.Bold);
				lbTitleText.Invalidate();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(false)]
		[Category("Skin")]
		[Description("Italic")]
		[Browsable(true)]
		public bool Italic 
		{
			get 
			{
				return lbTitleText.Font.Italic; 
			}
			set 
			{
				// For example, with Bold and Underline set, Italic = true gives
				// Bold|Italic|Underline, and Italic = false afterwards gives Bold|Underline again.
				lbTitleText.Font = new Font(lbTitleText.Font,value==true?lbTitleText.Font.Style|System.Drawing.FontStyle.Italic:lbTitleText.Font.Style&~System.Drawing.FontStyle.Italic);
				lbTitleText.Invalidate();
			}
		}
		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Category("Skin")]
		[Description("Underline")]
		[Browsable(true)]
		public bool Underline 
		{
			get 
			{
				return lbTitleText.Font.Underline; 
			}
			set 
			{
				lbTitleText.Font = new Font(lbTitleText.Font,value==true?lbTitleText.Font.Style|System.Drawing.FontStyle.Underline:lbTitleText.Font.Style&~System.Drawing.FontStyle.Underline);
				lbTitleText.Invalidate();
			}
		}
		
		#endregion
		
		#region Functions
		private void CheckItem_Click(object sender, System.EventArgs e)
		{
			// All three click handlers share one path, so the item toggles the same way wherever
			// it is clicked.
			CheckedChanged(e);
		}
		private void lbTitleText_Click(object sender, System.EventArgs e)
		{
			CheckedChanged(e);
		}
		private void picCheckedTitle_Click(object sender, System.EventArgs e)
		{
			CheckedChanged(e);
		}
		private void CheckedChanged(EventArgs e)
		{
			// The field is flipped rather than the Checked property being set, so Invalidate is
			// not called on the control itself; the image is swapped directly by the next line.
			this.m_Checked = !this.m_Checked;
			SetImagePicture(m_Checked);
			if (OnItem_CheckedChanged != null)
				OnItem_CheckedChanged(this, e);
		}
		private void SetImagePicture(bool check)
		{
			if (check)
				picCheckedTitle.BackgroundImage = Resources.Check;
			else
				picCheckedTitle.BackgroundImage = Resources.Uncheck;
		}
		
		/// <summary>
		/// The one ToolTip of the control is attached to both the picture and the caption, so
		/// hovering either shows the same text.
		/// </summary>
		private void SettToolTipText(string text)
		{
			// Only the two child controls get the text, so hovering the control's own area outside
			// them shows no tip.
			toolTip.SetToolTip(picCheckedTitle,text);
			toolTip.SetToolTip(lbTitleText,text);
		}
		
		#endregion
		
		#region Methods
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The pen is created with the control and released here, together with the
				// designer's components.
				m_Pen.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Data members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picCheckedTitle;
		private System.Windows.Forms.Label lbTitleText;
		private System.Windows.Forms.ToolTip toolTip;

		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.picCheckedTitle = new System.Windows.Forms.PictureBox();
			this.lbTitleText = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picCheckedTitle)).BeginInit();
			this.SuspendLayout();
			// 
			// picCheckedTitle
			// 
			this.picCheckedTitle.BackgroundImage = global::LanriRex.Properties.Resources.Check;
			this.picCheckedTitle.Location = new System.Drawing.Point(3, 2);
			this.picCheckedTitle.Name = "picCheckedTitle";
			this.picCheckedTitle.Size = new System.Drawing.Size(16, 16);
			this.picCheckedTitle.TabIndex = 5;
			this.picCheckedTitle.TabStop = false;
			this.picCheckedTitle.Click += new System.EventHandler(this.picCheckedTitle_Click);
			// 
			// lbTitleText
			// 
			this.lbTitleText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbTitleText.AutoSize = true;
			this.lbTitleText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbTitleText.Location = new System.Drawing.Point(20, 4);
			this.lbTitleText.Name = "lbTitleText";
			this.lbTitleText.Size = new System.Drawing.Size(44, 13);
			this.lbTitleText.TabIndex = 4;
			this.lbTitleText.Text = "Tiêu Đề";
			this.lbTitleText.Click += new System.EventHandler(this.lbTitleText_Click);
			// 
			// toolTip
			// 
			this.toolTip.ForeColor = System.Drawing.Color.DimGray;
			// 
			// CheckItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.picCheckedTitle);
			this.Controls.Add(this.lbTitleText);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "CheckItem";
			this.Size = new System.Drawing.Size(150, 21);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CheckItem_Paint);
			this.Click += new System.EventHandler(this.CheckItem_Click);
			((System.ComponentModel.ISupportInitialize)(this.picCheckedTitle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
