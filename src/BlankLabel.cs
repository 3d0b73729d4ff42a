/*
 * Draws a label used as one item in a drag-and-drop list and shows its drag state as a highlighted
 * border. Two flags drive painting: m_DoDragDrop marks the label being dragged, set by a left
 * mouse down when OnItem_DoDragDrop has a listener, and m_DragOver marks a label something is
 * dragged across. The owner is told when a drag first reaches the label and when the pointer next
 * moves or hovers over it. The owner can set both states back through LabelDragOver and
 * LabelDragDrop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    public class BlankLabel : Label
    {
        #region Events

        public EventHandler OnItem_DoDragDrop = null;
        public EventHandler OnItem_DragOver = null;
        public EventHandler OnItem_DragLeave = null;
        public EventHandler OnItem_DragEnd = null;

        #endregion Events

        #region Data members

        private Pen m_Pen = new Pen(Color.LightGray, 1);
        /// <summary>
        /// Position set and read by the owner; -1 until set.
        /// </summary>
        private int m_Index = -1;
        private bool m_DragOver = false;
        private bool m_DoDragDrop = false;

        #endregion Data members

        #region Constructors & Initializations

        public BlankLabel()
        {
            InitializeComponent();
            this.ForeColor = Color.DimGray;
            this.AutoSize = false;
            this.AllowDrop = true;
            this.DragOver += new DragEventHandler(BlankLabel_DragOver);
        }

        public BlankLabel(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            this.ForeColor = Color.DimGray;
            this.AutoSize = false;
            this.AllowDrop = true;
            this.DragOver += new DragEventHandler(BlankLabel_DragOver);
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                m_Pen.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();

            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.MouseLeave += new System.EventHandler(this.BlankLabel_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BlankLabel_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BlankLabel_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BlankLabel_MouseDown);
            this.MouseHover += new System.EventHandler(this.BlankLabel_MouseHover);
            this.ResumeLayout(false);
        }

        #endregion Designer generated code

        #endregion Constructors & Initializations

        #region Console drawing Locos, DataChecking & Other methods

        /// <summary>
        /// The dragged state takes priority over the drag-over state, and nothing is drawn when
        /// both are off.
        /// </summary>
        private void BlankLabel_Paint(object sender, PaintEventArgs e)
        {
            if (m_DoDragDrop)
            {
                Functions.DrawBorderHighlightItem(e.Graphics, Width, Height);
            }
            else if (m_DragOver)
            {
                Functions.DrawBorderHighlightItem(e.Graphics, m_Pen, Width, Height);
            }
        }

        public bool LabelDragOver
        {
            set
            {
                // Ignored while this label is the one being dragged, so its own highlight stays.
                if (!m_DoDragDrop)
                {
                    m_DragOver = value;
                    Invalidate();
                }
            }
        }

        public bool LabelDragDrop
        {
            set
            {
                m_DoDragDrop = value;
                // Brown text marks the dragged label, and DimGray a normal one.
                this.ForeColor = m_DoDragDrop ? Color.Brown : Color.DimGray;
                Invalidate();
            }
        }

        public int LabelIndex
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        public string ToolTipText
        {
            set
            {
                toolTip.SetToolTip(this, value);
            }
        }

        #endregion Console drawing Locos, DataChecking & Other methods

        #region Event Maps

        /// <summary>
        /// Occurs while the user drags a label over this label.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="de"></param>
        private void BlankLabel_DragOver(object sender, DragEventArgs de)
        {
            // Raises OnItem_DragOver only on the first DragOver after the flag was cleared, not on
            // every move, and never on the label being dragged.
            if (OnItem_DragOver != null && !m_DragOver && !m_DoDragDrop)
            {
                OnItem_DragOver(this, de);
                m_DragOver = true;
            }
        }

        private void BlankLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // Marks this label as the dragged one before telling the owner, so Paint and the
            // guards already see that state. With no listener, the mouse down does nothing.
            if (e.Button == MouseButtons.Left && OnItem_DoDragDrop != null)
            {
                m_DoDragDrop = true;
                OnItem_DoDragDrop(this, e);
            }
        }

        private void BlankLabel_MouseHover(object sender, EventArgs e)
        {
            // After a drag-over, a hover or a mouse move (below) on this label clears the flag and
            // raises OnItem_DragEnd once, without repainting.
            if (m_DragOver && !m_DoDragDrop && OnItem_DragEnd != null)
            {
                m_DragOver = false;
                OnItem_DragEnd(this, e);
            }
        }

        private void BlankLabel_MouseLeave(object sender, EventArgs e)
        {
        }

        private void BlankLabel_MouseMove(object sender, MouseEventArgs e)
        {
            // Same reset as the hover handler.
            if (m_DragOver && !m_DoDragDrop && OnItem_DragEnd != null)
            {
                m_DragOver = false;
                OnItem_DragEnd(this, e);
            }
        }

        #endregion Event Maps
    }
}
