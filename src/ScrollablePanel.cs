/*
 * Extends an auto-scrolling panel into a vertical list host that turns input into callbacks.
 * AddControl stacks children by their count and anchors them so they stretch with the panel, and
 * CheckAllDocument and ExpandWidthDocument touch only OptionItem children. WndProc lets the base
 * class scroll on a wheel message first, then raises OnScrollBar_Top or OnScrollBar_Bottom by
 * direction. ProcessCmdKey maps exact key chords to the public EventHandler fields.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;

namespace LanriRex
{
	/// <summary>
	/// Summary description for ScrollablePanel.
	/// </summary>
    public class ScrollablePanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Win32 bar selectors for the wBar argument of ShowScrollBar.
        /// </summary>
        private const uint SB_HORZ = 0x0000;
        private const uint SB_VERT = 0x0001;
        private const uint SB_CTL = 0x0002;
        private const uint SB_BOTH = 0x0003;

        private const uint ESB_DISABLE_BOTH = 0x00000003;
        private const uint ESB_ENABLE_BOTH = 0x000000;

        /// <summary>
        /// Margins for the default AddControl overload; TOP_POS is used both above the first child
        /// and between children.
        /// </summary>
        private const int LEFT_POS = 8;
        private const int RIGHT_POS = 4;
        private const int TOP_POS = 4;

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOUSEWHEEL = 0x020A;

        [DllImport("user32.dll")]
        public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Returns the high 16 bits as a signed value, and both branches equal number &gt;&gt; 16.
        /// For example, 0xFF880000 gives -120 and 0x00780000 gives 120.
        /// </summary>
        private static int HiWord(int number)
        {
            if ((number & 0x80000000) == 0x80000000)
                return (number >> 16);
            else
                return (number >> 16) & 0xffff;
        }

        /// <summary>
        /// Public delegate fields rather than events. Each is null-checked and raised with this
        /// panel as sender and null EventArgs, except OnBody_DragOver, which passes the
        /// DragEventArgs on.
        /// </summary>
        public EventHandler OnScrollBar_Top;
        public EventHandler OnScrollBar_Bottom;
        public EventHandler OnBody_DragOver;
        public EventHandler OnDocument_Tab;
        public EventHandler OnWindow_Tab;
        public EventHandler OnLayout_Save;
        public EventHandler OnTab_Hide;
        public EventHandler OnTab_New;
        public EventHandler OnClose_Click;
        public EventHandler OnCloseOthers_Click;
        public EventHandler OnCloseWindow_Click;
        public EventHandler OnCloseAll_Click;
        public EventHandler OnMinimize_Click;
        public EventHandler OnMinimizeAll_Click;
        public EventHandler OnOpenNewWindow_Click;
        public EventHandler OnFullScreen_Click;
        public EventHandler OnBody_Escape;
        public EventHandler OnBody_ZoomIn;
        public EventHandler OnBody_ZoomOut;
        public EventHandler OnNewPrivateNote_Click;
        public EventHandler OnOpenPrivateNote_Click;
        public EventHandler OnOpenCompareVersion_Click;
        public EventHandler OnOpenDictionary_Click;
        public EventHandler OnOpenMap_Click;
        public EventHandler OnOpenSearch_Click;
        public EventHandler OnCommand_Focus;
        public EventHandler OnBible_Focus;
        public EventHandler OnChapter_Focus;
        public EventHandler OnVerse_Focus;

        /// <summary>
        /// These record the last value set, which the getters return instead of the scroll bar's
        /// real state.
        /// </summary>
        private bool m_VisibleAutoHorizontal = true;
        private bool m_VisibleAutoVertical = true;
        /// <summary>
        /// Pixels per step for the BodyScrollTop setter; at the default of 0, any step value
        /// scrolls to the top.
        /// </summary>
        private float m_LargeChange = 0;

        public ScrollablePanel()
        {
            this.Click += new EventHandler(ScrollablePanel_Click);
            this.DragOver += new DragEventHandler(ScrollablePanel_DragOver);
            this.AutoScroll = true;
            this.AllowDrop = true;
        }

        public int BlankHeight
        {
            get { return this.Height; }
        }

        /// <summary>
        /// With AutoScroll on, DisplayRectangle covers the whole scrollable area, so this can
        /// exceed BlankHeight when the children overflow the panel.
        /// </summary>
        public int BlankScrollHeight
        {
            get { return this.DisplayRectangle.Height; }
        }

        public float LargeChange
        {
            get { return this.m_LargeChange; }
            set { this.m_LargeChange = value; }
        }

        /// <summary>
        /// Get and set use different units. The getter returns the WinForms offset, which is zero
        /// or negative once scrolled, while the setter scrolls to m_LargeChange times a step count,
        /// truncated. For example, LargeChange 30 and value 3 scroll to y = 90, which the getter
        /// then reports as -90.
        /// </summary>
        public int BodyScrollTop
        {
            get { return this.AutoScrollPosition.Y; }
            set
            {
                int height = (int)(m_LargeChange * value);
                this.AutoScrollPosition = new Point(0, height);
            }
        }

        /// <summary>
        /// Stores the flag and passes it to ShowScrollBar with SB_HORZ; reading Handle creates the
        /// window handle if it does not exist yet.
        /// </summary>
        public bool VisibleAutoScrollHorizontal
        {
            get { return m_VisibleAutoHorizontal; }
            set
            {
                this.m_VisibleAutoHorizontal = value;
                ShowScrollBar(this.Handle, (int)SB_HORZ, value);
                this.Invalidate();
            }
        }

        public bool VisibleAutoScrollVertical
        {
            get { return m_VisibleAutoVertical; }
            set
            {
                this.m_VisibleAutoVertical = value;
                ShowScrollBar(this.Handle, (int)SB_VERT, value);
                this.Invalidate();
            }
        }

        protected override void WndProc(ref Message msg)
        {
            // The base call runs first, so the panel does its own scrolling before OnScrollBar_Top
            // or OnScrollBar_Bottom sees the wheel message.
            base.WndProc(ref msg);
            if (msg.HWnd != this.Handle)
                return;

            int wp;
            switch (msg.Msg)
            {
                case WM_MOUSEWHEEL:
                    try
                    {
                        // Read as 64 bits and cut to the low 32, so a 64-bit WParam cannot
                        // overflow the cast.
                        wp = (int)msg.WParam.ToInt64();
                        // The high word is the signed wheel delta, positive when the wheel turns
                        // away from the user. One notch gives 120 and raises OnScrollBar_Top, -120
                        // raises OnScrollBar_Bottom, and a delta of 0 also falls to the else
                        // branch.
                        wp = HiWord(wp);
                        if (wp > 0) 
                        {
                            if (OnScrollBar_Top != null) OnScrollBar_Top(this, null);
                        }
                        else
                        {
                            if (OnScrollBar_Bottom != null) OnScrollBar_Bottom(this, null);
                        }
                    }
                    catch
                    { }
                    break;
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only key-down and system key-down (Alt chord) messages are matched. keyData includes
            // the modifiers, so each case needs its exact chord; for example, Ctrl+W and
            // Ctrl+Shift+W reach different handlers. A matched chord returns true even when its
            // field is null, so the key is consumed.
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
                switch (keyData)
                {
                    case Keys.Escape: if (OnBody_Escape != null) OnBody_Escape(this, null); return true;

                    // Close, Minimize
                    case Keys.W | Keys.Control: if (OnClose_Click != null) OnClose_Click(this, null); return true;
                    case Keys.W | Keys.Shift: if (OnCloseOthers_Click != null) OnCloseOthers_Click(this, null); return true;
                    case Keys.W | Keys.Control | Keys.Alt: if (OnCloseWindow_Click != null) OnCloseWindow_Click(this, null); return true;
                    case Keys.W | Keys.Control | Keys.Shift: if (OnCloseAll_Click != null) OnCloseAll_Click(this, null); return true;
                    case Keys.M | Keys.Control: if (OnMinimize_Click != null) OnMinimize_Click(this, null); return true;
                    case Keys.M | Keys.Control | Keys.Shift: if (OnMinimizeAll_Click != null) OnMinimizeAll_Click(this, null); return true;

                    // Tab
                    case Keys.Tab | Keys.Control: if (OnDocument_Tab != null) OnDocument_Tab(this, null); return true;
                    case Keys.Tab | Keys.Shift: if (OnWindow_Tab != null) OnWindow_Tab(this, null); return true;

                    // Document
                    case Keys.Z | Keys.Control: if (OnTab_New != null) OnTab_New(this, null); return true;
                    case Keys.S | Keys.Control | Keys.Shift: if (OnLayout_Save != null) OnLayout_Save(this, null); return true;
                    case Keys.Y | Keys.Control: if (OnTab_Hide != null) OnTab_Hide(this, null); return true;
                    case Keys.O | Keys.Control: if (OnOpenNewWindow_Click != null) OnOpenNewWindow_Click(this, null); return true;
                    case Keys.F11: if (OnFullScreen_Click != null) OnFullScreen_Click(this, null); return true;

                    // Private Note
                    case Keys.P | Keys.Control | Keys.Shift: if (OnNewPrivateNote_Click != null) OnNewPrivateNote_Click(this, null); return true;
                    case Keys.P | Keys.Control | Keys.Alt: if (OnOpenPrivateNote_Click != null) OnOpenPrivateNote_Click(this, null); return true;

                    // Zoom In, Out
                    case Keys.OemCloseBrackets | Keys.Control: if (OnBody_ZoomIn != null) OnBody_ZoomIn(this, null); return true;
                    case Keys.OemOpenBrackets | Keys.Control: if (OnBody_ZoomOut != null) OnBody_ZoomOut(this, null); return true;

                    // Focus Bible Control
                    case Keys.S | Keys.Control | Keys.Alt: if (OnCommand_Focus != null) OnCommand_Focus(this, null); return true;
                    // Ctrl+S alone raises OnBible_Focus; with Alt added it raises OnCommand_Focus,
                    // and with Shift added it raises OnLayout_Save.
                    case Keys.S | Keys.Control: if (OnBible_Focus != null) OnBible_Focus(this, null); return true;
                    case Keys.D | Keys.Control | Keys.Alt: if (OnChapter_Focus != null) OnChapter_Focus(this, null); return true;
                    case Keys.C | Keys.Control | Keys.Alt: if (OnVerse_Focus != null) OnVerse_Focus(this, null); return true;

                    case Keys.J | Keys.Control: if (OnOpenCompareVersion_Click != null) OnOpenCompareVersion_Click(this, null); return true;
                    case Keys.E | Keys.Control: if (OnOpenMap_Click != null) OnOpenMap_Click(this, null); return true;
                    case Keys.D | Keys.Control: if (OnOpenDictionary_Click != null) OnOpenDictionary_Click(this, null); return true;
                    case Keys.F | Keys.Control | Keys.Shift: if (OnOpenSearch_Click != null) OnOpenSearch_Click(this, null); return true;
                }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ScrollablePanel_Click(object sender, EventArgs e)
        {
            this.Focus();
        }
        private void ScrollablePanel_DragOver(object sender, DragEventArgs e)
        {
            // The DragEventArgs go to the handler unchanged, so the handler can set e.Effect to
            // accept or refuse the drop.
            if (OnBody_DragOver != null) OnBody_DragOver(this, e);
        }

        public void AddControl(Control item)
        {
            // The count is taken before the Add below, so the first child has index 0 and sits at
            // y = TOP_POS.
            int count = this.Controls.Count;
            // Items stack by child count, so this assumes every child has the same height as item
            // and none was removed; e.g. the third 26-pixel item goes to y = 2 × (26 + 4) + 4 =
            // 64. TOP_POS serves as both gap and top margin.
            item.Location = new Point(LEFT_POS, count * (item.Height + TOP_POS) + TOP_POS);
            // The width leaves the 8-pixel left offset and a 4-pixel right margin.
            item.Size = new Size(this.Width - (LEFT_POS + RIGHT_POS), item.Height);
            item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(item);
        }
        /// <summary>
        /// Uses the same stacking as the default overload but with caller margins, and top again
        /// serves as both the first offset and the gap. For example, left 2, right 2, top 0 and
        /// 20-pixel items put the third item at (2, 40) with width Width - 4.
        /// </summary>
        public void AddControl(Control item, int left, int right, int top)
        {
            int count = this.Controls.Count;
            item.Location = new Point(left, count * (item.Height + top) + top);
            item.Size = new Size(this.Width - (left + right), item.Height);
            item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(item);
        }
        public void RemoveControl(Control item)
        {
            // The other children keep their positions, and a later AddControl places its item by
            // the reduced count.
            this.Controls.Remove(item);
        }
        public void ClearControl()
        {
            // Children are removed without being disposed, and the next AddControl starts again at
            // the top.
            this.Controls.Clear();
        }
        public void CheckAllDocument(bool check)
        {
            int count = this.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                if (this.Controls[i] is OptionItem)
                {
                    OptionItem item = (OptionItem)this.Controls[i];
                    item.Selected = check;
                }
            }
        }
        /// <summary>
        /// Adds width to the current width of each OptionItem child, so a negative value narrows
        /// them; other children keep their size.
        /// </summary>
        public void ExpandWidthDocument(int width)
        {
            int count = this.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                if (this.Controls[i] is OptionItem)
                {
                    OptionItem item = (OptionItem)this.Controls[i];
                    item.Width = item.Width + width;
                }
            }
        }
    }
}
