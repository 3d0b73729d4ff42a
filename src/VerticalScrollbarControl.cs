/*
 * A skinned vertical scroll bar for Windows Forms that paints its own arrows, channel and thumb
 * from bitmap resources and reports what the user does to its host through public delegate fields.
 * Value is a pixel offset of the thumb inside the track, not a position in Minimum..Maximum units.
 * GetThumbHeight recomputes and caches the track and thumb heights from the control height,
 * LargeChange, Maximum and Zoom, and OnPaint and MouseDown both call it before using them. Arrow
 * and channel presses only raise the Top or Bottom callbacks and leave Value for the host to
 * change, while a channel press keeps raising them from a timer until a bound is reached or the
 * button is released. Dragging the thumb sets Value directly and reports each step, and key
 * presses are only translated into callbacks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace LanriRex
{
    /// <summary>
    /// All layout is in pixels: the up arrow's width sets the control width, and the track is the
    /// control height minus both arrow heights, with the thumb sliding inside it.
    /// </summary>
    public class VerticalScrollbarControl : UserControl
    {
        /// <summary>
        /// Callbacks are plain public delegate fields rather than events. Assigning one with =
        /// replaces any earlier handler, while += combines handlers. Every call site checks for
        /// null, so an unassigned callback is skipped. Key and mouse callbacks receive the original
        /// KeyEventArgs or MouseEventArgs as their EventArgs.
        /// </summary>
        public EventHandler OnScrollBar_Top;
        public EventHandler OnScrollBar_Bottom;
        public EventHandler OnScrollBar_Escape;
        public EventHandler OnScrollBar_Reload;
        public EventHandler OnScrollBar_StopReload;
        public EventHandler OnScrollBar_Selected;
        public EventHandler OnScrollBar_DragOver;
        public EventHandler OnScrollBar_DragEnd;
        public EventHandler OnScrollBar_MouseUp;
        public EventHandler OnScrollBar_MouseMove;
        public EventHandler OnScrollBar_MouseOver;
        public EventHandler OnScrollBar_MouseLeave;
        public EventHandler OnScrollBar_ZoomIn;
        public EventHandler OnScrollBar_ZoomOut;
        public EventHandler OnFullScreen_Click;
        public EventHandler OnScrollBar_KeyDown_Home;
        public EventHandler OnScrollBar_KeyDown_End;
        public EventHandler OnScrollBar_KeyDown_PageUp;
        public EventHandler OnScrollBar_KeyDown_PageDown;
        public EventHandler OnScrollBar_KeyDown_Up;
        public EventHandler OnScrollBar_KeyDown_Down;
        public EventHandler OnScrollBar_KeyDown_Left;
        public EventHandler OnScrollBar_KeyDown_Right;
        public EventHandler OnScrollBar_KeyDown_Search;
        public EventHandler OnClose_Click;
        public EventHandler OnCloseOthers_Click;
        public EventHandler OnCloseWindow_Click;
        public EventHandler OnCloseAll_Click;
        public EventHandler OnNewPrivateNote_Click;
        public EventHandler OnLayout_Save;
        public EventHandler OnDocument_Save;
        public EventHandler OnCommand_Focus;
        public EventHandler OnBible_Focus;
        public EventHandler OnChapter_Focus;
        public EventHandler OnVerse_Focus;


        /// <summary>
        /// The arrow images' sizes drive the layout, and ThumbMiddleImage is the only thumb image
        /// that OnPaint draws, stretched to the whole thumb.
        /// </summary>
        protected Image m_moUpArrowImage;
        protected Image m_moDownArrowImage;
        protected Image moThumbArrowImage;
        protected Image m_moThumbTopSpanImage;
        protected Image m_moThumbBottomSpanImage;
        protected Image m_moThumbMiddleImage;
        protected Image m_moThumbMiddleImage_Hover;
        /// <summary>
        /// Minimum and Maximum do not bound Value. Maximum divides LargeChange in GetThumbHeight,
        /// and MoveThumb needs Maximum - Minimum to be positive before dragging moves anything.
        /// </summary>
        protected int m_moMinimum;
        /// <summary>
        /// Pixel offset of the thumb's top below the up arrow, kept between 0 and track height
        /// minus thumb height; IsMinimum and IsMaximum compare it exactly with those two ends.
        /// </summary>
        protected int m_moValue;
        protected Color m_moChannelColor = Color.Empty;
        /// <summary>
        /// LargeChange over Maximum is the thumb's share of the track, so the defaults of 10 and
        /// 100 make the thumb one tenth of the track before Zoom applies.
        /// </summary>
        protected int m_moLargeChange = 10;
        protected int m_moSmallChange = 1;
        protected int m_moMaximum = 100;
        /// <summary>
        /// Percentage that shrinks the thumb as it grows: at 100 the size is unchanged, and at 200
        /// the thumb is half as tall.
        /// </summary>
        protected int m_moZoom = 100;

        /// <summary>
        /// Only GetThumbHeight writes these two. The Value setter, IsMaximum and MoveThumb read
        /// whatever was computed last, so they lag a resize until the next paint or mouse press.
        /// </summary>
        private int m_moTrackHeight = 0;
        private int m_moThumbHeight = 0;
        /// <summary>
        /// Distance from the thumb's top to the point where it was grabbed, so the thumb keeps that
        /// offset under the cursor while it is dragged.
        /// </summary>
        private int m_nClickPoint = 0;
        protected bool m_moAutoSize;

        /// <summary>
        /// Selects the hover image for the thumb in OnPaint.
        /// </summary>
        private bool m_moMouseHover = false;
        /// <summary>
        /// ThumbDown marks a press on the thumb. TopDown and BottomDown tell the timer which way to
        /// repeat. Dragging becomes true on the first left-button move after a thumb press. MouseUp
        /// clears all four.
        /// </summary>
        private bool m_moThumbDown = false;
        private bool m_moThumbTopDown = false;
        private bool m_moThumbBottomDown = false;
        private bool m_moThumbDragging = false;
        /// <summary>
        /// Repeats the Top or Bottom callback while the channel is held. Its Interval is never set
        /// here, so it keeps the Windows Forms default.
        /// </summary>
        System.Windows.Forms.Timer timerThumbDown;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Wires the timer tick and the mouse and key handlers, and gives the control a 193 by 112
        /// starting size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // timerThumbDown
            // 
            this.timerThumbDown = new Timer(components);
            this.timerThumbDown.Tick += new System.EventHandler(this.timerThumbDown_Tick);
            // 
            // VerticalScrollbarControl
            // 
            this.Name = "VerticalScrollbarControl";
            this.Size = new System.Drawing.Size(193, 112);
            this.MouseLeave += new System.EventHandler(this.VerticalScrollbarControl_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.VerticalScrollbarControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VerticalScrollbarControl_MouseDown);
            this.MouseHover += new System.EventHandler(this.VerticalScrollbarControl_MouseHover);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VerticalScrollbarControl_MouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VerticalScrollbarControl_KeyDown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// HEIGHT_MINIMUM is the smallest thumb height GetThumbHeight allows. HEIGHT_DELTA is added
        /// to the drawn and clickable thumb whenever the thumb is above that floor.
        /// </summary>
        const int HEIGHT_MINIMUM = 12;
        const int HEIGHT_DELTA = 7;
        public VerticalScrollbarControl()
        {
            // Must run first so the timer and handlers exist and Height holds the starting size
            // that GetThumbHeight reads.
            InitializeComponent();
            // ResizeRedraw repaints on every resize, which makes OnPaint recompute the thumb for
            // the new height. AllPaintingInWmPaint and DoubleBuffer draw off screen to avoid
            // flicker.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            m_moChannelColor = System.Drawing.Color.White;
            // The images have to be assigned before GetThumbHeight, because it reads the arrow
            // heights.
            UpArrowImage = Properties.Resources.UpArrow;
            ThumbTopSpanImage = Properties.Resources.ThumbSpanTop;
            ThumbMiddleImage = Properties.Resources.ThumbMiddle;
            ThumbMiddleImage_Hover = Properties.Resources.ThumbMiddle_Hover;
            ThumbBottomSpanImage = Properties.Resources.ThumbSpanBottom;
            DownArrowImage = Properties.Resources.DownArrow;
            GetThumbHeight();
            // The control is exactly as wide as the up arrow, which OnPaint stretches the arrows
            // to.
            this.Width = UpArrowImage.Width;
            // The minimum height fits both arrows plus the thumb height computed at the starting
            // size, so the track cannot shrink below that thumb.
            this.MinimumSize = new System.Drawing.Size(UpArrowImage.Width, UpArrowImage.Height + DownArrowImage.Height + m_moThumbHeight);
        }

        /// <summary>
        /// Runs only after a channel press. It fires the callback for the held direction on each
        /// tick.
        /// </summary>
        private void timerThumbDown_Tick(object sender, EventArgs e)
        {
            if (m_moThumbTopDown)
            {
                // The host is expected to move Value inside this callback, because the bound check
                // that follows reads the updated Value.
                if (OnScrollBar_Top != null)
                    OnScrollBar_Top(this, e);
                // The timer stops here only once Value reaches the end. If the host never changes
                // Value, ticks continue until MouseUp turns the timer off.
                if (IsMinimum)
                {
                    timerThumbDown.Enabled = false;
                    return;
                }
            }
            else if (m_moThumbBottomDown)
            {
                if (OnScrollBar_Bottom != null)
                    OnScrollBar_Bottom(this, e);
                if (IsMaximum)
                {
                    timerThumbDown.Enabled = false;
                    return;
                }
            }
        }
        /// <summary>
        /// Draws in this order: the channel and its edges, the up arrow, the thumb, then the down
        /// arrow last so it covers anything drawn into its area.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Nearest-neighbour sampling stretches the skin bitmaps without blending neighbouring
            // pixels.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            using (System.Drawing.Brush brushChannel = new System.Drawing.SolidBrush(m_moChannelColor))
            using (System.Drawing.Brush brushEdge = new System.Drawing.SolidBrush(System.Drawing.Color.White))
            {
                // One-pixel white edges at x = 0 and x = Width - 1 frame the channel fill between
                // them. All three start below the up arrow, and their height of Height minus the
                // down arrow runs past the track, into the area the down arrow is painted over.
                e.Graphics.FillRectangle(brushEdge, new Rectangle(0, UpArrowImage.Height, 1, this.Height - DownArrowImage.Height));
                e.Graphics.FillRectangle(brushEdge, new Rectangle(this.Width - 1, UpArrowImage.Height, 1, this.Height - DownArrowImage.Height));
                e.Graphics.FillRectangle(brushChannel, new Rectangle(1, UpArrowImage.Height, this.Width - 2, this.Height - DownArrowImage.Height));
            }


            // Stretched to the full control width at its own height.
            if (UpArrowImage != null)
                e.Graphics.DrawImage(UpArrowImage, 0, 0, this.Width, UpArrowImage.Height);

            {
                // Screen top of the thumb: for example, Value 50 below a 17 px up arrow puts it at
                // y = 67.
                int nTop = m_moValue;

                nTop += UpArrowImage.Height;

                // Recomputed on every paint, so the cached track and thumb heights follow the
                // current control height and Zoom.
                bool isHeightMinimum = GetThumbHeight();
                // The drawn thumb is HEIGHT_DELTA taller than the computed height unless it sits
                // at the floor, so 20 px draws as 27 and 12 stays 12. The hit rectangle in
                // MouseDown uses the same drawn height, up to the down arrow that covers it.
                int nHeight = m_moThumbHeight + (isHeightMinimum ? 0 : HEIGHT_DELTA);
                // Only the middle image is drawn, stretched over the whole thumb from x = 1 to
                // Width - 1.
                if (m_moMouseHover)
                    e.Graphics.DrawImage(ThumbMiddleImage_Hover, 1, nTop, this.Width - 2, nHeight);
                else
                    e.Graphics.DrawImage(ThumbMiddleImage, 1, nTop, this.Width - 2, nHeight);
                nTop += nHeight;
            }

            //Bottom arrow
            if (DownArrowImage != null)
                e.Graphics.DrawImage(DownArrowImage, 0, this.Height - DownArrowImage.Height, this.Width, DownArrowImage.Height);
        }
        /// <summary>
        /// Turning AutoSize on snaps the width back to the up arrow's width. Turning it off leaves
        /// the width as it is.
        /// </summary>
        public override System.Boolean AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
                if (base.AutoSize)
                    this.Width = m_moUpArrowImage.Width;
            }
        }
        /// <summary>
        /// True only at the top end of the track, as 0 is the lowest value the setter and MoveThumb
        /// store.
        /// </summary>
        public bool IsMinimum
        {
            get
            {
                return m_moValue == 0;
            }
        }
        /// <summary>
        /// Exact equality with the cached sizes. With a 200 px track and a 20 px thumb it is true
        /// only at Value 180.
        /// </summary>
        public bool IsMaximum
        {
            get
            {
                return m_moValue + m_moThumbHeight == m_moTrackHeight;
            }
        }


        /// <summary>
        /// Like Minimum, Maximum and Zoom, this setter neither recomputes nor repaints. The new
        /// value takes effect at the next paint or mouse press, when GetThumbHeight runs.
        /// </summary>
        [Category("Behavior"), Description("LargeChange")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public int LargeChange
        {
            set
            {
                m_moLargeChange = value;
            }
            get
            {
                return m_moLargeChange;
            }
        }


        [Category("Behavior"), Description("SmallChange")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public int SmallChange
        {
            set
            {
                m_moSmallChange = value;
            }
            get
            {
                return m_moSmallChange;
            }
        }


        [Category("Behavior"), Description("Minimum")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public int Minimum
        {
            set
            {
                m_moMinimum = value;
            }
            get
            {
                return m_moMinimum;
            }

        }

        [Category("Behavior"), Description("Maximum")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public int Maximum
        {
            get
            {
                return m_moMaximum;
            }
            set
            {
                m_moMaximum = value;
            }

        }
        [Category("Behavior"), Description("Zoom")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public int Zoom
        {
            get
            {
                return m_moZoom;
            }
            set
            {
                m_moZoom = value;
            }
        }



        [Category("Behavior"), Description("Value")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public int Value
        {
            get
            {
                return m_moValue;
            }

            // Clamps to the track and repaints. With a 200 px track and a 20 px thumb, 250 becomes
            // 180 and -5 becomes 0.
            set
            {
                m_moValue = value;
                // GetThumbHeight never leaves the thumb taller than the track, so the upper limit
                // of track minus thumb is never below zero.
                if (m_moValue < 0) m_moValue = 0;
                else if ((m_moValue + m_moThumbHeight) > m_moTrackHeight)
                    m_moValue = m_moTrackHeight - m_moThumbHeight;
                this.Invalidate();
            }
        }



        /// <summary>
        /// Setting the colour does not repaint, so a change shows at the next paint.
        /// </summary>
        [Category("Skin")]
        [Description("Channel Color")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public System.Drawing.Color ChannelColor
        {
            get
            {
                return m_moChannelColor;
            }
            set
            {
                m_moChannelColor = value;
            }
        }

        /// <summary>
        /// Changing an arrow image does not resize the control or repaint it, although its width
        /// and height feed the layout from the next GetThumbHeight and paint onward.
        /// </summary>
        [Category("Skin")]
        [Description("Up Arrow Graphic")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public System.Drawing.Image UpArrowImage
        {
            get
            {
                return m_moUpArrowImage;
            }
            set
            {
                m_moUpArrowImage = value;
            }
        }
        [Category("Skin")]
        [Description("Up Arrow Graphic")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public System.Drawing.Image DownArrowImage
        {
            get
            {
                return m_moDownArrowImage;
            }
            set
            {
                m_moDownArrowImage = value;
            }
        }

        [Category("Skin")]
        [Description("Up Arrow Graphic")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public System.Drawing.Image ThumbTopSpanImage
        {
            get
            {
                return m_moThumbTopSpanImage;
            }
            set
            {
                m_moThumbTopSpanImage = value;
            }
        }

        /// <summary>
        /// Besides being the drawn thumb, its width sets the width of the clickable column in
        /// MouseDown.
        /// </summary>
        [Category("Skin")]
        [Description("Middle Graphic")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public System.Drawing.Image ThumbMiddleImage
        {
            get
            {
                return m_moThumbMiddleImage;
            }
            set
            {
                m_moThumbMiddleImage = value;
            }
        }

        [Category("Skin")]
        [Description("Middle Hover Graphic")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public System.Drawing.Image ThumbMiddleImage_Hover
        {
            get
            {
                return m_moThumbMiddleImage_Hover;
            }
            set
            {
                m_moThumbMiddleImage_Hover = value;
            }
        }

        [Category("Skin")]
        [Description("Up Arrow Graphic")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        public System.Drawing.Image ThumbBottomSpanImage
        {
            get
            {
                return m_moThumbBottomSpanImage;
            }
            set
            {
                m_moThumbBottomSpanImage = value;
            }
        }

        /// <summary>
        /// Translates key presses into host callbacks and never changes Value itself.
        /// </summary>
        private void VerticalScrollbarControl_KeyDown(object sender, KeyEventArgs e)
        {
            // F5, F4, F11 and Escape are compared on the whole KeyData, so they match only with no
            // modifier held. Ctrl+F5 instead falls into the Ctrl branch, where nothing matches it.
            if (e.KeyData == Keys.F5)
            {
                if (OnScrollBar_Reload != null)
                    OnScrollBar_Reload(this, e);
            }
            else if (e.KeyData == Keys.F4)
            {
                if (OnScrollBar_StopReload != null)
                    OnScrollBar_StopReload(this, e);
            }
            else if (e.KeyData == Keys.F11)
            {
                if (OnFullScreen_Click != null)
                    OnFullScreen_Click(this, e);
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (OnScrollBar_Escape != null)
                    OnScrollBar_Escape(this, e);
            }
            else if (e.Control)
            {
                // In the Ctrl branch only KeyCode is compared, so extra Shift or Alt keys do not
                // stop a match, except for S and W, which branch on them.
                if (e.KeyCode == Keys.F)
                    {
                        if (OnScrollBar_KeyDown_Search != null)
                            OnScrollBar_KeyDown_Search(this, e);
                    }
                else if (e.KeyCode == Keys.S)
                {
                    // Alt is tested before Shift here, so Ctrl+Alt+Shift+S goes to the command
                    // focus callback.
                    if (e.Alt)
                    {//ctrl + alt + s
                        if (OnCommand_Focus != null)
                            OnCommand_Focus(this, e);
                    }
                    else if (e.Shift)
                    {//ctrl + shift + s
                        if (OnLayout_Save != null)
                            OnLayout_Save(this, e);
                    }
                    else
                    {//ctrl + s
                        if (OnBible_Focus != null)
                            OnBible_Focus(this, e);
                    }
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (OnNewPrivateNote_Click != null)
                        OnNewPrivateNote_Click(this, e);
                }
                else if (e.KeyCode == Keys.L)
                {
                    if (OnDocument_Save != null)
                        OnDocument_Save(this, e);
                }
                else if (e.KeyCode == Keys.W)
                {
                    // Here Shift is tested before Alt, so Ctrl+Shift+Alt+W goes to close all.
                    if (e.Shift)
                    {//ctrl + shift + w
                        if (OnCloseAll_Click != null)
                            OnCloseAll_Click(this, e);
                    }
                    else if (e.Alt)
                    {//ctrl + alt + w
                        if (OnCloseWindow_Click != null)
                            OnCloseWindow_Click(this, e);
                    }
                    else
                    {//ctrl + w
                        if (OnClose_Click != null)
                            OnClose_Click(this, e);
                    }
                }
                else if (e.KeyCode == Keys.Home)
                {
                    if (OnScrollBar_KeyDown_Home != null)
                        OnScrollBar_KeyDown_Home(this, e);
                }
                else if (e.KeyCode == Keys.End)
                {
                    if (OnScrollBar_KeyDown_End != null)
                        OnScrollBar_KeyDown_End(this, e);
                }
                else if (e.KeyCode == Keys.Prior)
                {
                    // Keys.Prior and Keys.Next are the Page Up and Page Down keys.
                    if (OnScrollBar_KeyDown_PageUp != null)
                        OnScrollBar_KeyDown_PageUp(this, e);
                }
                else if (e.KeyCode == Keys.Next)
                {
                    if (OnScrollBar_KeyDown_PageDown != null)
                        OnScrollBar_KeyDown_PageDown(this, e);
                }
                else if (e.KeyCode == Keys.Up)
                {
                    if (OnScrollBar_KeyDown_Up != null)
                        OnScrollBar_KeyDown_Up(this, e);
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (OnScrollBar_KeyDown_Down != null)
                        OnScrollBar_KeyDown_Down(this, e);
                }
                else if (e.KeyCode == Keys.Right)
                {
                    if (OnScrollBar_KeyDown_Right != null)
                        OnScrollBar_KeyDown_Right(this, e);
                }
                else if (e.KeyCode == Keys.Left)
                {
                    if (OnScrollBar_KeyDown_Left != null)
                        OnScrollBar_KeyDown_Left(this, e);
                }
                else if (e.KeyCode == Keys.OemOpenBrackets)
                {
                    // Ctrl+[ zooms out and Ctrl+] zooms in. The OemOpenBrackets and
                    // OemCloseBrackets keys are the bracket keys on a US layout.
                    if (OnScrollBar_ZoomOut != null)
                        OnScrollBar_ZoomOut(this, e);
                }
                else if (e.KeyCode == Keys.OemCloseBrackets)
                {
                    if (OnScrollBar_ZoomIn != null)
                         OnScrollBar_ZoomIn(this, e);
                }
            }
            else if (e.Shift)
            {
                // Without Ctrl, only Shift+W is handled. Since only KeyCode is tested, Alt+Shift+W
                // matches as well.
                if (e.KeyCode == Keys.W)
                {//shift + w
                    if (OnCloseOthers_Click != null)
                        OnCloseOthers_Click(this, e);
                }
            }

        }



        /// <summary>
        /// Only the left button acts. A press starts a drag on the thumb, steps once on an arrow,
        /// or pages with repeat in the channel.
        /// </summary>
        private void VerticalScrollbarControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Reads the cursor's current position in client coordinates rather than
                // e.Location. The channel test further down uses e.Y instead.
                Point pt = this.PointToClient(System.Windows.Forms.Cursor.Position);
                // Refreshes the cached track and thumb heights and learns whether the thumb sits
                // at the floor, which decides whether HEIGHT_DELTA applies.
                bool isHeightMinimum = GetThumbHeight();
                int nTop = m_moValue;

                nTop += UpArrowImage.Height;
                // A column from x = 1 as wide as the thumb image, spanning the full height.
                // Presses outside it do nothing.
                System.Drawing.Rectangle recThumb_Full_Height = new System.Drawing.Rectangle(new System.Drawing.Point(1, 0), new System.Drawing.Size(ThumbMiddleImage.Width, this.Height));
                if (recThumb_Full_Height.Contains(pt))
                {
                    // Hit height is the drawn height, cut off at the top of the down arrow. For
                    // example, with a 17 px arrow, a 200 px track, Value 180 and a 20 px thumb,
                    // nTop is 197, the drawn height is 27, and the limit is 217 - 197 = 20.
                    System.Drawing.Rectangle recThumb = new System.Drawing.Rectangle(new System.Drawing.Point(1, nTop), new System.Drawing.Size(ThumbMiddleImage.Width, Math.Min(m_moThumbHeight + (isHeightMinimum ? 0 : HEIGHT_DELTA), UpArrowImage.Height + m_moTrackHeight - nTop)));
                    if (recThumb.Contains(pt))
                    {
                        // For example, a press at y = 75 on a thumb whose top is at 67 stores 8.
                        m_nClickPoint = pt.Y - nTop;
                        m_moThumbDown = true;
                    }
                    // Click arrow
                    else
                    {
                        // An up arrow press fires Top once and sets the flag, but it does not
                        // start the timer, so holding the arrow gives one step.
                        System.Drawing.Rectangle recTopArrow = new System.Drawing.Rectangle(new System.Drawing.Point(1, 0), new System.Drawing.Size(UpArrowImage.Width, UpArrowImage.Height));
                        if (recTopArrow.Contains(pt))
                        {
                            // Nothing happens at the top bound or when no handler is assigned, and
                            // the flag then stays false.
                            if ((!IsMinimum) && (OnScrollBar_Top != null))
                            {
                                OnScrollBar_Top(this, e);
                                m_moThumbTopDown = true;
                            }
                        }
                        else
                        {
                            // The down arrow starts at the up arrow height plus the track, which
                            // is Height minus the down arrow height. It is sized from the up
                            // arrow's dimensions.
                            Rectangle recBottomArrow = new Rectangle(new System.Drawing.Point(1, UpArrowImage.Height + m_moTrackHeight), new System.Drawing.Size(UpArrowImage.Width, UpArrowImage.Height));
                            if (recBottomArrow.Contains(pt))
                            {
                                if ((!IsMaximum) && (OnScrollBar_Bottom != null))
                                {
                                    OnScrollBar_Bottom(this, e);
                                    m_moThumbBottomDown = true;
                                }

                            }
                            else
                            {
                                // The thumb rectangle has already been ruled out, so a y below the
                                // thumb's top means the press is under the thumb and pages down. A
                                // press above it pages up.
                                if (e.Y > nTop)
                                {
                                    if ((!IsMaximum) && (OnScrollBar_Bottom != null))
                                    {
                                        OnScrollBar_Bottom(this, e);
                                        m_moThumbBottomDown = true;
                                        // Starts the repeat. Tick keeps firing the same callback
                                        // until the bound is reached or MouseUp stops it.
                                        timerThumbDown.Enabled = true;
                                    }
                                }
                                else if (e.Y < nTop)
                                {
                                    if ((!IsMinimum) && (OnScrollBar_Top != null))
                                    {
                                        OnScrollBar_Top(this, e);
                                        m_moThumbTopDown = true;
                                        timerThumbDown.Enabled = true;
                                    }
                                }



                            }

                        }

                    }
                }

            }
        }
        /// <summary>
        /// The first left-button move after a thumb press turns into a drag. Moves without a thumb
        /// press are ignored.
        /// </summary>
        private void VerticalScrollbarControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (m_moThumbDown)
                    m_moThumbDragging = true;

                if (m_moThumbDragging)
                {
                    MoveThumb(sender, e, e.Y);

                }
            }

        }



        /// <summary>
        /// Ends every kind of press and stops any repeat before telling the host, even when the
        /// press started nothing.
        /// </summary>
        private void VerticalScrollbarControl_MouseUp(object sender, MouseEventArgs e)
        {
            m_moThumbDown = false;
            m_moThumbTopDown = false;
            m_moThumbBottomDown = false;
            m_moThumbDragging = false;
            timerThumbDown.Enabled = false;
            if (OnScrollBar_MouseUp != null)
                OnScrollBar_MouseUp(this, e);
        }


        /// <summary>
        /// The guard changes the cursor and repaints only once per entry. DoEvents handles pending
        /// messages before the repaint with the hover image is queued.
        /// </summary>
        private void VerticalScrollbarControl_MouseHover(object sender, EventArgs e)
        {
            if (!m_moMouseHover)
            {
                m_moMouseHover = true;
                this.Cursor = Cursors.Hand;
                Application.DoEvents();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Undoes the hover state so the next paint uses the normal thumb image.
        /// </summary>
        private void VerticalScrollbarControl_MouseLeave(object sender, EventArgs e)
        {
            if (m_moMouseHover)
            {
                m_moMouseHover = false;
                this.Cursor = Cursors.Default;
                Application.DoEvents();
                this.Invalidate();
            }
        }
        /// <summary>
        /// Moves the thumb so the grab point follows the mouse. Value is written straight into the
        /// field, bypassing the setter, and clamped here to the same range the setter uses.
        /// </summary>
        private void MoveThumb(object sender, MouseEventArgs e, int locationY)
        {
            if (m_moThumbDown)
            {
                // Both ranges must be positive. A thumb that fills the track, or a Maximum not
                // above Minimum, leaves the thumb where it is and sends no callback.
                int nMaxMin = Maximum - Minimum;
                int nMaxThumb = m_moTrackHeight - m_moThumbHeight;
                if (nMaxThumb > 0 && nMaxMin > 0)
                {
                    // For example, a 17 px arrow, a grab offset of 8 and y = 100 give a shift of
                    // 75, which is stored as is when the track leaves 180 px of travel. A y of 10
                    // gives -15, which is stored as 0.
                    int nHeightShift = locationY - (UpArrowImage.Height + m_nClickPoint);
                    if (nHeightShift < 0) m_moValue = 0;
                    else if (nHeightShift > nMaxThumb)
                        m_moValue = nMaxThumb;
                    else
                        m_moValue = locationY - (UpArrowImage.Height + m_nClickPoint);

                    // Repaints now without pumping messages, so no mouse handler re-enters
                    // before the host is notified.
                    this.Invalidate();
                    this.Update();
                    if (OnScrollBar_MouseMove != null)
                        OnScrollBar_MouseMove(sender, e);
                }
            }
        }
        /// <summary>
        /// Recomputes the track and thumb heights and returns true only when the thumb was raised
        /// to HEIGHT_MINIMUM.
        /// </summary>
        public Boolean GetThumbHeight()
        {
            bool bIsMinimum = false;
            // The track is what remains of the control height between the two arrows.
            m_moTrackHeight = this.Height - (UpArrowImage.Height + DownArrowImage.Height);
            // Float division keeps the fraction: LargeChange 10 over Maximum 100 on a 200 px track
            // gives 20.
            float fThumbHeight = (float)LargeChange / Maximum * m_moTrackHeight;
            // Zoom divides the height: at 200 the 20 px thumb becomes 10, which the floor below
            // raises to 12, and the method returns true. At 50 it becomes 40.
            fThumbHeight = 100 * fThumbHeight / m_moZoom;

            // The thumb is never taller than the track and never shorter than HEIGHT_MINIMUM. Only
            // the raise to that floor returns true.
            m_moThumbHeight = (int)fThumbHeight;
            if (m_moThumbHeight > m_moTrackHeight)
                m_moThumbHeight = m_moTrackHeight;
            else if (m_moThumbHeight < HEIGHT_MINIMUM)
            {
                m_moThumbHeight = HEIGHT_MINIMUM;
                bIsMinimum = true;
            }
            return bIsMinimum;
        }
    }
}
