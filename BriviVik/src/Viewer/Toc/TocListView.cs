using System.Windows.Forms;

namespace BriviVik.Viewer.Toc
{
    /// <summary>
    /// List area of the lists dialog; ListsForm creates it and sets only its layout.
    /// </summary>
    public class TocListView : Panel
    {
        public TocListView()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }
    }
}
