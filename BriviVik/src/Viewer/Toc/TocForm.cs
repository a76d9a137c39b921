/*
 * Lists the open book's NCX entries in a borderless dialog centred over the bounds its caller
 * passes, and moves the parent viewer to the chosen entry's page. The list is filled on Load with
 * one item per NCX entry in list order, so a list index is also an index into getNcxTocList. A
 * click or Enter looks the entry up by that index, calls the parent's movePage and closes the
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;

namespace BriviVik.Viewer.Toc
{
    /// <summary>
    /// The table of contents of the open book (its NCX entries, indented by depth). Choosing an
    /// entry moves the viewer to the page the last layout gave that entry and closes the dialog.
    /// </summary>
    public class TocForm : Form
    {
        private EpubViewerForm mParent;
        private Book mBook;

        private int mParentX;
        private int mParentY;
        private int mParentW;
        private int mParentH;

        private Panel TitlePanel;
        private Label TitleLabel;
        private Label CloseLabel;
        private ListBox TocListBox;

        public TocForm(EpubViewerForm parent, Book bk, int nParentX, int nParentY, int nParentW, int nParentH)
        {
            this.mParent = parent;
            this.mBook = bk;
            this.mParentX = nParentX;
            this.mParentY = nParentY;
            this.mParentW = nParentW;
            this.mParentH = nParentH;

            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.TitlePanel = new Panel();
            this.TitleLabel = new Label();
            this.CloseLabel = new Label();
            this.TocListBox = new ListBox();
            this.SuspendLayout();

            this.TitleLabel.Text = "목차";
            this.TitleLabel.Font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 12f, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.TitleLabel.ForeColor = Color.FromArgb(112, 112, 112);
            this.TitleLabel.Location = new Point(15, 12);
            this.TitleLabel.AutoSize = true;

            this.CloseLabel.Text = "X";
            this.CloseLabel.Cursor = Cursors.Hand;
            this.CloseLabel.ForeColor = Color.FromArgb(112, 112, 112);
            this.CloseLabel.Location = new Point(355, 12);
            this.CloseLabel.Size = new Size(20, 20);
            this.CloseLabel.Click += new EventHandler(this.CloseLabel_Click);

            this.TitlePanel.BackColor = Color.FromArgb(250, 248, 249);
            this.TitlePanel.Location = new Point(1, 1);
            this.TitlePanel.Size = new Size(388, 44);
            this.TitlePanel.Controls.Add(this.TitleLabel);
            this.TitlePanel.Controls.Add(this.CloseLabel);

            this.TocListBox.Name = "TocListBox";
            this.TocListBox.BorderStyle = BorderStyle.None;
            this.TocListBox.Font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10f, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.TocListBox.ItemHeight = 30;
            this.TocListBox.Location = new Point(1, 45);
            this.TocListBox.Size = new Size(388, 556);
            this.TocListBox.Click += new EventHandler(this.TocListBox_Click);
            this.TocListBox.KeyDown += new KeyEventHandler(this.TocListBox_KeyDown);

            this.BackColor = Color.Gray;
            this.ClientSize = new Size(390, 602);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Controls.Add(this.TitlePanel);
            this.Controls.Add(this.TocListBox);
            this.Load += new EventHandler(this.TocForm_Load);
            this.ResumeLayout(false);
        }

        private void TocForm_Load(object sender, EventArgs e)
        {
            // Centred on the parent bounds passed in, as the other viewer dialogs do.
            this.Location = new Point(this.mParentX + (this.mParentW - this.Width) / 2, this.mParentY + (this.mParentH - this.Height) / 2);

            this.TocListBox.Items.Clear();
            foreach (BookToc toc in this.mBook.getNcxTocList())
            {
                // Blank titles get a placeholder; other titles keep their untrimmed text.
                string strTitle = toc.m_strTitle.Trim().Equals("") ? "목차없음" : toc.m_strTitle;
                // Four spaces per level below the first: depth 3 gets 8 spaces, while depth 0 or 1
                // gets none.
                this.TocListBox.Items.Add(new string(' ', Math.Max(0, toc.Depth - 1) * 4) + strTitle);
            }
        }

        private void _moveToSelectedToc()
        {
            int nIndex = this.TocListBox.SelectedIndex;
            // No selection gives -1; the upper bound keeps the lookup inside the NCX list.
            if (nIndex < 0 || nIndex >= this.mBook.getNcxTocList().Count)
            {
                return;
            }

            // An entry whose file is not in the spine has page index -1 and goes nowhere.
            int nPageOrderIndex = this.mBook.getNcxTocList()[nIndex].PageIndex;
            if (nPageOrderIndex < 0)
            {
                return;
            }

            // The dialog closes only when an entry was moved to; a rejected selection leaves it
            // open.
            this.mParent.movePage(nPageOrderIndex);
            Close();
        }

        private void TocListBox_Click(object sender, EventArgs e)
        {
            this._moveToSelectedToc();
        }

        private void TocListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this._moveToSelectedToc();
            }
        }

        private void CloseLabel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
