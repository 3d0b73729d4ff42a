/*
 * A borderless, topmost form that holds a SearchDropButtonItem and a close picture, and passes the
 * item's search settings through as its own properties. When the form is shown, the item fills its
 * version list and takes focus. When the item raises OnCommand_Enter, the form hides, passes the
 * event on with itself as sender, then closes. ShowDropDown places the form at the given
 * coordinates and reshapes it with Functions.CreateRegion before showing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriRex.Properties;
using Microsoft.Win32;

namespace LanriRex
{
	public class SearchDropDownForm: System.Windows.Forms.Form
	{
		public EventHandler OnCommand_Enter;
		public EventHandler OnOpenNewWindow_Click;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private SearchDropButtonItem searchDropButtonItem;
		
		private PictureBox picClose;
		 
		

		public SearchDropDownForm()
		{

			InitializeComponent();

			searchDropButtonItem.OnCommand_Enter += new EventHandler(Command_Enter);
		}

		private void SearchDropDownForm_Shown(object sender, EventArgs e)
		{
			// Shown fires once per form, so the version list is filled on first display rather
			// than in the constructor.
			searchDropButtonItem.AddAllBibleVersionIntoDropDown();
			searchDropButtonItem.DocumentFocus();
		}

		public string FromBibleName
		{
			get {return searchDropButtonItem.FromBibleName ;}
			set {searchDropButtonItem.FromBibleName = value ;}
		}

		public string ToBibleName
		{
			get {return searchDropButtonItem.ToBibleName ;}
			set {searchDropButtonItem.ToBibleName = value ;}
		}

		public string BibleVersion
		{
			get {return searchDropButtonItem.BibleVersion ;}
			set {searchDropButtonItem.BibleVersion = value ;}
		}

		public string CommandText
		{
			get {return searchDropButtonItem.CommandText ;}
			set {searchDropButtonItem.CommandText = value ;}
		}
		
		public Control ControlItem
		{
			get
			{
				// The hosted item is the control added last; the close button comes first.
				if (this.Controls.Count > 0)
                    return this.Controls[this.Controls.Count - 1];
				else
					return null;
			}
			// A null value throws here. The control sits 3 pixels in from each edge, so a 500x118
			// control gives a 506x124 form.
			set
			{
				value.Location = new Point (3,3);
				
				this.Size = new Size (value.Width + 6, value.Height + 6);
				this.Controls.Add (value);
				
				// The region is rebuilt because the form's size has just changed.
				this.Region = Functions.CreateRegion (this.Width, this.Height);
			}
		}

		private void picClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void picClose_MouseHover(object sender, EventArgs e)
		{
			// Hovering swaps in the red close image, and MouseLeave restores the gray one.
			picClose.BackgroundImage = Resources.Close_Red ;
		}

		private void picClose_MouseLeave(object sender, EventArgs e)
		{
			picClose.BackgroundImage = Resources.Close_Gray ;
		}

		private void Command_Enter (object sneder, EventArgs e)
		{
			// Hiding first removes the form from view while handlers run. Close then ends the
			// form, so the handlers must not rely on showing it again.
			this.Hide();

			if (OnCommand_Enter != null)
				OnCommand_Enter (this, e);

			this.Close();
		}


		private void OpenNewWindow_Click (object sneder, EventArgs e)
		{
			this.Hide();
			
			if (OnOpenNewWindow_Click != null)
				OnOpenNewWindow_Click (this, e);

			this.Close();
		}

		public void ShowDropDown (int x, int y)
		{
			
			// StartPosition is Manual, so this Location is kept when the form is shown.
			this.Location = new Point (x,y);
			// The region is rebuilt from the current size in case ControlItem changed it.
			this.Region = Functions.CreateRegion (this.Width, this.Height);
			base.Show ();
		}

		public void HideDropDown ()
		{
			// This closes the form rather than hiding it, so showing the drop-down again needs a
			// new instance.
			this.Close ();
		}
		
		public void AddAllBibleVersionIntoDropDown()
		{
			searchDropButtonItem.AddAllBibleVersionIntoDropDown();
		}


		#region Windows Form Designer generated code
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
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDropDownForm));
			this.picClose = new System.Windows.Forms.PictureBox();
			this.searchDropButtonItem = new LanriRex.SearchDropButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
			this.SuspendLayout();
			// 
			// picClose
			// 
			this.picClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picClose.BackColor = System.Drawing.Color.WhiteSmoke;
			this.picClose.BackgroundImage = Resources.Close_Gray;
			this.picClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picClose.Location = new System.Drawing.Point(484, 13);
			this.picClose.Name = "picClose";
			this.picClose.Size = new System.Drawing.Size(16, 16);
			this.picClose.TabIndex = 3;
			this.picClose.TabStop = false;
			this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
			this.picClose.Click += new System.EventHandler(this.picClose_Click);
			this.picClose.MouseHover += new System.EventHandler(this.picClose_MouseHover);
			// 
			// searchDropButtonItem
			// 
			
			this.searchDropButtonItem.BackColor = System.Drawing.Color.Transparent;
			this.searchDropButtonItem.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("searchDropButtonItem.BackgroundImage")));
			this.searchDropButtonItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.searchDropButtonItem.BibleVersion = "LIB_TT";
			this.searchDropButtonItem.CommandText = "";
			this.searchDropButtonItem.FromBibleName = "";
			this.searchDropButtonItem.Location = new System.Drawing.Point(6, 6);
			this.searchDropButtonItem.Name = "searchDropButtonItem";
			this.searchDropButtonItem.Size = new System.Drawing.Size(500, 118);
			this.searchDropButtonItem.TabIndex = 2;
			this.searchDropButtonItem.ToBibleName = "";
			// 
			// SearchDropDownForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(512, 130);
			this.Controls.Add(this.picClose);
			this.Controls.Add(this.searchDropButtonItem);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SearchDropDownForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.SearchDropDownForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
