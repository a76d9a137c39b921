using System;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Shelf;

namespace BriviVik.Test
{
    /// <summary>
    /// 개발용: opens test.epub from the program folder in the viewer without the store, through
    /// the bookshelf's openTestBook (registered as a book, unpacked without decryption). The
    /// bookshelf is opened first.
    /// </summary>
    public class TestForm : Form
    {
        private ShelfForm mShelfForm;
        private Button mOpenBtn;

        public TestForm()
        {
            Label pathLabel = new Label();
            pathLabel.Location = new Point(10, 15);
            pathLabel.Size = new Size(380, 36);
            pathLabel.Text = ConfigPath.m_defProcExePath + "\\test.epub";
            this.Controls.Add(pathLabel);

            Button shelfBtn = new Button();
            shelfBtn.Name = "ShelfBtn";
            shelfBtn.Text = "서재 열기";
            shelfBtn.Location = new Point(60, 60);
            shelfBtn.Size = new Size(130, 26);
            shelfBtn.Click += new EventHandler(this.ShelfBtn_Click);
            this.Controls.Add(shelfBtn);

            this.mOpenBtn = new Button();
            this.mOpenBtn.Name = "OpenBtn";
            this.mOpenBtn.Text = "테스트 도서 열기";
            this.mOpenBtn.Location = new Point(210, 60);
            this.mOpenBtn.Size = new Size(130, 26);
            this.mOpenBtn.Enabled = false;
            this.mOpenBtn.Click += new EventHandler(this.OpenBtn_Click);
            this.Controls.Add(this.mOpenBtn);

            this.ClientSize = new Size(400, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "::: 개발용 :::";
        }

        /// <summary>
        /// The bookshelf signs the reader in (or sets up the local shelf when its login is
        /// closed), which gives the test book its owner and shelf.
        /// </summary>
        private void ShelfBtn_Click(object sender, EventArgs e)
        {
            if (this.mShelfForm == null || this.mShelfForm.IsDisposed)
            {
                this.mShelfForm = new ShelfForm();
                this.mShelfForm.Show();
            }
            this.mOpenBtn.Enabled = true;
        }

        private void OpenBtn_Click(object sender, EventArgs e)
        {
            this.mShelfForm.openTestBook();
        }
    }
}
