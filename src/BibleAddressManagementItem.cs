/*
 * A user control that lays out a Bible reference as a tool strip row: a book combo box, a chapter
 * box, a from-verse box and an optional to-verse box. GetUrl joins the filled fields into a "book
 * chapter:from-to" string, and SetUrl splits such a string back into the fields. Pressing Enter in
 * any field raises OnFinish_Click. AddAllBibleText must be called to fill the book list and its
 * autocomplete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriRex
{
    public class BibleAddressManagementItem : UserControl
    {
        /// <summary>
        /// A public delegate field rather than an event, so callers assign or combine handlers
        /// directly; it stays null until one is attached.
        /// </summary>
        public EventHandler OnFinish_Click;

        private IContainer components;
        private ToolStrip tspBibleAddress;
        private BlankToolStripComboBox blankToolStripComboBox_Bible;
        private BlankToolStripTextBox chapterToolStripTextBox;
        private ToolStripLabel colonToolStripLabel;
        private BlankToolStripTextBox fromVerseToolStripTextBox;
        private ToolStripLabel blankToolStripLabel;
        private ToolStripLabel toToolStripLabel;
        private BlankToolStripTextBox toVerseToolStripTextBox;

        public BibleAddressManagementItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps true to a visible grip and false to a hidden one.
        /// </summary>
        public bool GridVisible
        {
            get
            {
                return tspBibleAddress.GripStyle == ToolStripGripStyle.Visible;
            }
            set
            {
                if (value)
                {
                    tspBibleAddress.GripStyle = ToolStripGripStyle.Visible;
                }
                else
                {
                    tspBibleAddress.GripStyle = ToolStripGripStyle.Hidden;
                }
            }
        }

        /// <summary>
        /// The getter reads only the text box, while the setter shows or hides the dash label and
        /// the text box together.
        /// </summary>
        public bool ToVisible
        {
            get
            {
                return toVerseToolStripTextBox.Visible;
            }
            set
            {
                toToolStripLabel.Visible = value;
                toVerseToolStripTextBox.Visible = value;
            }
        }

        /// <summary>
        /// Each field's KeyDown handler reacts only to Enter and passes the original KeyEventArgs
        /// on.
        /// </summary>
        private void blankToolStripComboBox_Bible_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && OnFinish_Click != null)
            {
                OnFinish_Click(this, e);
            }
        }

        private void chapterToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && OnFinish_Click != null)
            {
                OnFinish_Click(this, e);
            }
        }

        private void fromVerseToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && OnFinish_Click != null)
            {
                OnFinish_Click(this, e);
            }
        }

        private void toVerseToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && OnFinish_Click != null)
            {
                OnFinish_Click(this, e);
            }
        }

        public void ClearAll()
        {
            blankToolStripComboBox_Bible.Text = "";
            chapterToolStripTextBox.Text = "";
            fromVerseToolStripTextBox.Text = "";
            toVerseToolStripTextBox.Text = "";
        }

        public void AddAllBibleText()
        {
            Functions.AddBibleTextIntoToolStripComboBox(blankToolStripComboBox_Bible);
            Functions.AddBibleTextIntoAutoCompleteStringCollectionIntoToolStripComboBox(blankToolStripComboBox_Bible);
        }

        /// <summary>
        /// Each part is added only when every part before it is non-empty, so a blank chapter drops
        /// both verses. The book text goes through Functions.GetBibleNumberNameWithAll, and an
        /// empty result gives an empty string overall. For example, chapter "3", from "16" and an
        /// empty to-verse give "&lt;name&gt; 3:16".
        /// </summary>
        public string GetUrl()
        {
            string url = "";
            string book = blankToolStripComboBox_Bible.Text.Trim();
            if (book.Length > 0)
            {
                url = Functions.GetBibleNumberNameWithAll(book).Trim();
                if (url.Length > 0)
                {
                    string chapter = chapterToolStripTextBox.Text.Trim();
                    if (chapter.Length > 0)
                    {
                        url = url + " " + chapter;
                        string fromVerse = fromVerseToolStripTextBox.Text.Trim();
                        if (fromVerse.Length > 0)
                        {
                            url = url + ":" + fromVerse;
                            string toVerse = toVerseToolStripTextBox.Text.Trim();
                            if (toVerse.Length > 0)
                            {
                                url = url + "-" + toVerse;
                            }
                        }
                    }
                }
            }
            return url;
        }

        /// <summary>
        /// The url must not be null. Nothing changes unless a space comes after position 0 and a
        /// colon comes after position 0 of the remainder. The text before the first space becomes
        /// the book. Everything after the colon goes into the from-verse box, so "John 3:16-18"
        /// puts "16-18" there and clears the to-verse box.
        /// </summary>
        public void SetUrl(string url)
        {
            if (url.Length > 0)
            {
                int pisiton = url.IndexOf(" ");
                if (pisiton > 0)
                {
                    string bible = url.Substring(0, pisiton);
                    string searchText = url.Substring(pisiton + 1);
                    pisiton = searchText.IndexOf(":");
                    if (pisiton > 0)
                    {
                        string chapter = searchText.Substring(0, pisiton);
                        string fromVerse = searchText.Substring(pisiton + 1);
                        blankToolStripComboBox_Bible.Text = bible;
                        chapterToolStripTextBox.Text = chapter;
                        fromVerseToolStripTextBox.Text = fromVerse;
                        toVerseToolStripTextBox.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// The components container owns the three text boxes built with it, so disposing it
        /// releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of items in AddRange sets the left-to-right layout: book, spacer, chapter,
        /// colon, from-verse, dash, to-verse. Layout is suspended while properties are set and
        /// resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tspBibleAddress = new ToolStrip();
            blankToolStripComboBox_Bible = new BlankToolStripComboBox();
            blankToolStripLabel = new ToolStripLabel();
            chapterToolStripTextBox = new BlankToolStripTextBox(components);
            colonToolStripLabel = new ToolStripLabel();
            fromVerseToolStripTextBox = new BlankToolStripTextBox(components);
            toToolStripLabel = new ToolStripLabel();
            toVerseToolStripTextBox = new BlankToolStripTextBox(components);
            tspBibleAddress.SuspendLayout();
            SuspendLayout();
            // 
            // tspBibleAddress
            // 
            tspBibleAddress.AutoSize = false;
            tspBibleAddress.BackColor = Color.Transparent;
            tspBibleAddress.Items.AddRange(new ToolStripItem[]
            {
                blankToolStripComboBox_Bible,
                blankToolStripLabel,
                chapterToolStripTextBox,
                colonToolStripLabel,
                fromVerseToolStripTextBox,
                toToolStripLabel,
                toVerseToolStripTextBox
            });
            tspBibleAddress.Location = new Point(0, 0);
            tspBibleAddress.Name = "tspBibleAddress";
            tspBibleAddress.Padding = new Padding(0, 0, 1, 2);
            tspBibleAddress.RenderMode = ToolStripRenderMode.System;
            tspBibleAddress.Size = new Size(270, 26);
            tspBibleAddress.TabIndex = 0;
            // 
            // blankToolStripComboBox_Bible
            // 
            blankToolStripComboBox_Bible.AutoSize = false;
            blankToolStripComboBox_Bible.FlatStyle = FlatStyle.System;
            blankToolStripComboBox_Bible.Name = "blankToolStripComboBox_Bible";
            blankToolStripComboBox_Bible.Size = new Size(150, 22);
            blankToolStripComboBox_Bible.KeyDown += new KeyEventHandler(blankToolStripComboBox_Bible_KeyDown);
            // 
            // blankToolStripLabel
            // 
            blankToolStripLabel.Name = "blankToolStripLabel";
            blankToolStripLabel.Size = new Size(10, 21);
            blankToolStripLabel.Text = " ";
            // 
            // chapterToolStripTextBox
            // 
            chapterToolStripTextBox.AutoSize = false;
            chapterToolStripTextBox.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chapterToolStripTextBox.ForeColor = Color.DimGray;
            chapterToolStripTextBox.Margin = new Padding(1);
            chapterToolStripTextBox.Name = "chapterToolStripTextBox";
            chapterToolStripTextBox.Size = new Size(24, 21);
            chapterToolStripTextBox.TextBoxTextAlign = HorizontalAlignment.Center;
            chapterToolStripTextBox.KeyDown += new KeyEventHandler(chapterToolStripTextBox_KeyDown);
            // 
            // colonToolStripLabel
            // 
            colonToolStripLabel.AutoSize = false;
            colonToolStripLabel.Name = "colonToolStripLabel";
            colonToolStripLabel.Size = new Size(8, 26);
            colonToolStripLabel.Text = " :";
            // 
            // fromVerseToolStripTextBox
            // 
            fromVerseToolStripTextBox.AutoSize = false;
            fromVerseToolStripTextBox.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            fromVerseToolStripTextBox.ForeColor = Color.DimGray;
            fromVerseToolStripTextBox.Margin = new Padding(1);
            fromVerseToolStripTextBox.Name = "fromVerseToolStripTextBox";
            fromVerseToolStripTextBox.Size = new Size(24, 21);
            fromVerseToolStripTextBox.TextBoxTextAlign = HorizontalAlignment.Center;
            fromVerseToolStripTextBox.KeyDown += new KeyEventHandler(fromVerseToolStripTextBox_KeyDown);
            // 
            // toToolStripLabel
            // 
            toToolStripLabel.Name = "toToolStripLabel";
            toToolStripLabel.Size = new Size(11, 21);
            toToolStripLabel.Text = "-";
            // 
            // toVerseToolStripTextBox
            // 
            toVerseToolStripTextBox.AutoSize = false;
            toVerseToolStripTextBox.Name = "toVerseToolStripTextBox";
            toVerseToolStripTextBox.Size = new Size(24, 24);
            toVerseToolStripTextBox.TextBoxTextAlign = HorizontalAlignment.Center;
            toVerseToolStripTextBox.KeyDown += new KeyEventHandler(toVerseToolStripTextBox_KeyDown);
            // 
            // BibleAddressManagementItem
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(tspBibleAddress);
            Name = "BibleAddressManagementItem";
            Size = new Size(270, 26);
            tspBibleAddress.ResumeLayout(false);
            tspBibleAddress.PerformLayout();
            ResumeLayout(false);
        }
    }
}
