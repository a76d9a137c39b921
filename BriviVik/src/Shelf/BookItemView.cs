using System.Windows.Forms;

namespace BriviVik.Shelf
{
    /// <summary>
    /// Item view of the earlier bundle/group layout; ShelfForm names it only in methods that are
    /// left empty, and lays out books with BookView.
    /// </summary>
    public class BookItemView : System.Windows.Forms.Panel
    {
    }
}
