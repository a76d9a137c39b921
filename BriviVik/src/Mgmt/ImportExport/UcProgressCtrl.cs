using System;
using System.Threading;
using System.Windows.Forms;

using BriviVik.Mgmt;

namespace BriviVik.Mgmt.ImportExport
{
    /// <summary>
    /// A progress bar that runs a UcData download on a worker thread. JobCompleted is raised on
    /// that thread when the job ends; mIsResult tells whether the server could be read.
    /// </summary>
    public class UcProgressCtrl : UserControl
    {
        public delegate void JobCompletedHandler(object sender, EventArgs e);
        public delegate void JobEventHandler(object sender, JobEventEventArgs e);

        public event JobCompletedHandler JobCompleted;
        public event JobEventHandler JobEvent;

        /// <summary>
        /// Milliseconds the finished bar stays on screen before JobCompleted.
        /// </summary>
        public int MaxSleepTime = 0;

        public bool mIsResult = false;
        public EM_ResultCode mResultCode = EM_ResultCode.RC_InitCode;

        private UcData mData;
        private ProgressBar mProgressBar;
        private Thread mThread;

        public UcProgressCtrl(UcData data, string name, int width, int height)
        {
            this.mData = data;
            this.Name = name;
            this.Size = new System.Drawing.Size(width, height);

            this.mProgressBar = new ProgressBar();
            this.mProgressBar.Dock = DockStyle.Fill;
            this.mProgressBar.Minimum = 0;
            this.mProgressBar.Maximum = 100;
            this.Controls.Add(this.mProgressBar);
        }

        public void Start()
        {
            mThread = new Thread(new ThreadStart(this.run));
            mThread.IsBackground = true;
            mThread.Start();
        }

        private void run()
        {
            mIsResult = mData.download(this);
            mResultCode = mData.mResultCode;

            Thread.Sleep(MaxSleepTime);

            if (JobCompleted != null)
            {
                JobCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called from the worker thread with 0..100.
        /// </summary>
        public void setProgress(int percent)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(delegate { mProgressBar.Value = Math.Min(100, Math.Max(0, percent)); }));
        }
    }
}
