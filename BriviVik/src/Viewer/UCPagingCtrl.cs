/*
 * Wraps a paging job in a control with a message label and a progress bar. Start shows the
 * control, starts a UI timer that samples the job's mJobDone and mJobTotal counters into the bar,
 * and runs the job on a background thread. Handlers of JobEvent and JobCompleted therefore run off
 * the UI thread and must marshal any control access themselves. The timer stops itself once the
 * worker thread has ended.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using BriviVik.Mgmt;

namespace BriviVik.Viewer
{
    /// <summary>
    /// Shows the progress of a UCPagingProcess and runs it on a worker thread. JobEvent is raised
    /// after each chapter and JobCompleted once at the end, both from the worker thread.
    /// </summary>
    public class UCPagingCtrl : UserControl
    {
        public delegate void JobCompletedHandler(object sender, EventArgs e);
        public delegate void JobEventHandler(object sender, JobEventEventArgs e);

        public event JobCompletedHandler JobCompleted;
        public event JobEventHandler JobEvent;

        /// <summary>
        /// Interval in ms at which the bar follows the worker's progress.
        /// </summary>
        public int MaxSleepTime = 100;

        private UCPagingProcess PagingProcess;
        private ProgressBar Bar;
        private Label MsgLabel;
        private System.Windows.Forms.Timer ProgressTimer;
        private Thread Worker;

        public UCPagingCtrl(bool isFirstPaging, UCPagingProcess process, string strName, int nBarWidth, int nBarHeight)
        {
            this.PagingProcess = process;
            this.Name = strName;

            this.MsgLabel = new Label();
            this.MsgLabel.AutoSize = false;
            this.MsgLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.MsgLabel.Location = new Point(0, 5);
            this.MsgLabel.Size = new Size(nBarWidth, 20);
            // isFirstPaging only chooses the message; what runs is decided by the process passed
            // in.
            this.MsgLabel.Text = isFirstPaging ? "도서를 여는 중입니다..." : "페이지를 다시 구성하는 중입니다...";

            this.Bar = new ProgressBar();
            this.Bar.Location = new Point(0, 30);
            this.Bar.Size = new Size(nBarWidth, nBarHeight);
            this.Bar.Minimum = 0;
            this.Bar.Maximum = 100;

            this.Controls.Add(this.MsgLabel);
            this.Controls.Add(this.Bar);
            this.BackColor = Color.White;

            this.ProgressTimer = new System.Windows.Forms.Timer();
            this.ProgressTimer.Tick += new EventHandler(this.ProgressTimer_Tick);
        }

        public void Start()
        {
            this.Show();
            this.BringToFront();

            // Clamped to 1 ms because a Forms timer rejects an interval below 1.
            this.ProgressTimer.Interval = Math.Max(1, this.MaxSleepTime);
            this.ProgressTimer.Start();

            this.Worker = new Thread(new ThreadStart(this._run));
            // A background thread does not keep the process alive if the application exits during
            // paging.
            this.Worker.IsBackground = true;
            this.Worker.Start();
        }

        private void _run()
        {
            try
            {
                this.PagingProcess.run(delegate ()
                {
                    if (this.JobEvent != null)
                    {
                        // Percent done with integer division: 3 of 8 chapters gives 300 / 8 = 37.
                        this.JobEvent(this, new JobEventEventArgs(this.PagingProcess.mJobDone * 100 / this.PagingProcess.mJobTotal));
                    }
                });
            }
            catch (Exception e)
            {
                // A failure is only written to the console, and JobCompleted still follows, so
                // that event marks the end of the run rather than its success.
                Console.WriteLine("paging failed : " + e);
            }

            if (this.JobCompleted != null)
            {
                this.JobCompleted(this, EventArgs.Empty);
            }
        }

        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            // Min keeps the value within the bar's Maximum of 100, since a larger Value throws.
            this.Bar.Value = Math.Min(100, this.PagingProcess.mJobDone * 100 / this.PagingProcess.mJobTotal);
            // Checked after the update so the final count is drawn before the timer stops.
            if (this.Worker != null && !this.Worker.IsAlive)
            {
                this.ProgressTimer.Stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not in Controls, so the base disposal does not reach it and it is
                // disposed here.
                this.ProgressTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
