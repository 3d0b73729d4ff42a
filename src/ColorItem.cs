/*
 * A small colour swatch control: its only toolstrip button shows the current colour as its
 * background. Clicking the button opens a GeneralToolStripDropDown that hosts a ColorNoteItem.
 * When a colour is clicked there, the drop-down closes, the button takes that colour and
 * OnColor_Change is raised. The drop-down's opening and closing are passed on as OnColor_Opening
 * and OnColor_Closed, with this control as sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriRex
{
	public class ColorItem : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ToolStrip tspColor;
		private ToolStripDropDownButton colorToolStripDropDownButton;
		/// <summary>
		/// These are public delegate fields, not events, so callers can add handlers with += or
		/// replace them. Each one is checked for null before it is raised.
		/// </summary>
		public EventHandler OnColor_Change;
		public EventHandler OnColor_Opening;
		public EventHandler OnColor_Closed;
		private GeneralToolStripDropDown m_ColorDropDown;
		private ColorNoteItem m_ColorNoteItem;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The colour drop-down is set by hand, so the drop-down button does not dispose it.
				if (m_ColorDropDown != null)
				{
					m_ColorDropDown.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

			System.ComponentModel.ComponentResourceManager resources
				= new System.ComponentModel.ComponentResourceManager(typeof(ColorItem));
			this.tspColor = new System.Windows.Forms.ToolStrip();
			this.colorToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.tspColor.SuspendLayout();
			this.SuspendLayout();
			// 
			// tspColor
			// 
			
			this.tspColor.Anchor = ((System.Windows.Forms.AnchorStyles)
				((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left));
			this.tspColor.AutoSize = false;
			this.tspColor.BackColor = System.Drawing.Color.Transparent;
			this.tspColor.Dock = System.Windows.Forms.DockStyle.None;
			this.tspColor.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tspColor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.colorToolStripDropDownButton});
			this.tspColor.Location = new System.Drawing.Point(0, 0);
			this.tspColor.Name = "tspColor";
			this.tspColor.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);
			this.tspColor.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.tspColor.Size = new System.Drawing.Size(20, 18);
			this.tspColor.TabIndex = 0;
			// 
			// colorToolStripDropDownButton
			// 
			this.colorToolStripDropDownButton.AutoSize = false;
			this.colorToolStripDropDownButton.BackColor = System.Drawing.Color.Red;
			this.colorToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.colorToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("colorToolStripDropDownButton.Image")));
			this.colorToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.colorToolStripDropDownButton.Name = "colorToolStripDropDownButton";
			this.colorToolStripDropDownButton.Size = new System.Drawing.Size(20, 12);
			// 
			// ColorItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tspColor);
			this.Name = "ColorItem";
			this.Size = new System.Drawing.Size(20, 16);
			this.tspColor.ResumeLayout(false);
			this.tspColor.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		public ColorItem()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();


			// InitializeComponent does not create the drop-down, so it and its note item are built
			// and wired here, once per instance.
			if (m_ColorDropDown == null)
			{
				m_ColorDropDown = new GeneralToolStripDropDown ();
				m_ColorNoteItem = new ColorNoteItem();
				m_ColorNoteItem.OnColor_Click += new EventHandler(this.Color_Click);
				m_ColorDropDown.ControlItem = m_ColorNoteItem;
				m_ColorDropDown.OnToolStripDropDown_Opening += new EventHandler(this.Color_Opening);
				m_ColorDropDown.OnToolStripDropDown_Closed += new EventHandler(this.Color_Closed);

				this.colorToolStripDropDownButton.DropDown = m_ColorDropDown;
			}
		}

		
		/// <summary>
		/// The colour is stored only on the button, and setting it here does not raise
		/// OnColor_Change.
		/// </summary>
		public Color ItemColor
		{
			get {return this.colorToolStripDropDownButton.BackColor;}
			set{ this.colorToolStripDropDownButton.BackColor  = value;}
		}

		private void Color_Click (object sender, EventArgs e )
		{
				// The drop-down is hidden before the new colour is applied and handlers run.
				this.m_ColorDropDown.Hide();
				// The colour is read from the note item's LableColor at the moment of the click.
				this.colorToolStripDropDownButton.BackColor = this.m_ColorNoteItem.LableColor;
				if (OnColor_Change != null)
					OnColor_Change (this, e);
		}

		private void Color_Opening (object sender, EventArgs e)
		{
			if (OnColor_Opening != null)
				OnColor_Opening (this, e);
		}

		private void Color_Closed (object sender, EventArgs e)
		{
			if (OnColor_Closed != null)
				OnColor_Closed (this, e);
		}
	}
}
