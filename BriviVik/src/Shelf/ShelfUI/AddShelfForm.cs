/*
 * Takes a shelf name in a one-row popup. On OK it adds a new user shelf to ShelfManager's list and
 * then writes that shelf to the database for the current user.
 */
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Shelf;

namespace BriviVik.Shelf.ShelfUI
{
    /// <summary>
    /// 책꽂이 추가: a user shelf with the given name, added after the others and stored.
    /// </summary>
    public class AddShelfForm : ShelfPopupForm
    {
        private TextBox ShelfNameTxtBox;

        public AddShelfForm(int nParentX, int nParentY, int nParentW, int nParentH)
            : base("책꽂이 추가", nParentX, nParentY, nParentW, nParentH)
        {
            this.ShelfNameTxtBox = addTextRow("ShelfNameTxtBox", "책꽂이 이름", "", false);
        }

        protected override bool onOk()
        {
            // The name is trimmed, and a blank one is refused with a message before anything
            // changes.
            string name = ShelfNameTxtBox.Text.Trim();
            if (name.Equals(""))
            {
                MessageBox.Show("책꽂이 이름을 입력하세요.", "책꽂이 추가");
                return false;
            }

            ShelfManager shelfMgr = ShelfManager.getInstance();
            ShelfInfo shelfInfo = new ShelfInfo(EmShelfType.User, name);
            // The shelf is added in memory first, then the same ShelfInfo is stored.
            shelfMgr.addShelf(shelfInfo);
            shelfMgr.insertDB_Shelf(null, ReaderManager.getInstance().getUserId(), shelfInfo);
            return true;
        }
    }
}
