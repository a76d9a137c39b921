/*
 * Shows a one-row popup filled with the current shelf name. On OK it renames the shelf found by
 * key in ShelfManager and writes all the user's shelves back to the database.
 */
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Shelf;

namespace BriviVik.Shelf.ShelfUI
{
    /// <summary>
    /// 책꽂이 이름 변경: renames the shelf with the given key and stores the shelves.
    /// </summary>
    public class EditShelfForm : ShelfPopupForm
    {
        private int ShelfKey;
        private TextBox ShelfNameTxtBox;

        public EditShelfForm(int nShelfKey, string strShelfName, int nParentX, int nParentY, int nParentW, int nParentH)
            : base("책꽂이 이름 변경", nParentX, nParentY, nParentW, nParentH)
        {
            this.ShelfKey = nShelfKey;
            this.ShelfNameTxtBox = addTextRow("ShelfNameTxtBox", "책꽂이 이름", strShelfName, false);
        }

        protected override bool onOk()
        {
            // The name is trimmed, and a blank one is refused before the shelf is touched.
            string name = ShelfNameTxtBox.Text.Trim();
            if (name.Equals(""))
            {
                MessageBox.Show("책꽂이 이름을 입력하세요.", "책꽂이 이름 변경");
                return false;
            }

            ShelfManager shelfMgr = ShelfManager.getInstance();
            // Looks the shelf up by the key given to the constructor and renames it in memory.
            shelfMgr.getShelfByKey(ShelfKey).setName(name);
            // Stores every shelf, not only the renamed one.
            shelfMgr.updateDB_AllShelf(null, ReaderManager.getInstance().getUserId());
            return true;
        }
    }
}
