/*
 * Drives the login form, the buy-list synch form and the shelf form's buy-list tab against the
 * store server fixture. Record adds purchases for a user, and StateLines reads the fixture's state
 * files. Each test records purchases, calls SignIn, then runs form code inside RunUi. Dialogs and
 * message boxes are answered ahead of time with OnDialog and OnMessageBox, because ShowDialog
 * blocks. Private handlers are invoked by name with Call and private fields read with Get. The
 * assertions expect book keys 1001 to 1003 for the codes NS0001 to NS0003.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriviVik.Login;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Shelf;
using BriviVik.Viewer;
using Xunit;
using static BriviVik.Tests.ShelfTestEnv;

namespace BriviVik.Tests
{
    /// <summary>
    /// Log in, the buy list and the download, through the program's forms against the store stub.
    /// </summary>
    [Collection("store")]
    public class LoginDownloadTests
    {
        /// <summary>
        /// Injected by xUnit from the store collection; the same instance serves every test in that
        /// collection.
        /// </summary>
        readonly StoreServerFixture store;

        public LoginDownloadTests(StoreServerFixture fixture)
        {
            store = fixture;
        }

        /// <summary>
        /// Looks at all open forms rather than at f, returning true only while no form whose type
        /// name is MessageBoxForm is open.
        /// </summary>
        static bool NoMessageBox(Form f)
        {
            return !Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "MessageBoxForm");
        }

        [Fact]
        public void LoginFormRefusesAWrongPasswordAndSignsInWithTheRightOne()
        {
            // The test that closes the dialog expects isLogin to be false after this same call, so
            // any signed-in user afterwards comes from the login form alone.
            SignIn(ConfigValue.UnknownOwnerId);
            RunUi(() =>
            {
                var form = new LoginForm(0, 0, 1024, 768);
                string msg = null;
                // The callbacks nest in order. When the dialog appears, a wrong password is filled
                // in and the message-box handler is armed before the click, since the click shows
                // the box. Once the box is dismissed, the handler waits for the login form with no
                // box over it and retries with the right password.
                OnDialog<LoginForm>(f =>
                {
                    SetText(f, "edtId", "reader1");
                    SetText(f, "edtPwd", "wrong");
                    OnMessageBox(DialogResult.OK, m =>
                    {
                        msg = m;
                        // NoMessageBox keeps this handler from firing while the refusal box is
                        // still open over the login form.
                        OnForm(x => x is LoginForm && NoMessageBox(x), x => { SetText(x, "edtPwd", "reader1pw"); Click(x, "btnLogin"); });
                    });
                    Click(f, "btnLogin");
                });
                // ShowDialog returns only when the retried login closes the form, so the handlers
                // above run inside its message loop.
                form.ShowDialog();
                Assert.Contains("잘못되었습니다", msg);
                // After one refusal and one success, the form ends with the success code.
                Assert.Equal(EM_ResultCode.RC_InitCode_Succ, form.mResultCode);
            });
            Assert.True(ReaderManager.getInstance().isLogin());
            Assert.Equal("reader1", ReaderManager.getInstance().getUserId());
        }

        [Fact]
        public void ClosingTheLoginDialogIsNoLogin()
        {
            SignIn(ConfigValue.UnknownOwnerId);
            RunUi(() =>
            {
                var form = new LoginForm(0, 0, 1024, 768);
                // Invokes the window-close handler directly; the dialog ends with the exit code
                // and no user logged in.
                OnDialog<LoginForm>(f => Call(f, "MenuWindowClose_Click", null, EventArgs.Empty));
                form.ShowDialog();
                Assert.Equal(EM_ResultCode.RC_NotifyCode_ExitCode, form.mResultCode);
            });
            Assert.False(ReaderManager.getInstance().isLogin());
        }

        [Fact]
        public void SynchFormFetchesABuyListPageInTheSortAndFilterAsked()
        {
            // Three purchases for reader2, the third a rental with an end date, so the All view
            // and the Lending view must split them two and one.
            store.Record("buy", "--user", "reader2", "--book", "NS0001");
            store.Record("buy", "--user", "reader2", "--book", "NS0002");
            store.Record("buy", "--user", "reader2", "--book", "NS0003", "--rental-until", "2099-12-31");
            SignIn("reader2");
            ReaderManager rm = ReaderManager.getInstance();
            BookPool pool = BookPool.getInstance();
            RunUi(() =>
            {
                rm.setBuyType(EmBuyType.All);
                var all = new SynchForm(true, 0, 0, 1024, 768);
                // With 1 and 2 as the last arguments, the fetched page holds two keys while
                // BuyBookTotalSize still reports all 3 purchases.
                all.setParam(true, "", EmBookSort.Title, 1, 2);
                all.ShowDialog();
                Assert.Equal(new[] { "1001", "1002" }, pool.getBuyBookKeyList());
                Assert.Equal(3, pool.BuyBookTotalSize);
                // The synch also stores a thumbnail at a temporary path, and the cover loads from
                // it.
                Assert.True(File.Exists(pool.getBook("1001").BkThumbTempPath));
                Assert.NotNull(pool.getBook("1001").loadCover());

                rm.setBuyType(EmBuyType.Lending);
                var rented = new SynchForm(true, 0, 0, 1024, 768);
                rented.setParam(true, "", EmBookSort.Title, 1, 2);
                rented.ShowDialog();
                // Only the rental, key 1003, remains under the Lending buy type.
                Assert.Equal(new[] { "1003" }, pool.getBuyBookKeyList());
                // Puts the buy type back because ReaderManager is a singleton that later tests
                // share.
                rm.setBuyType(EmBuyType.All);
            });
        }

        [Fact]
        public void PrevFromTheLastBlockOfTheBuyListShowsThePageBeforeIt()
        {
            // Eleven purchases, NX2001 to NX2011, at one item per page make eleven pages, so the
            // last page index is 11.
            for (int i = 2001; i <= 2011; i++)
                store.Record("buy", "--user", "lister", "--book", "NX" + i);
            SignIn("lister");
            int perPage = ConfigValue.gCallBuyListSizePerPage;
            // The page size is a global setting, hence the try/finally that restores it even when
            // an assertion fails.
            ConfigValue.gCallBuyListSizePerPage = 1;
            try
            {
                RunUi(() =>
                {
                    var form = new ShelfForm();
                    form.Show();
                    Call(form, "BuyListTabBtn_Click", null, EventArgs.Empty);
                    // Navigation_MouseClick tells its buttons apart by sender, so the page button
                    // read from the form is passed as sender.
                    Call(form, "Navigation_MouseClick", Get<object>(form, "PageOrderLastBtn"), null);
                    Assert.Equal(11, Get<int>(form, "m_nCurrPageNaviIndex"));
                    var last = ShownKeys(form);

                    // From page 11, Prev must land on page 10 and show one key that differs from
                    // the keys saved in last.
                    Call(form, "Navigation_MouseClick", Get<object>(form, "PageOrderPrevBtn"), null);
                    Assert.Equal(10, Get<int>(form, "m_nCurrPageNaviIndex"));
                    Assert.Single(ShownKeys(form));
                    Assert.NotEqual(last, ShownKeys(form));
                    form.Close();
                });
            }
            finally
            {
                ConfigValue.gCallBuyListSizePerPage = perPage;
            }
        }

        [Fact]
        public void BuyListTabOpensOnAllBuyTypesAndAnExpiredRentalIsListedButNotDownloaded()
        {
            store.Record("buy", "--user", "renter", "--book", "NS0001");
            // The second purchase is a rental whose end date has already passed.
            store.Record("buy", "--user", "renter", "--book", "NS0002", "--rental-until", "2020-01-01");
            SignIn("renter");
            RunUi(() =>
            {
                var form = new ShelfForm();
                form.Show();
                Call(form, "BuyListTabBtn_Click", null, EventArgs.Empty);
                Call(form, "BuylistBuytypeBtn_Lending_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "1002" }, ShownKeys(form));
                BookView view = Get<BookViewLatPanel>(form, "BookViewLat").Controls.OfType<BookView>().First();
                Call(form, "onBookItemView_MouseClick", view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // Clicking the expired rental must not download it, so its status never reaches
                // Book_File_Reged.
                Assert.NotEqual(EmBookStatus.Book_File_Reged, view.Bk.getBookStatus());

                // Another tab and back: the list shows every buy type again, as its menu says.
                Call(form, "ShelfTabBtn_Click", null, EventArgs.Empty);
                Call(form, "BuyListTabBtn_Click", null, EventArgs.Empty);
                // The order of the shown keys is not fixed, so they are sorted before comparing.
                Assert.Equal(new[] { "1001", "1002" }, ShownKeys(form).OrderBy(k => k));
                form.Close();
            });
        }

        [Fact]
        public void DownloadsRegistersAndOpensABoughtBookThatIsStillThereAfterAReload()
        {
            store.Record("buy", "--user", "reader3", "--book", "NS0002");
            SignIn("reader3");
            BookPool pool = BookPool.getInstance();
            RunUi(() =>
            {
                var form = new ShelfForm();
                form.Show();
                Call(form, "BuyListTabBtn_Click", null, EventArgs.Empty);
                BookView view = Get<BookViewLatPanel>(form, "BookViewLat").Controls.OfType<BookView>().First(v => v.Bk.getBookKey() == "1002");
                // The first click downloads and registers the book.
                Call(form, "onBookItemView_MouseClick", view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                // A second click opens it: decrypted, unpacked and handed to a new viewer.
                Call(form, "onBookItemView_MouseClick", view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                ReaderManager rm = ReaderManager.getInstance();
                Assert.Equal(1, rm.getViewerFormSize());
                // The mimetype entry in the book's security location shows that the EPUB archive
                // was unpacked there.
                Assert.True(File.Exists(Path.Combine(view.Bk.getEpubFileSecurityLocation(), "mimetype")));
                var viewer = (EpubViewerForm)rm.mViewerFormList[0];
                // Waits until the viewer has laid out its pages, so movePage has a next page to go
                // to.
                ViewerTests.waitPaged(viewer);

                // The first page turn of a book never read before tells the store it was opened.
                Func<int> logged = () => store.StateLines("openlog.txt").Count(l => l.EndsWith("\treader3\t1002"));
                Assert.Equal(0, logged());
                viewer.movePage(1);
                Assert.Equal(1, logged());
                // The viewer is taken out of ReaderManager's list as well as closed.
                rm.removeViewerForm(viewer);
                viewer.Close();
                form.Close();
            });
            Book bk = pool.getBook("1002");
            Assert.Equal(EmBookStatus.Book_File_Reged, bk.getBookStatus());
            Assert.Equal(EmBookDownloadStatus.download_done, bk.getBookDownloadStatus());
            Assert.True(File.Exists(bk.BkFilePath));

            // Signing in again reloads the pool, and the status must still be Book_File_Reged.
            SignIn("reader3");
            Assert.Equal(EmBookStatus.Book_File_Reged, pool.getBook("1002").getBookStatus());
        }

        [Fact]
        public void AFailedDownloadSaysSoAndLeavesTheBookDownloadable()
        {
            store.Record("buy", "--user", "reader3", "--book", "NS0003");
            SignIn("reader3");
            string msg = null;
            RunUi(() =>
            {
                var form = new ShelfForm();
                form.Show();
                Call(form, "BuyListTabBtn_Click", null, EventArgs.Empty);
                BookView view = Get<BookViewLatPanel>(form, "BookViewLat").Controls.OfType<BookView>().First(v => v.Bk.getBookKey() == "1003");
                // A book code the store has no record of makes the download fail.
                view.Bk.setBookCode("NS9999");
                // Armed before the click, since the failure message box appears during it.
                OnMessageBox(DialogResult.OK, m => msg = m);
                Call(form, "onBookItemView_MouseClick", view, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                form.Close();
            });
            Assert.Contains("다운로드에 실패", msg);
            Book bk = BookPool.getInstance().getBook("1003");
            // download_error, with a status short of Book_File_Reged, leaves the book open to
            // another download.
            Assert.Equal(EmBookDownloadStatus.download_error, bk.getBookDownloadStatus());
            Assert.NotEqual(EmBookStatus.Book_File_Reged, bk.getBookStatus());
        }
    }
}
