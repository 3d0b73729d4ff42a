#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanriRex.Properties;
#endregion

namespace LanriRex
{
	/// <summary>
	/// Radio-style item: a 16x16 state picture at the left and an auto-sized caption beside it.
	/// The item never clears itself; the parent deselects the others of its group.
	/// </summary>
	public class OptionItem : System.Windows.Forms.UserControl
	{
		#region Declarations
		public EventHandler OnItem_SelectedChanged;

		private bool m_Selected = false;
		#endregion

		#region Construct & Destructor
		public OptionItem()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		[DefaultValue(false)]
		public bool Selected
		{
			get
			{
				return m_Selected;
			}
			set
			{
				// Setting Selected only swaps the picture. Parents set it on every item of the
				// group from inside OnItem_SelectedChanged, so raising the event here would recurse.
				m_Selected = value;
				SetImagePicture(m_Selected);
			}
		}

		public string TitleText
		{
			get
			{
				return lbTitleText.Text;
			}
			set
			{
				lbTitleText.Text = value;
			}
		}
		#endregion

		#region Functions
		/// <summary>
		/// The control, its picture and its caption all route here. A click always selects the
		/// item and notifies, even when it was already selected.
		/// </summary>
		private void Item_Click(object sender, System.EventArgs e)
		{
			this.m_Selected = true;
			SetImagePicture(m_Selected);
			if (OnItem_SelectedChanged != null)
				OnItem_SelectedChanged(this, e);
		}

		private void SetImagePicture(bool selected)
		{
			if (selected)
				picSelectedTitle.BackgroundImage = Resources.Check;
			else
				picSelectedTitle.BackgroundImage = Resources.Uncheck;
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
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Data members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picSelectedTitle;
		private System.Windows.Forms.Label lbTitleText;

		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picSelectedTitle = new System.Windows.Forms.PictureBox();
			this.lbTitleText = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picSelectedTitle)).BeginInit();
			this.SuspendLayout();
			// 
			// picSelectedTitle
			// 
			this.picSelectedTitle.BackgroundImage = global::LanriRex.Properties.Resources.Uncheck;
			this.picSelectedTitle.Location = new System.Drawing.Point(3, 2);
			this.picSelectedTitle.Name = "picSelectedTitle";
			this.picSelectedTitle.Size = new System.Drawing.Size(16, 16);
			this.picSelectedTitle.TabIndex = 5;
			this.picSelectedTitle.TabStop = false;
			this.picSelectedTitle.Click += new System.EventHandler(this.Item_Click);
			// 
			// lbTitleText
			// 
			this.lbTitleText.AutoSize = true;
			this.lbTitleText.Location = new System.Drawing.Point(20, 4);
			this.lbTitleText.Name = "lbTitleText";
			this.lbTitleText.Size = new System.Drawing.Size(0, 13);
			this.lbTitleText.TabIndex = 4;
			this.lbTitleText.Click += new System.EventHandler(this.Item_Click);
			// 
			// OptionItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.picSelectedTitle);
			this.Controls.Add(this.lbTitleText);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "OptionItem";
			this.Size = new System.Drawing.Size(150, 21);
			this.Click += new System.EventHandler(this.Item_Click);
			((System.ComponentModel.ISupportInitialize)(this.picSelectedTitle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
