using BriviVik.Mgmt.Shelf;

namespace BriviVik.Shelf.ShelfUI
{
    /// <summary>
    /// 책장 목록의 항목 하나: a row of the shelf lists (ShelfForm, ShelfListForm) that carries its
    /// shelf; the caller adds the name label and icons.
    /// </summary>
    public class ShelfItemPanel : System.Windows.Forms.Panel
    {
        public ShelfInfo ShelfItem;

        public ShelfItemPanel(ShelfInfo shelfInfo)
        {
            this.ShelfItem = shelfInfo;
        }
    }
}
