/*
 * Shows a small fixed dialog with the server version and downloads the installer through
 * UcProgressCtrl and UcData as soon as the window loads. When the job ends, it starts the
 * downloaded file or reports failure, and closes in either case. The four-argument constructor
 * records a parent rectangle so that Load centres the dialog over it instead of on the screen.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Mgmt.ImportExport;

namespace BriviVik.Intro
{
    /// <summary>
    /// 업데이트: downloads the store's installer (ReaderManager.getAppDownloadUrl) to
    /// ConfigPath.AppDownloadFilePath with its progress, starts it and closes. Without a parent's
    /// bounds it is centred on the screen.
    /// </summary>
    public class AppUpdateForm : Form
    {
        private bool mIsParent = false;
        private int mParentX;
        private int mParentY;
        private int mParentW;
        private int mParentH;

        private UcProgressCtrl mProgressCtrl;

        public AppUpdateForm()
        {
            Label msgLabel = new Label();
            msgLabel.Location = new Point(10, 15);
            msgLabel.Size = new Size(300, 20);
            msgLabel.TextAlign = ContentAlignment.MiddleCenter;
            msgLabel.Text = "최신 버전(" + ReaderManager.getInstance().getAppSvrVerName() + ")을 내려받는 중입니다.";
            this.Controls.Add(msgLabel);

            // The job is built once here, and Load starts it.
            UcData data = new UcData(ReaderManager.getInstance().getAppDownloadUrl(), ConfigPath.AppDownloadFilePath, "");
            this.mProgressCtrl = new UcProgressCtrl(data, "AppUpdateProgress", 280, 18);
            this.mProgressCtrl.Location = new Point(20, 45);
            // The handler is raised on the worker thread, which is why it checks InvokeRequired.
            this.mProgressCtrl.JobCompleted += new UcProgressCtrl.JobCompletedHandler(this.UcProgressCtrl_JobCompleted);
            this.Controls.Add(this.mProgressCtrl);

            this.BackColor = Color.White;
            this.ClientSize = new Size(320, 80);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "::: 업데이트 :::";
            this.Load += new EventHandler(this.AppUpdateForm_Load);
        }

        /// <summary>
        /// this() runs first, so every control exists. StartPosition is then set to Manual so that
        /// the Location set in Load is used.
        /// </summary>
        public AppUpdateForm(int nParentX, int nParentY, int nParentW, int nParentH) : this()
        {
            this.mIsParent = true;
            this.mParentX = nParentX;
            this.mParentY = nParentY;
            this.mParentW = nParentW;
            this.mParentH = nParentH;
            this.StartPosition = FormStartPosition.Manual;
        }

        private void AppUpdateForm_Load(object sender, EventArgs e)
        {
            if (this.mIsParent)
            {
                // For example, with a parent at (100, 100) of 800 x 600 and a form of 330 x 110: x
                // = 100 + 235 = 335 and y = 100 + 245 = 345.
                this.Location = new Point(mParentX + (mParentW - this.Width) / 2, mParentY + (mParentH - this.Height) / 2);
            }
            // The job starts only once the form has loaded, so its handle exists; setProgress
            // drops updates while there is no handle.
            this.mProgressCtrl.Start();
        }

        private void UcProgressCtrl_JobCompleted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Runs the same handler on the UI thread; Invoke blocks the worker until it
                // returns.
                this.Invoke(new UcProgressCtrl.JobCompletedHandler(UcProgressCtrl_JobCompleted), new object[] { sender, e });
                return;
            }

            // mIsResult holds the return value of UcData.download.
            if (this.mProgressCtrl.mIsResult)
            {
                Process.Start(ConfigPath.AppDownloadFilePath);
            }
            else
            {
                MessageBox.Show("최신 버전을 내려받지 못했습니다. 다시 시도해 주세요.", "::: 업데이트 :::");
            }
            // Reached on success and on failure alike.
            this.Close();
        }
    }
}
