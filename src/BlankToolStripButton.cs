/*
 * Draws a tool-strip button whose border comes from Functions.DrawBorderHighlightItem on each
 * Paint: a red pen while ButtonSeleted is true, a dark gray one otherwise. Setting ButtonSeleted
 * also shades the background, and ButtonIndex holds a caller-assigned number that this class never
 * reads.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;


namespace LanriRex
{
	/// <summary>
	/// Summary description for BlankToolStripButton.
	/// </summary>
	public class BlankToolStripButton : System.Windows.Forms.ToolStripButton
	{
		private bool m_Selected = false;
		private int m_Index = 0;

		#region Constructor

		public BlankToolStripButton()
		{
			InitializeComponent();
			// Paint is hooked once per constructor, after InitializeComponent has created the
			// components container.
			this.Paint += new PaintEventHandler(BlankToolStripButton_Paint);
		}
		public BlankToolStripButton(IContainer container)
		{
			// Because the button is registered with the container, disposing that container also
			// disposes this button.
			container.Add(this);
			InitializeComponent();
			this.Paint += new PaintEventHandler(BlankToolStripButton_Paint);
		}

		#endregion

		#region Process Event

		private void BlankToolStripButton_Paint(object sender, PaintEventArgs pa)
		{
			if (m_Selected)
			{
				// A Pen is made on every paint and disposed after it; red marks the selected
				// button, dark gray the others.
				using (System.Drawing.Pen p = new Pen(Color.Red,1F))
					Functions.DrawBorderHighlightItem(pa.Graphics,p,this.Width,this.Height);
			}
			else
			{
				using (System.Drawing.Pen p = new Pen(Color.DarkGray,1F))
					Functions.DrawBorderHighlightItem(pa.Graphics,p,this.Width,this.Height);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// True gives a WhiteSmoke background and false gives White; the border colour follows on
		/// the next paint.
		/// </summary>
		public bool ButtonSeleted {get{return m_Selected;} set{m_Selected = value;this.BackColor = value ? Color.WhiteSmoke : Color.White;}}
		public int ButtonIndex {get{return m_Index;} set{m_Index = value;}}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only when this is called with disposing true,
			// not on the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
