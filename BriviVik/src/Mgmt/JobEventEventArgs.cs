using System;

namespace BriviVik.Mgmt
{
    /// <summary>
    /// Progress of a worker job (download, paging): the share done so far, 0 to 100.
    /// </summary>
    public class JobEventEventArgs : EventArgs
    {
        public int Progress;

        public JobEventEventArgs(int nProgress)
        {
            this.Progress = nProgress;
        }
    }
}
