/*
 * Draws its own list items, puts a tooltip on the highlighted item and then on the closed box's
 * text, and clears the text on a quick second left press. It drops right-button messages. A fixed
 * set of key combinations becomes calls on public EventHandler fields that the hosting code
 * assigns. The tooltip and an empty context menu strip live in the components container, so they
 * are disposed together with the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
	public class BlankComboBox : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Right mouse button message codes that WndProc filters out.
		/// </summary>
		private const int WM_RBUTTONDOWN = 0x0204;
		private const int WM_RBUTTONUP = 0x0205;

		// Create another event handler delegate. 
		public EventHandler OnBody_Search;
		/// <summary>
		/// These are plain public delegate fields, not events, so the host assigns or combines them
		/// directly. A null field means no handler. ProcessCmdKey checks each one for null and
		/// passes null EventArgs.
		/// </summary>
		public EventHandler OnBody_Escape;
		public EventHandler OnBody_Reload;
		public EventHandler OnBody_StopReload;
		public EventHandler OnBody_Selected;
		public EventHandler OnBody_DragOver;
		public EventHandler OnBody_DragEnd;
		public EventHandler OnBody_MouseUp;
		public EventHandler OnBody_MouseOver;
		public EventHandler OnBody_MouseLeave;
		public EventHandler OnBody_MouseWheel;
		public EventHandler OnMinimizeAll_Click;
		public EventHandler OnMinimize_Click;
		public EventHandler OnOpenNewWindow_Click;
		public EventHandler OnDictionary_Click;
		public EventHandler OnInterpretation_Click;
		public EventHandler OnComparison_Click;
		public EventHandler OnNote_Click;
		public EventHandler OnNoteInterpretation_Click;
		public EventHandler OnCompareVersion_Click;
		public EventHandler OnNewPrivateNote_Click;
		public EventHandler OnOpenPrivateNote_Click;
		public EventHandler OnOpenCompareVersion_Click;
		public EventHandler OnOpenDictionary_Click;
		public EventHandler OnOpenMap_Click;
		public EventHandler OnOpenSearch_Click;
		public EventHandler OnText_ZoomIn;
		public EventHandler OnText_ZoomOut;
		public EventHandler OnBody_ZoomIn;
		public EventHandler OnBody_ZoomOut;
		public EventHandler OnFullScreen_Click;
		public EventHandler OnBody_KeyDown_Home;
		public EventHandler OnBody_KeyDown_End;
		public EventHandler OnBody_KeyDown_PageUp;
		public EventHandler OnBody_KeyDown_PageDown;
		public EventHandler OnBody_KeyDown_Up;
		public EventHandler OnBody_KeyDown_Down;
		public EventHandler OnBody_KeyDown_Left;
		public EventHandler OnBody_KeyDown_Right;
		public EventHandler OnBody_KeyDown_Search;
		public EventHandler OnClose_Click;
		public EventHandler OnCloseWindow_Click;
		public EventHandler OnCloseAll_Click;
		public EventHandler OnLayout_Save;
		public EventHandler OnDocument_Save;
		public EventHandler OnTab_Hide;
		public EventHandler OnTab_New;
		public EventHandler OnTabHome_Click;
		public EventHandler OnTabLibrary_Click;
		public EventHandler OnTabSearch_Click;
		public EventHandler OnTabPrivateLibrary_Click;
		public EventHandler OnDocument_Tab;
		public EventHandler OnWindow_Tab;
		public EventHandler OnCommand_Focus;
		public EventHandler OnBible_Focus;
		public EventHandler OnChapter_Focus;
		public EventHandler OnVerse_Focus;

		/// <summary>
		/// Created in the constructor and added to components, so Dispose releases it. DrawItem
		/// shows it over the highlighted item, and DropDownClosed turns it into the hover tooltip
		/// for the current text.
		/// </summary>
		private GeneralToolTip m_ToolTip;

		/// <summary>
		/// Disposing the container also disposes the tooltip and the context menu strip that the
		/// constructor registered in it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		}

		/// <summary>
		/// Starts at construction time, so a left press within the double-click interval after the
		/// control is created also counts as a second press.
		/// </summary>
		private DateTime m_LastClick = DateTime.Now;

		public BlankComboBox()
		{
			// Must run first, because the tooltip and the context menu strip are added to the
			// container it creates.
			this.InitializeComponent();
			if (m_ToolTip == null) {
				m_ToolTip = new GeneralToolTip();
				this.components.Add(m_ToolTip);
				m_ToolTip.BackColor = Color.White;
				m_ToolTip.ForeColor = Color.DimGray;
			}
			// Fixed owner-draw mode makes the list raise DrawItem for each item, and that is where
			// the highlighted-item tooltip is shown.
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.DrawItem += ComboBox_DrawItem;
			this.DropDownClosed += ComboBox_DropDownClosed;
			this.MouseDown += ComboBox_MouseDown;

			// An empty strip takes the place of the default edit menu. It is owned by components
			// and disposed with it.
			this.ContextMenuStrip = new ContextMenuStrip(this.components);
		}

		protected override void WndProc(ref Message msg)
		{
			// Right-button down and up never reach base.WndProc, so the base control does no
			// right-click handling and MouseDown is not raised for that button. Every other
			// message passes through unchanged.
			if (msg.Msg != WM_RBUTTONDOWN & msg.Msg != WM_RBUTTONUP) {
				base.WndProc(ref msg);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Only key-down and system key-down messages are matched. keyData carries the key
			// together with its modifiers, so each case matches one exact combination: Ctrl+S
			// raises OnBible_Focus, Ctrl+Shift+S raises OnLayout_Save and Ctrl+Alt+S raises
			// OnCommand_Focus.
			if (msg.Msg == Win32.WM_KEYDOWN | msg.Msg == Win32.WM_SYSKEYDOWN) {
				switch (keyData) {
					case Keys.Escape:
						if (OnBody_Escape != null) {
							OnBody_Escape(this, null);
						}
						// Returning true consumes the key even when no handler is attached, so the
						// combo box never acts on it itself.
						return true;
					case Keys.F11:
						if (OnFullScreen_Click != null) {
							OnFullScreen_Click(this, null);
						}
						return true;
					case Keys.F4:
						if (OnBody_StopReload != null) {
							OnBody_StopReload(this, null);
						}
						return true;
					case Keys.F5:
						if (OnBody_Reload != null) {
							OnBody_Reload(this, null);
						}
						return true;
					// Ctrl+C and Ctrl+X are swallowed with no handler, so copy and cut never reach
					// the edit box.
					case Keys.C | Keys.Control:
					case Keys.X | Keys.Control:
						return true;
					case Keys.Tab | Keys.Control:
						if (OnDocument_Tab != null) {
							OnDocument_Tab(this, null);
						}
						return true;
					case Keys.Y | Keys.Control:
						if (OnTab_Hide != null) {
							OnTab_Hide(this, null);
						}
						return true;
					case Keys.Z | Keys.Control:
						if (OnTab_New != null) {
							OnTab_New(this, null);
						}
						return true;
					case Keys.W | Keys.Control:
						if (OnClose_Click != null) {
							OnClose_Click(this, null);
						}
						return true;
					case Keys.W | Keys.Shift | Keys.Control:
						if (OnCloseAll_Click != null) {
							OnCloseAll_Click(this, null);
						}
						return true;
					case Keys.M | Keys.Control:
						if (OnMinimize_Click != null) {
							OnMinimize_Click(this, null);
						}
						return true;
					case Keys.M | Keys.Shift | Keys.Control:
						if (OnMinimizeAll_Click != null) {
							OnMinimizeAll_Click(this, null);
						}
						return true;
					case Keys.S | Keys.Shift | Keys.Control:
						if (OnLayout_Save != null) {
							OnLayout_Save(this, null);
						}
						return true;
					case Keys.S | Keys.Control:
						if (OnBible_Focus != null) {
							OnBible_Focus(this, null);
						}
						return true;
					case Keys.Tab | Keys.Shift:
						if (OnWindow_Tab != null) {
							OnWindow_Tab(this, null);
						}
						return true;
					case Keys.O | Keys.Control:
						if (OnOpenNewWindow_Click != null) {
							OnOpenNewWindow_Click(this, null);
						}
						return true;
					case Keys.D | Keys.Control:
						if (OnOpenDictionary_Click != null) {
							OnOpenDictionary_Click(this, null);
						}
						return true;
					case Keys.J | Keys.Control:
						if (OnOpenCompareVersion_Click != null) {
							OnOpenCompareVersion_Click(this, null);
						}
						return true;
					case Keys.E | Keys.Control:
						if (OnOpenMap_Click != null) {
							OnOpenMap_Click(this, null);
						}
						return true;
					case Keys.F | Keys.Shift | Keys.Control:
						if (OnOpenSearch_Click != null) {
							OnOpenSearch_Click(this, null);
						}
						return true;
					case Keys.P | Keys.Shift | Keys.Control:
						if (OnNewPrivateNote_Click != null) {
							OnNewPrivateNote_Click(this, null);
						}
						return true;
					case Keys.S | Keys.Control | Keys.Alt:
						if (OnCommand_Focus != null) {
							OnCommand_Focus(this, null);
						}
						return true;
					case Keys.D | Keys.Control | Keys.Alt:
						if (OnChapter_Focus != null) {
							OnChapter_Focus(this, null);
						}
						return true;
					case Keys.C | Keys.Control | Keys.Alt:
						if (OnVerse_Focus != null) {
							OnVerse_Focus(this, null);
						}
						return true;
					case Keys.N | Keys.Control | Keys.Alt:
						if (OnTabHome_Click != null) {
							OnTabHome_Click(this, null);
						}
						return true;
					case Keys.V | Keys.Control | Keys.Alt:
						if (OnTabLibrary_Click != null) {
							OnTabLibrary_Click(this, null);
						}
						return true;
					case Keys.T | Keys.Control | Keys.Alt:
						if (OnTabSearch_Click != null) {
							OnTabSearch_Click(this, null);
						}
						return true;
					case Keys.R | Keys.Control | Keys.Alt:
						if (OnTabPrivateLibrary_Click != null) {
							OnTabPrivateLibrary_Click(this, null);
						}
						return true;
					case Keys.P | Keys.Control | Keys.Alt:
						if (OnOpenPrivateNote_Click != null) {
							OnOpenPrivateNote_Click(this, null);
						}
						return true;
				}
			}

			// Unlisted keys and all key-up messages go on to normal processing.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void ComboBox_MouseDown(object sender, MouseEventArgs me)
		{
			// Two left presses within the system double-click time clear the text. With a 500 ms
			// setting, presses 300 ms apart give a diff of 300, which is at most 500, so Text
			// becomes empty. The time is stored on every left press, so a third quick press clears
			// again.
			if (me.Button == System.Windows.Forms.MouseButtons.Left) {
				TimeSpan diff = DateTime.Now - m_LastClick;
				TimeSpan min = System.TimeSpan.FromMilliseconds(SystemInformation.DoubleClickTime);
				if (diff.TotalMilliseconds <= min.TotalMilliseconds) {
					this.Text = "";
				}
				m_LastClick = DateTime.Now;
			}
		}

		void ComboBox_DropDownClosed(object sender, EventArgs e)
		{
			// Hides the tooltip that DrawItem left on the last highlighted row and makes the
			// current text the hover tooltip for the closed box.
			if (m_ToolTip != null) {
				m_ToolTip.Hide(this);
				m_ToolTip.SetToolTip(this, this.Text);
			}
		}

		void ComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Index is -1 when no list item is being drawn, and Items[-1] would throw, so nothing
			// is drawn unless both checks pass.
			if (this.Items.Count > 0 & e.Index >= 0) {
				e.DrawBackground();

				string text = this.GetItemText(this.Items[e.Index]);
				// e.ForeColor already reflects the selected or normal state. The brush is disposed
				// after each item.
				using (SolidBrush brush = new SolidBrush(e.ForeColor)) {
					e.Graphics.DrawString(text, e.Font, brush, e.Bounds);
				}

				if (m_ToolTip != null) {
					// Only the highlighted row shows the tooltip, placed at the bottom-right
					// corner of that row. Drawing a row that is not highlighted hides it.
					if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
						m_ToolTip.Show(text, this, e.Bounds.Right, e.Bounds.Bottom);
					} else {
						m_ToolTip.Hide(this);
					}
				}

				e.DrawFocusRectangle();
			}
		}

	}
}
