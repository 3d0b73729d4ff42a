/*
 * Draws and drives a skinned horizontal scrollbar: a back arrow, a channel, a thumb made of a left
 * cap, a stretched middle and a right cap, and a forward arrow. Two numbers describe the position
 * and are kept in step by hand: m_moValue in the Minimum to Maximum range, and m_moThumbLeft, the
 * thumb's pixel offset into the channel. Setting Value maps value to pixels, while arrow clicks,
 * the two public arrow methods and thumb drags move the pixels and map back to a value. A drag
 * begins in MouseDown on the thumb, advances through MouseMove and MoveThumb, and ends in MouseUp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;


namespace LanriRex
{
    public class HorizontalScrollbarControl : UserControl
    {
        protected Image m_moBackArrowImage;
        protected Image m_moForwardArrowImage;
        protected Image moThumbArrowImage;
        protected Image m_moThumbLeftSpanImage;
        protected Image m_moThumbRightSpanImage;
        protected Image m_moThumbMiddleImage;
        protected int m_moMinimum = 0;
        protected int m_moValue = 0;
        /// <summary>
        /// Distance from the thumb's left edge to the point pressed, so a drag keeps that point
        /// under the cursor.
        /// </summary>
        private int m_nClickPoint = 0;
        /// <summary>
        /// Thumb offset in pixels from the right edge of the back arrow; the arrow and drag code
        /// clamp it between 0 and the channel width minus the thumb width.
        /// </summary>
        protected int m_moThumbLeft;
        protected bool m_moAutoSize;

        /// <summary>
        /// Set when the left button goes down on the thumb; MouseMove turns it into
        /// m_moThumbDragging, and MouseUp clears both.
        /// </summary>
        private bool m_moThumbDown;
        private bool m_moThumbDragging;
        /// <summary>
        /// The lower clamp runs after the upper clamp to the channel width, so in a channel
        /// narrower than 16 pixels the thumb still comes out 16 wide.
        /// </summary>
        private const int WIDTH_MINIMUM = 16;
        /// <summary>
        /// Raised after arrow steps, Value assignments and every left-button mouse move.
        /// </summary>
        public EventHandler OnScrollBar_ValueChanged;
        public EventHandler OnScrollBar_MouseOver;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HorizontalScrollbarControl
            // 
            this.Name = "HorizontalScrollbarControl";
            this.Size = new System.Drawing.Size(193, 112);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HorizontalScrollbarControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HorizontalScrollbarControl_MouseDown);
            this.MouseHover += new System.EventHandler(this.HorizontalScrollbarControl_MouseHover);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HorizontalScrollbarControl_MouseUp);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// With these defaults the range is 0 to 100 with a page of 10, so the thumb covers about a
        /// tenth of the channel.
        /// </summary>
        protected Color m_moChannelColor = Color.Empty;
        protected int m_moLargeChange = 10;
        protected int m_moSmallChange = 1;
        protected int m_moMaximum = 100;

        /// <summary>
        /// The skin images are assigned before the size lines because Height, MinimumSize and
        /// GetThumbWidth all read the arrow sizes. The minimum width is both arrows plus a thumb
        /// width computed at the designer width of 193, so the control cannot shrink below that.
        /// </summary>
        public HorizontalScrollbarControl()
        {
            InitializeComponent();
            // Together these make every resize repaint the whole strip through a back buffer
            // without flicker.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // Set the default background color
            this.m_moChannelColor = Color.White;

            // Set the default skin
            this.BackArrowImage = global::LanriRex.Properties.Resources.BackArrow;
            this.ThumbLeftSpanImage = global::LanriRex.Properties.Resources.ThumbSpanLeft;
            this.ThumbMiddleImage = global::LanriRex.Properties.Resources.HorizontalThumbMiddle;
            this.ThumbRightSpanImage = global::LanriRex.Properties.Resources.ThumbSpanRight;
            this.ForwardArrowImage = global::LanriRex.Properties.Resources.ForwardArrow;

            this.Height = this.BackArrowImage.Height;
            this.MinimumSize = new Size(this.BackArrowImage.Width + this.ForwardArrowImage.Width + this.GetThumbWidth(), this.BackArrowImage.Height);
        }

        /// <summary>
        /// Paints in layers: back arrow, a one-pixel white line top and bottom with the channel
        /// colour between, the thumb, then the forward arrow. The channel rectangles run under the
        /// forward arrow, which covers the overlap because it is drawn last. Nearest-neighbour
        /// interpolation keeps stretched skin images sharp-edged.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            if (this.BackArrowImage != null)
            {
                e.Graphics.DrawImage(this.BackArrowImage, 0, 0, this.BackArrowImage.Width, this.Height);
            }

            using (Brush brush = new SolidBrush(m_moChannelColor))
            using (Brush brushWhite = new SolidBrush(Color.White))
            {
                e.Graphics.FillRectangle(brushWhite, new Rectangle(this.BackArrowImage.Width, 0, this.Width - this.ForwardArrowImage.Width, 1));
                e.Graphics.FillRectangle(brushWhite, new Rectangle(this.BackArrowImage.Width, this.Height - 1, this.Width - this.ForwardArrowImage.Width, 1));
                e.Graphics.FillRectangle(brush, new Rectangle(this.BackArrowImage.Width, 1, this.Width - this.ForwardArrowImage.Width, this.Height - 2));
            }
            // Thumb width is LargeChange over Maximum of the channel, clamped to the channel and
            // then to at least WIDTH_MINIMUM. Example: Width 200 with two 16-pixel arrows gives a
            // 168-pixel channel, and 10 * 168 / 100 = 16 as the integer division drops 0.8. The
            // same steps recur in Value, MouseDown, both arrow methods, MoveThumb and
            // GetThumbWidth, and they agree only while every copy matches.
            int nCenterWidth = this.Width - (this.BackArrowImage.Width + this.ForwardArrowImage.Width);
            int nWidthThumb = this.LargeChange * nCenterWidth / this.Maximum;
            if (nWidthThumb > nCenterWidth)
            {
                nWidthThumb = nCenterWidth;
            }
            if (nWidthThumb < WIDTH_MINIMUM)
            {
                nWidthThumb = WIDTH_MINIMUM;
            }
            int nLocationX = this.m_moThumbLeft;
            nLocationX = nLocationX + BackArrowImage.Width;
            // The caps keep their natural width and the middle image stretches over the rest of
            // the thumb; all three leave a one-pixel margin top and bottom.
            e.Graphics.DrawImage(this.ThumbLeftSpanImage, nLocationX, 1, this.ThumbLeftSpanImage.Width, this.Height - 2);
            nLocationX = nLocationX + ThumbLeftSpanImage.Width;
            int nThumbCenterWidth = nWidthThumb - (this.ThumbLeftSpanImage.Width + this.ThumbRightSpanImage.Width);
            e.Graphics.DrawImage(this.ThumbMiddleImage, nLocationX, 1, nThumbCenterWidth, this.Height - 2);
            nLocationX = nLocationX + nThumbCenterWidth;
            e.Graphics.DrawImage(this.ThumbRightSpanImage, nLocationX, 1, this.ThumbRightSpanImage.Width, this.Height - 2);
                
            if (this.ForwardArrowImage != null)
            {
                e.Graphics.DrawImage(this.ForwardArrowImage, this.Width - this.ForwardArrowImage.Width, 0, this.ForwardArrowImage.Width, this.Height);
            }
        }

        /// <summary>
        /// Turning AutoSize on snaps the height to the back arrow image; turning it off leaves the
        /// height as it is.
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
                if (base.AutoSize)
                {
                    this.Height = m_moBackArrowImage.Height;
                }
            }
        }

        /// <summary>
        /// Also sets the thumb width; a change repaints but does not move m_moThumbLeft until Value
        /// is set again.
        /// </summary>
        [
            Browsable(true),
            Category("Behavior"),
            Description("Large Change"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public int LargeChange
        {
            get
            {
                return m_moLargeChange;
            }
            set
            {
                m_moLargeChange = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Measured in pixels of thumb travel, not value units: each arrow step moves m_moThumbLeft
        /// by this amount and the value is then derived from the new position.
        /// </summary>
        [
            Browsable(true),
            Category("Behavior"),
            Description("Small Change"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public int SmallChange
        {
            get
            {
                return m_moSmallChange;
            }
            set
            {
                m_moSmallChange = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Added when pixels are mapped back to a value, and subtracted in the Value setter before
        /// mapping to pixels.
        /// </summary>
        [
            Browsable(true),
            Category("Behavior"),
            Description("Minimum"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public int Minimum
        {
            get
            {
                return m_moMinimum;
            }
            set
            {
                m_moMinimum = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Divisor in the thumb-width formula, so painting, clicks and Value assignments throw
        /// DivideByZeroException while it is 0.
        /// </summary>
        [
            Browsable(true),
            Category("Behavior"),
            Description("Maximum"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public int Maximum
        {
            get
            {
                return m_moMaximum;
            }
            set
            {
                m_moMaximum = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The value is kept as given; only values from Minimum to Maximum minus LargeChange land
        /// the thumb within its track. When Maximum minus Minimum equals LargeChange the ratio
        /// stays 0 and the thumb sits at the left. The event is raised even if the value is
        /// unchanged.
        /// </summary>
        [
            Browsable(true),
            Category("Behavior"),
            Description("Value"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public int Value
        {
            get
            {
                return m_moValue;
            }
            set
            {
                this.m_moValue = value;
                int nCenterWidth = this.Width - (this.BackArrowImage.Width + this.ForwardArrowImage.Width);
                int nWidthThumb = this.LargeChange * nCenterWidth / this.Maximum;
                if (nWidthThumb > nCenterWidth)
                {
                    nWidthThumb = nCenterWidth;
                }
                if (nWidthThumb < WIDTH_MINIMUM)
                {
                    nWidthThumb = WIDTH_MINIMUM;
                }
                int nThumbEnabledWidth = nCenterWidth - nWidthThumb;
                int nNumberTop = this.Maximum - this.Minimum - this.LargeChange;
                float floatThumbPager = 0;
                if (nNumberTop != 0)
                {
                    floatThumbPager = (float)(this.m_moValue - this.Minimum) / nNumberTop;
                }
                // Example: Maximum 100, Minimum 0, LargeChange 10 gives 90; value 45 gives 0.5,
                // and 0.5 * 152 puts the thumb at pixel 76. Value runs from Minimum.
                float floatThumbLocation = floatThumbPager * nThumbEnabledWidth;
                this.m_moThumbLeft = (int)floatThumbLocation;
                if (OnScrollBar_ValueChanged != null)
                {
                    OnScrollBar_ValueChanged(this, new EventArgs());
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// The setter does not invalidate, so a new colour appears at the next repaint.
        /// </summary>
        [
            Browsable(true),
            Category("Skin"),
            Description("Channel Color"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public Color ChannelColor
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
        /// The skin image setters neither resize nor repaint; the constructor sets Height and
        /// MinimumSize from the images it assigns.
        /// </summary>
        [
            Browsable(true),
            Category("Skin"),
            Description("Back Arrow Graphic"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public Image BackArrowImage
        {
            get
            {
                return m_moBackArrowImage;
            }
            set
            {
                m_moBackArrowImage = value;
            }
        }

        [
            Browsable(true),
            Category("Skin"),
            Description("Back Arrow Graphic"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public Image ForwardArrowImage
        {
            get
            {
                return m_moForwardArrowImage;
            }
            set
            {
                m_moForwardArrowImage = value;
            }
        }

        [
            Browsable(true),
            Category("Skin"),
            Description("Back Arrow Graphic"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public Image ThumbLeftSpanImage
        {
            get
            {
                return m_moThumbLeftSpanImage;
            }
            set
            {
                m_moThumbLeftSpanImage = value;
            }
        }

        [
            Browsable(true),
            Category("Skin"),
            Description("Back Arrow Graphic"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public Image ThumbMiddleImage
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

        [
            Browsable(true),
            Category("Skin"),
            Description("Back Arrow Graphic"),
            EditorBrowsable(EditorBrowsableState.Always),
            DefaultValue(false)
        ]
        public Image ThumbRightSpanImage
        {
            get
            {
                return m_moThumbRightSpanImage;
            }
            set
            {
                m_moThumbRightSpanImage = value;
            }
        }        
        
        /// <summary>
        /// Hit-tests the press point against the thumb first, then the back arrow, then the forward
        /// arrow; a press elsewhere in the channel does nothing, and only a thumb hit arms a drag.
        /// </summary>
        void HorizontalScrollbarControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
            if (e.Button == MouseButtons.Left)
            {
                
                Point p = this.PointToClient(Cursor.Position);

                int nCenterWidth = this.Width - (this.BackArrowImage.Width + this.ForwardArrowImage.Width);
                int nWidthThumb = this.LargeChange * nCenterWidth / this.Maximum;
                if (nWidthThumb > nCenterWidth)
                {
                    nWidthThumb = nCenterWidth;
                }
                if (nWidthThumb < WIDTH_MINIMUM)
                {
                    nWidthThumb = WIDTH_MINIMUM;
                }
                int nLocationX = this.m_moThumbLeft;
                nLocationX = nLocationX + BackArrowImage.Width;

                // Starts at y 1 with the middle image's height, matching where OnPaint draws the
                // thumb.
                Rectangle rectThumb = new Rectangle(new Point(nLocationX, 1), new Size(nWidthThumb, ThumbMiddleImage.Height));
                if (rectThumb.Contains(p))
                {
                    m_nClickPoint = p.X - nLocationX;
                    m_moThumbDown = true;
                }
                else
                {
                    Rectangle rectBack = new Rectangle(new Point(0, 1), new Size(BackArrowImage.Width, BackArrowImage.Height));
                    if (rectBack.Contains(p))
                    {
                        int nNumberTop = this.Maximum - this.Minimum - this.LargeChange;
                        // Steps only when the range exceeds one page and the thumb has room to
                        // travel, which also keeps the divisions below from dividing by zero.
                        if (nNumberTop > 0)
                        {
                            int nThumbEnabledWidth = nCenterWidth - nWidthThumb;
                            if (nThumbEnabledWidth > 0)
                            {
                                // Example with a 152-pixel track, range 90 and SmallChange 1: the
                                // thumb at 76 moves to 75, and 75 / 152 * 90 = 44.4 truncates to
                                // 44, plus Minimum.
                                if (this.m_moThumbLeft - this.SmallChange < 0)
                                {
                                    this.m_moThumbLeft = 0;
                                }
                                else
                                {
                                    this.m_moThumbLeft = this.m_moThumbLeft - this.SmallChange;    
                                }
                                
                                float floatThumbPager = (float)this.m_moThumbLeft / nThumbEnabledWidth;
                                float floatChildPager = (floatThumbPager * (this.Maximum - this.Minimum - this.LargeChange));
                                this.m_moValue = this.Minimum + (int)floatChildPager;
                                if (OnScrollBar_ValueChanged != null)
                                {
                                    OnScrollBar_ValueChanged(this, new EventArgs());
                                }

                                this.Invalidate();
                            }
                        }
                    }
                    else
                    {
                        // Starts where the channel ends, at Width minus the forward arrow width,
                        // and is sized from the back arrow image.
                        Rectangle rectForward = new Rectangle(new Point(BackArrowImage.Width + nCenterWidth, 1), new Size(BackArrowImage.Width, BackArrowImage.Height));
                        if (rectForward.Contains(p))
                        {
                            int nNumberTop = this.Maximum - this.Minimum - this.LargeChange;
                            if (nNumberTop > 0)
                            {
                                int nThumbEnabledWidth = nCenterWidth - nWidthThumb;
                                if (nThumbEnabledWidth > 0)
                                {
                                    // From 76 the thumb moves to 77, and 77 / 152 * 90 = 45.6
                                    // truncates to 45, the same as at 76, so a single step need
                                    // not change the value.
                                    if ((this.m_moThumbLeft + this.SmallChange) > nThumbEnabledWidth)
                                    {
                                        this.m_moThumbLeft = nThumbEnabledWidth ;
                                    }
                                    else
                                    {
                                        this.m_moThumbLeft = this.m_moThumbLeft + this.SmallChange;
                                    }
                                    
                                    float floatThumbPager = (float)this.m_moThumbLeft / nThumbEnabledWidth;
                                    float floatChildPager = (floatThumbPager * (this.Maximum - this.Minimum - this.LargeChange));
                                    this.m_moValue = this.Minimum + (int)floatChildPager;

                                    if (OnScrollBar_ValueChanged != null)
                                    {
                                        OnScrollBar_ValueChanged(this, new EventArgs());
                                    }

                                    this.Invalidate();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first left-button move after pressing the thumb switches to dragging and the thumb
        /// follows the cursor. The event fires on every left-button move, even one that started off
        /// the thumb and moved nothing.
        /// </summary>
        void HorizontalScrollbarControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (m_moThumbDown)
                {
                    m_moThumbDragging = true;
                }

                if (m_moThumbDragging)
                {
                    MoveThumb(e.X);
                }

                if (OnScrollBar_ValueChanged != null)
                {
                    OnScrollBar_ValueChanged(this, new EventArgs());
                }
            }
        }
        
        /// <summary>
        /// Ends any drag whichever button is released.
        /// </summary>
        void HorizontalScrollbarControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.m_moThumbDown = false;
            this.m_moThumbDragging = false;
        }

        void HorizontalScrollbarControl_MouseHover(object sender, EventArgs e)
        {
            if (OnScrollBar_MouseOver != null)
            {
                OnScrollBar_MouseOver(this, e);
            }
        }

        /// <summary>
        /// One back-arrow step without a mouse event, with the same guards and pixel-to-value
        /// mapping as a press on the back arrow in MouseDown.
        /// </summary>
        public void HorizontalScrollbarControl_BackArrowMouseDown()
        {
                int nCenterWidth = this.Width - (this.BackArrowImage.Width + this.ForwardArrowImage.Width);
                int nWidthThumb = this.LargeChange * nCenterWidth / this.Maximum;
                if (nWidthThumb > nCenterWidth)
                {
                    nWidthThumb = nCenterWidth;
                }
                if (nWidthThumb < WIDTH_MINIMUM)
                {
                    nWidthThumb = WIDTH_MINIMUM;
                }
                    int nNumberTop = this.Maximum - this.Minimum - this.LargeChange;
                    if (nNumberTop > 0)
                    {
                        int nThumbEnabledWidth = nCenterWidth - nWidthThumb;
                        if (nThumbEnabledWidth > 0)
                        {
                            if (this.m_moThumbLeft - this.SmallChange < 0)
                            {
                                this.m_moThumbLeft = 0;
                            }
                            else
                            {
                                this.m_moThumbLeft = this.m_moThumbLeft - this.SmallChange;
                            }

                            float floatThumbPager = (float)this.m_moThumbLeft / nThumbEnabledWidth;
                            float floatChildPager = (floatThumbPager * (this.Maximum - this.Minimum - this.LargeChange));
                            this.m_moValue = this.Minimum + (int)floatChildPager;
                            if (OnScrollBar_ValueChanged != null)
                            {
                                OnScrollBar_ValueChanged(this, new EventArgs());
                            }

                            this.Invalidate();
                        }
                    }
        }

        /// <summary>
        /// Forward counterpart of the back-arrow method, clamping the thumb at the end of its
        /// track.
        /// </summary>
        public void HorizontalScrollbarControl_ForwardArrowMouseDown()
        {
                int nCenterWidth = this.Width - (this.BackArrowImage.Width + this.ForwardArrowImage.Width);
                int nWidthThumb = this.LargeChange * nCenterWidth / this.Maximum;
                if (nWidthThumb > nCenterWidth)
                {
                    nWidthThumb = nCenterWidth;
                }
                if (nWidthThumb < WIDTH_MINIMUM)
                {
                    nWidthThumb = WIDTH_MINIMUM;
                }
                    int nNumberTop = this.Maximum - this.Minimum - this.LargeChange;
                    if (nNumberTop > 0)
                    {
                        int nThumbEnabledWidth = nCenterWidth - nWidthThumb;
                        if (nThumbEnabledWidth > 0)
                        {
                            if ((this.m_moThumbLeft + this.SmallChange) > nThumbEnabledWidth)
                            {
                                this.m_moThumbLeft = nThumbEnabledWidth;
                            }
                            else
                            {
                                this.m_moThumbLeft = this.m_moThumbLeft + this.SmallChange;
                            }

                            float floatThumbPager = (float)this.m_moThumbLeft / nThumbEnabledWidth;
                            float floatChildPager = (floatThumbPager * (this.Maximum - this.Minimum - this.LargeChange));
                            this.m_moValue = this.Minimum + (int)floatChildPager;

                            if (OnScrollBar_ValueChanged != null)
                            {
                                OnScrollBar_ValueChanged(this, new EventArgs());
                            }

                            this.Invalidate();
                        }
                    }
        }

        /// <summary>
        /// Turns a mouse x into a thumb offset by subtracting the back arrow width and the grab
        /// offset, then clamps it to the track. Example: a 16-pixel back arrow, grab offset 5 and
        /// mouse x 100 give 79; with a 152-pixel track and range 90, 79 / 152 * 90 = 46.8 gives 46
        /// plus Minimum. The event is left to MouseMove, which raises it after this returns.
        /// </summary>
        private void MoveThumb(int locationX)
        {
            int nNumberTop = this.Maximum - this.Minimum;

            int nCenterWidth = this.Width - (this.BackArrowImage.Width + this.ForwardArrowImage.Width);
            int nWidthThumb = this.LargeChange * nCenterWidth / this.Maximum;
            if (nWidthThumb > nCenterWidth)
            {
                nWidthThumb = nCenterWidth;
            }
            if (nWidthThumb < WIDTH_MINIMUM)
            {
                nWidthThumb = WIDTH_MINIMUM;
            }
            int nThumbEnabledWidth = nCenterWidth - nWidthThumb;

            if (this.m_moThumbDown && nNumberTop > 0 && nThumbEnabledWidth > 0 )
            {
                int nNewLocation = ((locationX - (this.BackArrowImage.Width + this.m_nClickPoint)));
                if (nNewLocation < 0)
                {
                    this.m_moThumbLeft = nNewLocation = 0;
                }
                else if (nNewLocation > nThumbEnabledWidth)
                {
                    this.m_moThumbLeft = nNewLocation = nThumbEnabledWidth;
                }
                else
                {
                    this.m_moThumbLeft = (locationX - (this.BackArrowImage.Width + this.m_nClickPoint));
                }

                float floatThumbPager = (float)this.m_moThumbLeft / nThumbEnabledWidth;
                float floatChildPager = (floatThumbPager * (this.Maximum - this.Minimum - this.LargeChange));

                this.m_moValue = this.Minimum + (int)floatChildPager;
                // Repaints now without pumping messages, so no mouse handler re-enters during a
                // drag.
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Same width rule as OnPaint at the current Width; the constructor uses it to size
        /// MinimumSize.
        /// </summary>
        private int GetThumbWidth()
        {
            int nCenterWidth = this.Width - (this.BackArrowImage.Width + this.ForwardArrowImage.Width);
            int nWidthThumb = this.LargeChange * nCenterWidth / this.Maximum;
            if (nWidthThumb > nCenterWidth)
            {
                nWidthThumb = nCenterWidth;
            }
            if (nWidthThumb < WIDTH_MINIMUM)
            {
                nWidthThumb = WIDTH_MINIMUM;
            }
            return nWidthThumb;
        }
    }

}
