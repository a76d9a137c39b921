using System;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Shelf;

namespace BriviVik.Test
{
    /// <summary>
    /// 개발용: opens test.epub from the program folder in the viewer without the store, through
    /// the bookshelf's openTestBook (registered as a book, unpacked without decryption).
    /// </summary>
    public class TestForm : Form
    {
        private ShelfForm mShelfForm;

        public TestForm()
        {
            Label pathLabel = new Label();
            pathLabel.Location = new Point(10, 15);
            pathLabel.Size = new Size(380, 36);
            pathLabel.Text = ConfigPath.m_defProcExePath + "\\test.epub";
            this.Controls.Add(pathLabel);

            Button openBtn = new Button();
            openBtn.Name = "OpenBtn";
            openBtn.Text = "테스트 도서 열기";
            openBtn.Location = new Point(135, 60);
            openBtn.Size = new Size(130, 26);
            openBtn.Click += new EventHandler(this.OpenBtn_Click);
            this.Controls.Add(openBtn);

            this.ClientSize = new Size(400, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "::: 개발용 :::";
        }

        private void OpenBtn_Click(object sender, EventArgs e)
        {
            // The bookshelf sets up its pools when it loads, so it is shown before the book opens.
            if (this.mShelfForm == null || this.mShelfForm.IsDisposed)
            {
                this.mShelfForm = new ShelfForm();
                this.mShelfForm.Show();
            }
            this.mShelfForm.openTestBook();
        }
    }
}
