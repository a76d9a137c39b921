/*
 * Drives the shelf tab of ShelfForm through opening, creating, renaming and deleting shelves, the
 * secret shelf and its password, moving and deleting selected books, and sorting and searching.
 * Each test signs in its own user, adds books with AddBook, then calls the form's private handlers
 * by name inside RunUi. Dialogs and message boxes are answered ahead of time with OnDialog and
 * OnMessageBox. Results are checked on the form with ShownKeys and in the database through
 * KeysOfShelf, a fresh ShelfManager's selectDB_Shelf, or selectDB_UserInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;
using BriviVik.Shelf;
using BriviVik.Shelf.ShelfUI;
using Xunit;
using static BriviVik.Tests.ShelfTestEnv;

namespace BriviVik.Tests
{
    /// <summary>
    /// The shelf tab of ShelfForm, driven through its own handlers on a real database.
    /// </summary>
    [Collection("store")]
    public class ShelfFormTests
    {
        static ShelfForm OpenShelf()
        {
            // The form is shown before the tab click so its controls exist; DoEvents handles the
            // messages the click queued before any check.
            var form = new ShelfForm();
            form.Show();
            Call(form, "ShelfTabBtn_Click", null, EventArgs.Empty);
            Application.DoEvents();
            return form;
        }

        static ShelfItemPanel ShelfPanel(ShelfForm form, Func<ShelfInfo, bool> match)
        {
            // First throws when no shelf panel matches, so a missing shelf fails at this point.
            return Get<List<ShelfItemPanel>>(form, "ShelfItemPanelList").First(p => match(p.ShelfItem));
        }

        static void ClickBook(ShelfForm form, string key)
        {
            // First throws when no view shows that key, so a missing book fails at this point.
            BookView view = Get<BookViewLatPanel>(form, "BookViewLat").Controls.OfType<BookView>().First(v => v.Bk.getBookKey() == key);
            Call(form, "onBookItemView_MouseClick", view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>Clicks the secret shelf and enters pwd; returns the message box's text, if one showed.</summary>
        static string OpenSecretShelf(ShelfForm form, string pwd)
        {
            // The shelf's title label is the sender that the click handler receives.
            Label secret = ShelfPanel(form, s => s.getShelfType() == EmShelfType.Secret).Controls.OfType<Label>().First();
            string msg = null;
            // The message-box handler is armed inside the dialog callback, before OkBtn, because a
            // wrong password shows the box while the dialog is open; msg stays null otherwise.
            OnDialog<SecretShelfPwdForm>(f => { SetText(f, "PwdTxtBox", pwd); OnMessageBox(DialogResult.OK, m => msg = m); Click(f, "OkBtn"); });
            Call(form, "onShelfItemView_MouseClick", secret, EventArgs.Empty);
            return msg;
        }

        static List<string> KeysOfShelf(int shelfKey)
        {
            var keys = new List<string>();
            ShelfManager sm = ShelfManager.getInstance();
            // Reads the signed-in user's keys for one shelf straight from the database, by title
            // ascending over every buy type with an empty search text, apart from what the form
            // shows.
            BookPool.getInstance().selectDB_BookKey(keys, null, ReaderManager.getInstance().getUserId(), shelfKey, EmBookSort.Shelf_Title, EmBookSort_OrderBy.Asc, EmBuyType.All, sm.getBookDisplayStyle(), "");
            return keys;
        }

        [Fact]
        public void OpensAndShowsTheShelfBooks()
        {
            SignIn("shelf-open");
            AddBook("SO1", "하늘과 바람과 별과 시 그리고 아주 긴 제목의 책", "윤", 1000);
            RunUi(() =>
            {
                ShelfForm form = OpenShelf();
                Assert.NotNull(form.Icon);
                Assert.Equal(new[] { "SO1" }, ShownKeys(form));
                Assert.Equal("기본서재", ShelfPanel(form, s => true).ShelfItem.getName());
                form.Close();
            });
        }

        [Fact]
        public void CreatesRenamesAndDeletesAShelfWhoseBooksGoBackToTheDefaultShelf()
        {
            SignIn("shelf-crud");
            AddBook("SC1", "책", "저자", 1000);
            string uid = ReaderManager.getInstance().getUserId();
            RunUi(() =>
            {
                ShelfForm form = OpenShelf();
                OnDialog<AddShelfForm>(f => { SetText(f, "ShelfNameTxtBox", "소설"); Click(f, "OkBtn"); });
                // The name dialog is answered before the handler opens it.
                Call(form, "AddShelfItemBtn_Click", null, EventArgs.Empty);
                ShelfItemPanel panel = ShelfPanel(form, s => s.getName() == "소설");
                Assert.Equal(EmShelfType.User, panel.ShelfItem.getShelfType());

                OnDialog<EditShelfForm>(f => { SetText(f, "ShelfNameTxtBox", "시집"); Click(f, "OkBtn"); });
                // The rename handler gets the panel's btnNoteType picture box as sender, which
                // identifies the shelf being edited.
                Call(form, "EditShelfItemBtn_Click", panel.Controls.OfType<PictureBox>().First(b => b.Name == "btnNoteType"), EventArgs.Empty);
                // A separate ShelfManager reads the shelves from the database, so the check does
                // not rest on the singleton's list.
                var stored = new ShelfManager();
                stored.selectDB_Shelf(null, uid);
                Assert.Equal(new[] { "기본서재", "시집" }, stored.getShelfList().Select(s => s.getName()));

                int key = stored.getShelfList()[1].getKey();
                // Moves SC1 onto the new shelf in the database; the book keys go in as a quoted
                // list.
                BookPool.getInstance().updateDB_MoveBookToShelf(null, uid, "'SC1'", key);
                panel = ShelfPanel(form, s => s.getKey() == key);
                // Yes answers the delete confirmation.
                OnMessageBox(DialogResult.Yes, m => { });
                Call(form, "DelShelfItemBtn_Click", panel.Controls.OfType<PictureBox>().First(b => b.Name == "btn_Delete"), EventArgs.Empty);
                form.Close();
            });
            var after = new ShelfManager();
            after.selectDB_Shelf(null, uid);
            Assert.Equal(new[] { "기본서재" }, after.getShelfList().Select(s => s.getName()));
            // Deleting the shelf put SC1 back on the default shelf.
            Assert.Equal(new[] { "SC1" }, KeysOfShelf(after.getShelfList()[0].getKey()));
        }

        [Fact]
        public void SecretShelfOpensOnlyWithItsPassword()
        {
            SignIn("shelf-secret");
            AddBook("SS1", "비밀책", "가", 1000);
            AddBook("SS2", "보통책", "나", 2000);
            ReaderManager rm = ReaderManager.getInstance();
            RunUi(() =>
            {
                ShelfForm form = OpenShelf();
                OnDialog<SecretShelfPwdForm>(f => { SetText(f, "PwdTxtBox", "1234"); SetText(f, "PwdConfirmTxtBox", "1234"); Click(f, "OkBtn"); });
                // 1234 entered twice sets the secret password, which must then be stored for this
                // user.
                Call(form, "ContextAppPrefMenu_CreateSecretPwd_Click", null, EventArgs.Empty);
                Assert.Equal("1234", rm.selectDB_UserInfo(null, "shelf-secret").SecretPwd);

                Call(form, "ShelfEditBtn_Click", null, EventArgs.Empty);
                ClickBook(form, "SS1");
                // In edit mode with SS1 selected, hiding it takes it off the default shelf's view.
                Call(form, "ShelfHiddenBookBtn_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "SS2" }, ShownKeys(form));
                // A second click leaves edit mode.
                Call(form, "ShelfEditBtn_Click", null, EventArgs.Empty);

                Assert.Contains("일치하지 않아", OpenSecretShelf(form, "0000"));
                Assert.Equal(new[] { "SS2" }, ShownKeys(form));
                // A wrong password leaves the default shelf selected.
                Assert.Equal(EmShelfType.Default, Get<ShelfInfo>(form, "SelectedShelfItem").getShelfType());

                // Null means no message box appeared, so the right password gave no refusal.
                Assert.Null(OpenSecretShelf(form, "1234"));
                Assert.Equal(new[] { "SS1" }, ShownKeys(form));
                form.Close();
            });
        }

        [Fact]
        public void ChangedSecretPasswordRefusesTheOldOneAndOpensWithTheNewOne()
        {
            SignIn("shelf-chpwd");
            AddBook("SP1", "책", "가", 1000);
            ReaderManager rm = ReaderManager.getInstance();
            // The password and the secret shelf are set up directly rather than through the form's
            // creation dialog.
            rm.setSecretPwd("1234");
            rm.updateDB_UserInfo_SecretPwd(null);
            ShelfManager.getInstance().createSecretShelf(null, "shelf-chpwd");
            RunUi(() =>
            {
                ShelfForm form = OpenShelf();
                OnDialog<SecretShelfChangePwdForm>(f =>
                {
                    SetText(f, "CurrPwdTxtBox", "1234");
                    SetText(f, "PwdTxtBox", "5678");
                    SetText(f, "PwdConfirmTxtBox", "5678");
                    Click(f, "OkBtn");
                });
                Call(form, "ContextAppPrefMenu_ChangeSecretPwd_Click", null, EventArgs.Empty);
                Assert.Equal("5678", rm.selectDB_UserInfo(null, "shelf-chpwd").SecretPwd);

                // After the change the old password is refused.
                Assert.Contains("일치하지 않아", OpenSecretShelf(form, "1234"));
                Assert.Equal(EmShelfType.Default, Get<ShelfInfo>(form, "SelectedShelfItem").getShelfType());
                Assert.Null(OpenSecretShelf(form, "5678"));
                Assert.Equal(EmShelfType.Secret, Get<ShelfInfo>(form, "SelectedShelfItem").getShelfType());
                form.Close();
            });
        }

        [Fact]
        public void MovesAndDeletesTheSelectedBooks()
        {
            SignIn("shelf-move");
            AddBook("SM1", "가", "a", 1000);
            AddBook("SM2", "나", "b", 2000);
            AddBook("SM3", "다", "c", 3000);
            string uid = ReaderManager.getInstance().getUserId();
            ShelfManager sm = ShelfManager.getInstance();
            var box = new ShelfInfo(EmShelfType.User, "보관");
            sm.addShelf(box);
            sm.insertDB_Shelf(null, uid, box);
            RunUi(() =>
            {
                ShelfForm form = OpenShelf();
                // A new layout first (a sort): select all takes only the views shown now.
                Call(form, "SortRegBtn_Click", null, EventArgs.Empty);
                // Edit mode makes the book clicks below select books instead of opening them.
                Call(form, "ShelfEditBtn_Click", null, EventArgs.Empty);
                ClickBook(form, "SM1");
                ClickBook(form, "SM2");
                // ShelfListForm offers the target shelves; clicking the title of the shelf named
                // as box picks the destination before ShelfMoveBookBtn_Click shows the form.
                OnDialog<ShelfListForm>(f =>
                {
                    var item = f.Controls.Find("bookItemView", true).OfType<ShelfItemPanel>().First(p => p.ShelfItem.getName() == "보관");
                    Call(f, "ShelfTitleView_MouseClick", item.Controls.OfType<Label>().First(), EventArgs.Empty);
                });
                Call(form, "ShelfMoveBookBtn_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "SM3" }, ShownKeys(form));
                // Both moved books are in the database under the new shelf's key.
                Assert.Equal(new[] { "SM1", "SM2" }, KeysOfShelf(box.getKey()));

                // Select all, then delete confirmed with Yes, removes SM3, the only book still
                // shown.
                Call(form, "ShelfSelectedAllBookBtn_Click", null, EventArgs.Empty);
                OnMessageBox(DialogResult.Yes, m => { });
                Call(form, "ShelfDelBookBtn_Click", null, EventArgs.Empty);
                Assert.Empty(ShownKeys(form));
                form.Close();
            });
            Assert.Empty(KeysOfShelf(sm.getDefShelf().getKey()));
            Assert.Null(BookPool.getInstance().getBook("SM3"));
            // The books moved away earlier were not selected with the rest.
            Assert.NotNull(BookPool.getInstance().getBook("SM1"));
            Assert.NotNull(BookPool.getInstance().getBook("SM2"));
        }

        [Fact]
        public void SortsKeepsTheSortAndSearches()
        {
            SignIn("shelf-sort");
            // The expected registration order SA1, SA3, SA2 follows the fourth AddBook argument
            // from highest to lowest; the title and author sorts give other orders.
            AddBook("SA1", "다람쥐", "Choi", 3000);
            AddBook("SA2", "가나다", "Park", 1000);
            AddBook("SA3", "나무", "Ahn", 2000);
            RunUi(() =>
            {
                ShelfForm form = OpenShelf();
                Call(form, "SortBkTitleBtn_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "SA2", "SA3", "SA1" }, ShownKeys(form));
                Call(form, "SortRegBtn_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "SA1", "SA3", "SA2" }, ShownKeys(form));
                Call(form, "SortAuthorBtn_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "SA3", "SA1", "SA2" }, ShownKeys(form));

                Get<TextBox>(form, "BookSearchTxtBox_Shelf").Text = "나무";
                Call(form, "BookSearchBtn_Shelf_Click", null, EventArgs.Empty);
                // The search text leaves only the book with that title.
                Assert.Equal(new[] { "SA3" }, ShownKeys(form));
                form.Close();
            });
            // The last sort clicked was by author; the in-memory sort is overwritten, so the
            // author sort can only come back from the database through selectDB_ReaderUsedInfo.
            ShelfManager.getInstance().setShelfBookSortType(EmBookSort.Shelf_Title, EmBookSort_OrderBy.Desc);
            ReaderManager.getInstance().selectDB_ReaderUsedInfo(null);
            Assert.Equal(EmBookSort.Shelf_Author, ShelfManager.getInstance().getShelfBookSortType());
        }
    }
}
