/*
 * Shows a borderless splash window and, once it is first displayed, runs the version check on the
 * UI thread. It then either finishes at once or shows two buttons offering an update. The result
 * is left in IsAppUpdate for the caller after the form closes: 1 to update, 0 to go on, -1 to
 * quit. goNext is the one exit that sets the value and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Protocol;

namespace BriviVik.Intro
{
    /// <summary>
    /// 인트로: shows the logo while AppVerChkPrcl asks the store for its versions, then tells
    /// Program what comes next through IsAppUpdate: 1 update, 0 bookshelf, -1 end.
    /// </summary>
    public class IntroForm : Form
    {
        /// <summary>
        /// Stays -1 when the window is closed before a choice is made.
        /// </summary>
        public int IsAppUpdate = -1;

        private Label mMsgLabel;
        private Button mUpdateBtn;
        private Button mLaterBtn;
        /// <summary>
        /// What the second button reports: 0 for an optional update and -1 when the update is
        /// forced.
        /// </summary>
        private int mLaterValue = 0;

        public IntroForm()
        {
            PictureBox logo = new PictureBox();
            logo.BackgroundImage = global::BriviVik.Properties.Resources.intro_img_logo;
            logo.BackgroundImageLayout = ImageLayout.Zoom;
            logo.Location = new Point(90, 50);
            logo.Size = new Size(220, 80);
            this.Controls.Add(logo);

            PictureBox footer = new PictureBox();
            footer.BackgroundImage = global::BriviVik.Properties.Resources.intro_img_footer;
            footer.BackgroundImageLayout = ImageLayout.Zoom;
            footer.Location = new Point(0, 250);
            footer.Size = new Size(400, 50);
            this.Controls.Add(footer);

            this.mMsgLabel = new Label();
            this.mMsgLabel.Name = "MsgLabel";
            this.mMsgLabel.Location = new Point(20, 145);
            this.mMsgLabel.Size = new Size(360, 50);
            this.mMsgLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.mMsgLabel.Text = "버전 확인 중...";
            this.Controls.Add(this.mMsgLabel);

            this.mUpdateBtn = new Button();
            this.mUpdateBtn.Name = "UpdateBtn";
            this.mUpdateBtn.Text = "업데이트";
            this.mUpdateBtn.Location = new Point(110, 205);
            this.mUpdateBtn.Size = new Size(85, 26);
            this.mUpdateBtn.Visible = false;
            this.mUpdateBtn.Click += new EventHandler(this.UpdateBtn_Click);
            this.Controls.Add(this.mUpdateBtn);

            this.mLaterBtn = new Button();
            this.mLaterBtn.Name = "LaterBtn";
            this.mLaterBtn.Text = "나중에";
            this.mLaterBtn.Location = new Point(205, 205);
            this.mLaterBtn.Size = new Size(85, 26);
            this.mLaterBtn.Visible = false;
            this.mLaterBtn.Click += new EventHandler(this.LaterBtn_Click);
            this.Controls.Add(this.mLaterBtn);

            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 300);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "예시북스 PC 뷰어";
            // Shown rather than Load, so the window is on screen before the check blocks.
            this.Shown += new EventHandler(this.IntroForm_Shown);
        }

        private void IntroForm_Shown(object sender, EventArgs e)
        {
            // Paints now, because action() holds the UI thread until it returns.
            this.Refresh();

            // A failed check goes on to the bookshelf.
            if (!new AppVerChkPrcl().action())
            {
                this.goNext(0);
                return;
            }

            ReaderManager readerMgr = ReaderManager.getInstance();
            // The forced check comes first. With a current code of 5, a forced code of 6 and a
            // server code of 7, the update is forced. With 6, 6 and 7 it is optional. With 7 the
            // form goes straight on with 0.
            if (ConfigValue.gAppVersionCode < readerMgr.getAppForceVerCode())
            {
                // A forced update can't be put off: declining it ends the program.
                this.mMsgLabel.Text = "필수 업데이트(" + readerMgr.getAppForceVerName() + ")가 있습니다.\n업데이트 후 이용할 수 있습니다.";
                // The second button turns into an exit.
                this.mLaterBtn.Text = "종료";
                this.mLaterValue = -1;
            }
            else if (ConfigValue.gAppVersionCode < readerMgr.getAppSvrVerCode())
            {
                this.mMsgLabel.Text = "새 버전(" + readerMgr.getAppSvrVerName() + ")이 있습니다.\n지금 업데이트하시겠습니까?";
                this.mLaterValue = 0;
            }
            else
            {
                this.goNext(0);
                return;
            }

            // Only the two prompt branches get here, so the buttons stay hidden otherwise.
            this.mUpdateBtn.Visible = true;
            this.mLaterBtn.Visible = true;
        }

        private void UpdateBtn_Click(object sender, EventArgs e)
        {
            // Gives 1 whether the update is forced or optional.
            this.goNext(1);
        }

        private void LaterBtn_Click(object sender, EventArgs e)
        {
            this.goNext(this.mLaterValue);
        }

        private void goNext(int isAppUpdate)
        {
            // Set before Close so the caller can read it once the form is closed.
            this.IsAppUpdate = isAppUpdate;
            this.Close();
        }
    }
}
