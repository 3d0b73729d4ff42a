/*
 * A toolbar combo box that owner-draws its list and shows the highlighted item's text in a tooltip
 * while the list is open. It clears its text on a fast second left press, and turns a fixed set of
 * shortcut keys into calls on public EventHandler fields. The constructor wires three ComboBox
 * events and builds the tooltip and an empty context menu inside the components container, which
 * Dispose later releases. ProcessCmdKey runs before the inner control sees a key, so each shortcut
 * it matches is consumed whether or not a handler has been assigned; other keys go on to the base
 * class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace LanriRex
{
    /// <summary>
    /// The wrapped WinForms control is reached through this.ComboBox; all drawing and mouse
    /// handling below is attached to it.
    /// </summary>
    public class BlankToolStripComboBox : ToolStripComboBox
    {
        /// <summary>
        /// Owns the tooltip and the context menu strip made in the constructor, so disposing it
        /// disposes both.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The handler slots are plain public delegate fields, not events: callers assign them
        /// directly, a plain = replaces whatever was there, and outside code can invoke them too.
        /// ProcessCmdKey calls the ones it maps with this as sender and null EventArgs, so handlers
        /// must not read the args.
        /// </summary>
        public EventHandler OnBody_Search;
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
        /// components is only set by InitializeComponent; the null check covers a Dispose before
        /// that, and base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Has to run before anything is added to components, which is why the constructor calls it
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Time of the last left press, used to spot a second press inside the system double-click
        /// interval. It starts at construction time, so a press within that interval after the
        /// control is created already counts as a second one.
        /// </summary>
        private DateTime m_LastClick = DateTime.Now;
        /// <summary>
        /// One tooltip shared by the drawing code, which shows it at the selected item, and by
        /// DropDownClosed, which hides it and leaves the chosen text as the hover tip.
        /// </summary>
        private GeneralToolTip m_ToolTip;

        public BlankToolStripComboBox()
        {
            // The tooltip and the context menu below are added to the container this call creates,
            // so it comes first.
            this.InitializeComponent();
            if (m_ToolTip == null)
            {
                m_ToolTip = new GeneralToolTip();
                this.components.Add(m_ToolTip);
                m_ToolTip.BackColor = Color.White;
                m_ToolTip.ForeColor = Color.DimGray;
            }
            // OwnerDrawFixed makes the control raise DrawItem for each item at a fixed height
            // instead of drawing text itself; ComboBox_DrawItem does all the painting.
            this.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.ComboBox.DrawItem += this.ComboBox_DrawItem;
            this.ComboBox.DropDownClosed += this.ComboBox_DropDownClosed;
            this.ComboBox.MouseDown += this.ComboBox_MouseDown;
            // Created inside components so it is disposed together with the control.
            this.ComboBox.ContextMenuStrip = new ContextMenuStrip(this.components);
        }

        /// <summary>
        /// keyData holds the key plus its modifier flags, so each case matches one exact
        /// combination: Ctrl+S and Ctrl+Shift+S reach different cases. Returning true marks the key
        /// handled, so neither the base class nor the edit box sees it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Both messages are checked so key-downs that arrive as system keys, such as those
            // pressed with Alt held, are mapped as well.
            if (msg.Msg == Win32.WM_KEYDOWN || msg.Msg == Win32.WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    // Each case calls its handler only when one is assigned and returns true
                    // either way, so an unassigned shortcut is still swallowed.
                    case Keys.Escape:
                        if (this.OnBody_Escape != null)
                        {
                            this.OnBody_Escape(this, null);
                        }
                        return true;
                    case Keys.F11:
                        if (this.OnFullScreen_Click != null)
                        {
                            this.OnFullScreen_Click(this, null);
                        }
                        return true;
                    case Keys.F4:
                        if (this.OnBody_StopReload != null)
                        {
                            this.OnBody_StopReload(this, null);
                        }
                        return true;
                    case Keys.F5:
                        if (this.OnBody_Reload != null)
                        {
                            this.OnBody_Reload(this, null);
                        }
                        return true;
                    // Ctrl+C and Ctrl+X return true without calling anything, so these keys are
                    // consumed here and never reach the edit box.
                    case Keys.Control | Keys.C:
                        return true;
                    case Keys.Control | Keys.X:
                        return true;
                    case Keys.Control | Keys.Tab:
                        if (this.OnDocument_Tab != null)
                        {
                            this.OnDocument_Tab(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Y:
                        if (this.OnTab_Hide != null)
                        {
                            this.OnTab_Hide(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Z:
                        if (this.OnTab_New != null)
                        {
                            this.OnTab_New(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.W:
                        if (this.OnClose_Click != null)
                        {
                            this.OnClose_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Shift | Keys.W:
                        if (this.OnCloseAll_Click != null)
                        {
                            this.OnCloseAll_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.M:
                        if (this.OnMinimize_Click != null)
                        {
                            this.OnMinimize_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Shift | Keys.M:
                        if (this.OnMinimizeAll_Click != null)
                        {
                            this.OnMinimizeAll_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Shift | Keys.S:
                        if (this.OnLayout_Save != null)
                        {
                            this.OnLayout_Save(this, null);
                        }
                        return true;
                    // Plain Ctrl+S raises OnBible_Focus; OnLayout_Save is on Ctrl+Shift+S above,
                    // and the two differ only in the Shift flag.
                    case Keys.Control | Keys.S:
                        if (this.OnBible_Focus != null)
                        {
                            this.OnBible_Focus(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Alt | Keys.S:
                        if (this.OnCommand_Focus != null)
                        {
                            this.OnCommand_Focus(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Alt | Keys.D:
                        if (this.OnChapter_Focus != null)
                        {
                            this.OnChapter_Focus(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Alt | Keys.C:
                        if (this.OnVerse_Focus != null)
                        {
                            this.OnVerse_Focus(this, null);
                        }
                        return true;
                    // Consumed here, so Shift+Tab raises OnWindow_Tab instead of moving focus
                    // backwards.
                    case Keys.Shift | Keys.Tab:
                        if (this.OnWindow_Tab != null)
                        {
                            this.OnWindow_Tab(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Alt | Keys.N:
                        if (this.OnTabHome_Click != null)
                        {
                            this.OnTabHome_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Alt | Keys.V:
                        if (this.OnTabLibrary_Click != null)
                        {
                            this.OnTabLibrary_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Alt | Keys.T:
                        if (this.OnTabSearch_Click != null)
                        {
                            this.OnTabSearch_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Alt | Keys.R:
                        if (this.OnTabPrivateLibrary_Click != null)
                        {
                            this.OnTabPrivateLibrary_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.O:
                        if (this.OnOpenNewWindow_Click != null)
                        {
                            this.OnOpenNewWindow_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Shift | Keys.F:
                        if (this.OnOpenSearch_Click != null)
                        {
                            this.OnOpenSearch_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.D:
                        if (this.OnOpenDictionary_Click != null)
                        {
                            this.OnOpenDictionary_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.J:
                        if (this.OnOpenCompareVersion_Click != null)
                        {
                            this.OnOpenCompareVersion_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.E:
                        if (this.OnOpenMap_Click != null)
                        {
                            this.OnOpenMap_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Alt | Keys.P:
                        if (this.OnOpenPrivateNote_Click != null)
                        {
                            this.OnOpenPrivateNote_Click(this, null);
                        }
                        return true;
                    case Keys.Control | Keys.Shift | Keys.P:
                        if (this.OnNewPrivateNote_Click != null)
                        {
                            this.OnNewPrivateNote_Click(this, null);
                        }
                        return true;
                }
            }
            // Any other key, and every message that is not a key-down, keeps the normal ToolStrip
            // handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The gap is measured between left presses, not completed clicks, and position is not
        /// checked. With a 500 ms system setting, presses at 0 ms and 300 ms clear the text; a
        /// press at 700 ms does not and becomes the new reference.
        /// </summary>
        private void ComboBox_MouseDown(object sender, MouseEventArgs me)
        {
            if (me.Button == MouseButtons.Left)
            {
                var timeDiff = DateTime.Now - m_LastClick;
                var doubleClickTime = TimeSpan.FromMilliseconds(SystemInformation.DoubleClickTime);
                if (timeDiff.TotalMilliseconds <= doubleClickTime.TotalMilliseconds)
                {
                    this.Text = "";
                }
                // Updated on every left press, cleared or not, so a quick third press is compared
                // with the second and clears again.
                m_LastClick = DateTime.Now;
            }
        }

        /// <summary>
        /// Hides any tooltip the drawing code left on screen, then sets the current text as the
        /// box's ordinary hover tooltip.
        /// </summary>
        private void ComboBox_DropDownClosed(object sender, System.EventArgs e)
        {
            if (m_ToolTip != null)
            {
                m_ToolTip.Hide(this.ComboBox);
                m_ToolTip.SetToolTip(this.ComboBox, this.ComboBox.Text);
            }
        }

        /// <summary>
        /// The index is -1 when there is no item to draw and the count check covers an empty list;
        /// in both cases nothing at all is painted, not even the background.
        /// </summary>
        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (this.ComboBox.Items.Count > 0 && e.Index >= 0)
            {
                e.DrawBackground();
                string itemText = this.ComboBox.GetItemText(this.ComboBox.Items[e.Index]);
                // e.ForeColor already reflects the item state, so a selected row gets highlight
                // text; the brush is disposed right after drawing.
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(itemText, e.Font, brush, e.Bounds);
                }
                if (m_ToolTip != null)
                {
                    // Each redraw of a selected row shows the tooltip at that row's lower-right
                    // corner, in ComboBox coordinates, and each redraw of an unselected row hides
                    // it, so the last row drawn decides whether it stays visible.
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        m_ToolTip.Show(itemText, this.ComboBox, e.Bounds.Right, e.Bounds.Bottom);
                    }
                    else
                    {
                        m_ToolTip.Hide(this.ComboBox);
                    }
                }
                // Drawn last so the focus outline sits over the text.
                e.DrawFocusRectangle();
            }
        }
    }
}
