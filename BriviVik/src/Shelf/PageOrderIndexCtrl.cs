using System.Windows.Forms;

namespace BriviVik.Shelf
{
    /// <summary>
    /// Page navigator button that carries the page it leads to (0: the button does nothing),
    /// as MyPaperNavigationLabel carries nIndex.
    /// </summary>
    public class PageOrderIndexCtrl : System.Windows.Forms.Button
    {
        private int PageOrderIdx = 0;

        public void setPageOrderIdx(int nPageOrderIdx)
        {
            this.PageOrderIdx = nPageOrderIdx;
        }

        public int getPageOrderIdx()
        {
            return this.PageOrderIdx;
        }
    }
}
