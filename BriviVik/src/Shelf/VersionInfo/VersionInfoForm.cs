/*
 * Shows a fixed 280 by 170 panel with the logo, a centred two-line label holding the build's
 * version and the server-reported one, and a close button, then centres itself on the parent
 * rectangle when it loads. Both versions are read once in the constructor, so the label does not
 * change while the form is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;

namespace BriviVik.Shelf.VersionInfo
{
    /// <summary>
    /// 버전 정보: this build's version and the latest one the server announced, centred on the
    /// parent.
    /// </summary>
    public class VersionInfoForm : Form
    {
        /// <summary>
        /// Kept until Load, when the form's own Width and Height are final.
        /// </summary>
        private int mParentX;
        private int mParentY;
        private int mParentW;
        private int mParentH;

        public VersionInfoForm(int nParentX, int nParentY, int nParentW, int nParentH)
        {
            this.mParentX = nParentX;
            this.mParentY = nParentY;
            this.mParentW = nParentW;
            this.mParentH = nParentH;

            ReaderManager readerMgr = ReaderManager.getInstance();

            Panel panel = new Panel();
            panel.BackColor = Color.White;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Location = new Point(0, 0);
            panel.Size = new Size(280, 170);

            PictureBox logo = new PictureBox();
            logo.BackgroundImage = global::BriviVik.Properties.Resources.Logo;
            logo.BackgroundImageLayout = ImageLayout.Zoom;
            logo.Location = new Point(30, 15);
            logo.Size = new Size(220, 44);
            panel.Controls.Add(logo);

            Label verLabel = new Label();
            verLabel.Name = "VersionLabel";
            verLabel.Location = new Point(10, 75);
            verLabel.Size = new Size(260, 40);
            verLabel.TextAlign = ContentAlignment.MiddleCenter;
            verLabel.Text = "현재 버전 : " + ConfigValue.gAppVersionName + "\n최신 버전 : " + readerMgr.getAppSvrVerName();
            panel.Controls.Add(verLabel);

            Button closeBtn = new Button();
            closeBtn.Name = "CloseBtn";
            closeBtn.Text = "닫기";
            // (280 - 75) / 2 rounds down to 102, centring the button in the panel.
            closeBtn.Location = new Point(102, 130);
            closeBtn.Size = new Size(75, 23);
            closeBtn.Click += new EventHandler(this.CloseBtn_Click);
            panel.Controls.Add(closeBtn);

            // The client area matches the panel, so the panel's border is the form's inner edge.
            this.ClientSize = panel.Size;
            this.Controls.Add(panel);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            // Escape also closes the form through the close button.
            this.CancelButton = closeBtn;
            this.Load += new EventHandler(this.VersionInfoForm_Load);
        }

        private void VersionInfoForm_Load(object sender, EventArgs e)
        {
            // A parent at (0, 0) sized 800 by 600 and a form 300 by 200 put the form at (250,
            // 200).
            this.Location = new Point(mParentX + (mParentW - this.Width) / 2, mParentY + (mParentH - this.Height) / 2);
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
