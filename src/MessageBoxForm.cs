/*
 * Builds a message dialog laid out at run time. The caller sets Caption, Message and the three
 * button captions through write-only properties, then calls a Show or ShowDialog overload. Each
 * overload runs SetButtons first, so the layout is measured from the text already set. Clicks on
 * any button go to Button_Click. That handler closes only a modeless box; a modal box closes
 * through the button's own DialogResult.
 */
namespace LanriRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Message box whose button captions are given by the caller. The int passed to Show and
    /// ShowDialog is a MessageBoxButtons value; it picks which of the Yes, No and Cancel buttons
    /// show, and they return DialogResult.Yes, No and Cancel. OK shows the Yes button alone.
    /// </summary>
    public class MessageBoxForm : Form
    {
        /// <summary>
        /// Padding around the whole content, also used as the gap between the message and the
        /// button row.
        /// </summary>
        private const int MARGIN = 12;
        /// <summary>
        /// The message wraps at this width, so the label is never wider than 360 pixels.
        /// </summary>
        private const int MESSAGE_MAXIMUM_WIDTH = 360;

        private IContainer components;
        private Label lbMessage;
        private Button btnYes;
        private Button btnNo;
        private Button btnCancel;

        public MessageBoxForm()
        {
            this.InitializeComponent();
        }

        public string Caption
        {
            set { this.Text = value; }
        }

        /// <summary>
        /// Set this before calling Show or ShowDialog: the label's size is computed from its text
        /// only inside SetButtons.
        /// </summary>
        public string Message
        {
            set { this.lbMessage.Text = value; }
        }

        public string YesText
        {
            set { this.btnYes.Text = value; }
        }

        public string NoText
        {
            set { this.btnNo.Text = value; }
        }

        public string CancelText
        {
            set { this.btnCancel.Text = value; }
        }

        /// <summary>
        /// Shows the box without waiting; a button click closes it.
        /// </summary>
        public void Show(int buttonType)
        {
            this.SetButtons(buttonType);
            base.Show();
        }

        public void Show(Control parent, int buttonType)
        {
            this.SetButtons(buttonType);
            base.Show(parent);
        }

        public DialogResult ShowDialog(int buttonType)
        {
            this.SetButtons(buttonType);
            return base.ShowDialog();
        }

        public DialogResult ShowDialog(Control parent, int buttonType)
        {
            this.SetButtons(buttonType);
            return base.ShowDialog(parent);
        }

        /// <summary>
        /// Chooses the buttons, then lays out the message and the buttons, which are
        /// right-aligned in the order Yes, No, Cancel. Escape presses the rightmost button.
        /// </summary>
        private void SetButtons(int buttonType)
        {
            // Index 0 (Yes) is always shown. Any type outside the listed sets, such as OK, leaves
            // No and Cancel hidden.
            MessageBoxButtons type = (MessageBoxButtons)buttonType;
            // Kept in locals: Visible reads false until the form itself is shown.
            bool[] shown = new bool[] {
                true,
                (type == MessageBoxButtons.AbortRetryIgnore) || (type == MessageBoxButtons.YesNoCancel) ||
                (type == MessageBoxButtons.YesNo),
                (type == MessageBoxButtons.OKCancel) || (type == MessageBoxButtons.AbortRetryIgnore) ||
                (type == MessageBoxButtons.YesNoCancel) || (type == MessageBoxButtons.RetryCancel) };
            Button[] buttons = new Button[] { this.btnYes, this.btnNo, this.btnCancel };

            Size messageSize = TextRenderer.MeasureText(this.lbMessage.Text, this.lbMessage.Font,
                new Size(MESSAGE_MAXIMUM_WIDTH, 0), TextFormatFlags.WordBreak);
            // Room for three buttons is reserved even when fewer show. For example, with 75-pixel
            // buttons, 3 * (75 + 6) = 243; a message 200 pixels wide gives 243 + 24 = 267.
            int width = Math.Max(messageSize.Width, 3 * (this.btnYes.Width + 6)) + (2 * MARGIN);
            this.lbMessage.Location = new Point(MARGIN, MARGIN);
            this.lbMessage.Size = messageSize;

            int top = MARGIN + messageSize.Height + MARGIN;
            int left = width - MARGIN;
            // Walking from the rightmost button lets each visible one take the next free slot to
            // its left.
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                buttons[i].Visible = shown[i];
                if (shown[i])
                {
                    // The starting value of left survives only until the first visible button is
                    // placed, so only that button becomes CancelButton.
                    if (left == width - MARGIN)
                        this.CancelButton = buttons[i];
                    // Example for YesNo at width 267: No goes to 255 - 75 = 180, the 6-pixel gap
                    // moves left to 174, and Yes goes to 99.
                    left -= buttons[i].Width;
                    buttons[i].Location = new Point(left, top);
                    left -= 6;
                }
            }
            // The height fits the button row under the message, plus a bottom margin.
            this.ClientSize = new Size(width, top + this.btnYes.Height + MARGIN);
        }

        /// <summary>
        /// A modal box closes by itself once the button sets DialogResult; a modeless one is
        /// closed here.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if (!this.Modal)
            {
                // Copied before Close, so a modeless caller can read which button closed the box.
                this.DialogResult = ((Button)sender).DialogResult;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls get sizes here but no positions; SetButtons places them. AcceptButton makes
        /// Enter press Yes.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbMessage = new Label();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.ForeColor = Color.DimGray;
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.TabIndex = 3;
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(75, 23);
            this.btnYes.TabIndex = 0;
            this.btnYes.Click += new EventHandler(this.Button_Click);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(75, 23);
            this.btnNo.TabIndex = 1;
            this.btnNo.Click += new EventHandler(this.Button_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new EventHandler(this.Button_Click);
            // 
            // MessageBoxForm
            // 
            base.AcceptButton = this.btnYes;
            this.BackColor = Color.White;
            base.Controls.Add(this.lbMessage);
            base.Controls.Add(this.btnYes);
            base.Controls.Add(this.btnNo);
            base.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MessageBoxForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.ResumeLayout(false);
        }
    }
}
