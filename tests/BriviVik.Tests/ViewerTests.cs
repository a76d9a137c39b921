/*
 * Runs the viewer window against a three-chapter EPUB inside one xUnit collection fixture, which
 * gives every test the same isolated home, the test edition, a database, the reader's state and a
 * default shelf. Each test opens the book through the fixture's Open, which registers a new book
 * or reads an existing one back, unzips the EPUB and blocks in waitPaged until layout is done. The
 * tests drive the window by reflection, through private fields and protected On... handlers, and
 * check the current page index, the page total and the selection. Singletons such as
 * ReaderManager, BookPool, ParaManager, ConfigValue and ConfigPath carry state from one test to
 * the next, so tests that change them set them back in finally.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using BriviVik.DB;
using BriviVik.Html.Core;
using BriviVik.Html.Rendering;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;
using BriviVik.Shelf;
using BriviVik.Viewer;
using Xunit;

namespace BriviVik.Tests
{
    /// <summary>
    /// The program's folders and database under a home of their own, in the test edition (no
    /// store), as Program starts it; and a three-chapter EPUB: two one-page chapters and a long one.
    /// The second chapter's text runs on into a bold element, and the space before it stays.
    /// </summary>
    public class ViewerFixture : IDisposable
    {
        /// <summary>
        /// First chapter's opening sentence; tests look for it in the extracted chapter file and as
        /// the selected text.
        /// </summary>
        public const string Chapter1 = "첫째 장의 시작 문장입니다.";
        public readonly string EpubPath;
        readonly string home;
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the edition in
        /// effect before the constructor switches to ByTest, and Dispose restores it.
        /// </summary>
        readonly EmServiceAppType prevType = ConfigValue.getServiceAppType();

        public ViewerFixture()
        {
            home = TestUtil.NewTempDir("viewer-home");
            // The data home and the test edition are set before ConfigPath.initPath and database
            // creation, which follow them.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            ConfigValue.setServiceAppType(EmServiceAppType.ByTest);
            ConfigPath.initPath();
            // Tables are created only when createDB returns true.
            if (SQLManager.createDB())
            {
                var con = SQLManager.open();
                new DBHelper().Create(con);
                con.Close();
            }
            // Any exception from these three steps is swallowed so the fixture still builds; a
            // throw skips the steps after it in the block.
            try
            {
                ReaderManager.getInstance().selectDB_ReaderUsedInfo(null);
                // The program folder becomes the local folder of the assembly holding
                // ProgramStart, taken from its CodeBase URI.
                ConfigPath.m_defProcExePath = Path.GetDirectoryName(new Uri(typeof(ProgramStart).Assembly.CodeBase).LocalPath);
                FontManager.getInstance().init();
            }
            catch (Exception) { }
            // A reader starts with a default shelf, as Program gives one to a new user.
            string uid = ReaderManager.getInstance().getUserId();
            ShelfManager shelfMgr = ShelfManager.getInstance();
            shelfMgr.selectDB_Shelf(null, uid);
            // When the reader has no shelf, the default one is written both to the database and at
            // index 0 of the manager's list, so the two agree.
            if (shelfMgr.getShelfSize() == 0)
            {
                var shelf = new ShelfInfo(EmShelfType.Default, "기본서재");
                shelfMgr.insertDB_Shelf(null, uid, shelf);
                shelfMgr.insertShelf(0, shelf);
            }

            EpubPath = Path.Combine(home, "test.epub");
            var sbLong = new StringBuilder();
            // 150 long paragraphs make the third chapter span several pages; the tests expect at
            // least six pages in all.
            for (int i = 0; i < 150; i++) sbLong.Append("<p>긴 장의 문단은 여러 줄에 걸쳐 이어지며 페이지를 여러 장 채우도록 충분히 길게 적었습니다. 같은 문장을 한 번 더 적어 문단을 늘립니다.</p>");
            // Chapter 1 is the sentence and then a heading, chapter 2 is a red paragraph running
            // into bold, and chapter 3 is a heading and then the long text.
            string[] bodies = { "<p>" + Chapter1 + "</p><h1>제목</h1>", "<p class=\"red\">둘째 <b>장입니다.</b></p>", "<h1>셋째 장</h1>" + sbLong };
            TestEpub.Write(EpubPath, "시험 도서", "h1 { text-align: center; font-weight: bold; }\n.red { color: #ff0000; }\n", bodies);
        }

        /// <summary>Registers the book when it is new, opens it, and waits for the first layout run.</summary>
        public EpubViewerForm Open(Book bk, bool isNew)
        {
            var bkPool = BookPool.getInstance();
            var readerMgr = ReaderManager.getInstance();
            if (isNew)
            {
                // The key is "v" plus the first 8 hex digits of a new GUID, so each registration
                // gets a distinct key.
                bk.setBookKey("v" + Guid.NewGuid().ToString("N").Substring(0, 8));
                bk.setOwnerId(readerMgr.getUserId());
                bk.setGoodsType(EmGoodsType.ONE_VOLUME);
                bk.setTitle("테스트용 도서");
                bk.setBookCode("01");
                bk.setROKey("");
                // The status is Reg_Ready while the metadata is registered and is then stored as
                // Reg_Done before the file is attached.
                bk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Ready);
                ImportBook.regMetaBookItem(null, bk, readerMgr.StorageType, Utility.getTimeByCurrent(), bkPool, readerMgr.getUserId());
                bk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);
                bkPool.updateDB_BookStatus(null, bk);
                ImportBook.regMetaFileByTest(bk, EpubPath, bkPool);
                bkPool.updateDB_Pref_Book(null, bk);
            }
            bkPool.setSelectedBook(bk);
            bk.IsOpendBook = true;
            // For a book that is not new, only its key and owner are set, and this call fills in
            // the rest from the database, including the saved reading position.
            bkPool.selectDB_BookDatas(null, bk);
            // The EPUB is unzipped into the book's storage folder on every open, new or not.
            ImportBook.unzipFolder(EpubPath, bk.getEpubFileSecurityLocation(), "", false);

            var viewer = new EpubViewerForm(null, bk);
            // The viewer is registered with ReaderManager before it is shown, and the method
            // returns only after the first layout run has finished.
            readerMgr.addViewerForm(viewer);
            viewer.Show();
            ViewerTests.waitPaged(viewer);
            return viewer;
        }

        public void Dispose()
        {
            ConfigValue.setServiceAppType(prevType);
            // Deletes the temporary home and everything under it.
            Directory.Delete(home, true);
        }
    }

    /// <summary>
    /// The name matches [Collection("viewer")], so all ViewerTests share one ViewerFixture, and
    /// xUnit runs that collection's tests one at a time, as the shared singletons require.
    /// </summary>
    [CollectionDefinition("viewer")]
    public class ViewerCollection : ICollectionFixture<ViewerFixture>
    {
    }

    /// <summary>
    /// The viewer window, opened on a book registered and read back from the database as
    /// ShelfForm.openTestBook does.
    /// </summary>
    [Collection("viewer")]
    public class ViewerTests
    {
        readonly ViewerFixture fx;

        public ViewerTests(ViewerFixture fx)
        {
            this.fx = fx;
        }

        static object field(EpubViewerForm f, string name)
        {
            // GetField returns null for an unknown name, so a misspelt field fails here with
            // NullReferenceException.
            return typeof(EpubViewerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        internal static void waitPaged(EpubViewerForm f)
        {
            // Pumps the window's pending messages every 10 ms while IsPaging is true, up to 60
            // seconds; the assert fails the test if paging is still running.
            var sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while ((bool)field(f, "IsPaging") && sw.ElapsedMilliseconds < 60000);
            Assert.False((bool)field(f, "IsPaging"));
        }

        static int curPage(EpubViewerForm f)
        {
            return (int)field(f, "CurPageOrderIdx");
        }

        static T find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested children; indexing [0] throws when no control has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Raises a control's protected On... method, as the input would.</summary>
        static void raise(Control c, string method, EventArgs e)
        {
            // Finds the overload whose single parameter is exactly e's runtime type, so a
            // MouseEventArgs selects OnMouseDown(MouseEventArgs) and a KeyEventArgs selects
            // OnKeyDown(KeyEventArgs).
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        static MouseEventArgs mouse(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        [Fact]
        public void Open_LaysOutChaptersIntoPages_AndDrawsTheFirstChapter()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            try
            {
                var paraMgr = ParaManager.getInstance();
                // Chapters 1 and 2 fill one page each, so the third chapter starts on page 2.
                Assert.Equal(new[] { 0, 1, 2 }, bk.getNcxTocList().ConvertAll(t => t.PageIndex).ToArray());
                Assert.True(paraMgr.getRenderPageTotalSize() >= 6, "pages: " + paraMgr.getRenderPageTotalSize());
                Assert.Equal(0, curPage(viewer));

                // A drag along the first drawn line selects the chapter's first sentence.
                var view = find<EpubView>(viewer, "ViewerPanel");
                int x = bk.getPref().getValueContentMargin() + 2;
                // Half the first line's height is added to a fixed offset of 26 to land mid-line;
                // for example, a LineHeight of 30 gives y = 41.
                int y = 26 + paraMgr.getPageInfo(0).getLineInfoList()[0].LineHeight / 2;
                // The first line is painted in another colour than the page.
                var img = (System.Drawing.Bitmap)typeof(EpubView).GetField("PageImage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                Color bg = bk.getPref().getValueBgColor();
                bool inked = false;
                // Scans right from x and stops 5 px before the image edge or at the first pixel
                // whose ARGB differs from the background.
                for (int px = x; px < img.Width - 5 && !inked; px++)
                    inked = img.GetPixel(px, y).ToArgb() != bg.ToArgb();
                Assert.True(inked, "no text drawn on the first line");
                // The drag stays on the first line, so the heading on the next line is left out of
                // the selection.
                raise(view, "OnMouseDown", mouse(x, y));
                raise(view, "OnMouseMove", mouse(view.Width - 5, y));
                raise(view, "OnMouseUp", mouse(view.Width - 5, y));
                Assert.Equal(ViewerFixture.Chapter1, view.SelectedText);
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void ExtractedBook_LoadsFromItsFolder_AndReadsItsResources()
        {
            // A trailing separator is kept because a folder path joined to resource paths by plain
            // concatenation, as EPubFolderFileHandler does, needs it.
            string dir = TestUtil.NewTempDir("extracted") + Path.DirectorySeparatorChar;
            System.IO.Compression.ZipFile.ExtractToDirectory(fx.EpubPath, dir);
            var loader = new VelbeNia.EPubFileLoader();
            string message;
            // 0 is the success result here; message receives the loader's text.
            Assert.Equal(0, loader.loadEPubPath(dir, out message));
            using (var reader = new StreamReader(loader.getResourceWithoutRoot("ch1.xhtml")))
                Assert.Contains(ViewerFixture.Chapter1, reader.ReadToEnd());
            Assert.True(loader.closeEPub());
        }

        [Fact]
        public void DevelopmentWindow_OpensTestEpubFromTheProgramFolderInTheViewer()
        {
            string exeDir = ConfigPath.m_defProcExePath;
            // The program folder is pointed at the fixture's EPUB folder so the development window
            // finds test.epub there; it is restored in finally.
            ConfigPath.m_defProcExePath = Path.GetDirectoryName(fx.EpubPath);
            ShelfTestEnv.SignIn("developer");
            var dev = new BriviVik.Test.TestForm();
            try
            {
                dev.Show();
                find<Button>(dev, "ShelfBtn").PerformClick();
                find<Button>(dev, "OpenBtn").PerformClick();
                // The first registered viewer form is taken as the one the Open button just
                // created.
                var viewer = (EpubViewerForm)ReaderManager.getInstance().mViewerFormList[0];
                waitPaged(viewer);
                Assert.Equal("00", BookPool.getInstance().getSelectedBook().getBookKey());
                Assert.Equal(3, BookPool.getInstance().getSelectedBook().getNcxTocList().Count);
                Assert.True(ParaManager.getInstance().getRenderPageTotalSize() >= 6);
                viewer.Close();
            }
            finally
            {
                // ?. covers a shelf form that was never created.
                ShelfTestEnv.Get<ShelfForm>(dev, "mShelfForm")?.Close();
                dev.Close();
                ConfigPath.m_defProcExePath = exeDir;
            }
        }

        [Fact]
        public void NextPrevious_ClickZonesKeysAndSlider_MoveThePage()
        {
            var viewer = fx.Open(new Book(), true);
            try
            {
                var view = find<EpubView>(viewer, "ViewerPanel");
                // Clicks are made 150 px above the bottom: 20 px from the right edge turns forward
                // and 20 px from the left turns back, so the page goes 0, 1, then 2 by the Right
                // key, then 1.
                int y = view.Height - 150;
                raise(view, "OnMouseDown", mouse(viewer.Width - 20, y));
                raise(view, "OnMouseUp", mouse(viewer.Width - 20, y));
                Assert.Equal(1, curPage(viewer));

                raise(viewer, "OnKeyDown", new KeyEventArgs(Keys.Right));
                Assert.Equal(2, curPage(viewer));

                raise(view, "OnMouseDown", mouse(20, y));
                raise(view, "OnMouseUp", mouse(20, y));
                Assert.Equal(1, curPage(viewer));

                var slider = find<ColorSlider.ColorSlider>(viewer, "PageMoveTrackBar");
                // The slider counts from one and page indexes count from zero, so the value 4
                // lands on page 3 once the mouse is released.
                slider.Value = 4;
                raise(slider, "OnMouseUp", mouse(0, 0));
                Assert.Equal(3, curPage(viewer));
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void TocEntry_MovesToItsChapterPage()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            try
            {
                var toc = new BriviVik.Viewer.Toc.TocForm(viewer, bk, 0, 0, 1024, 768);
                toc.Show();
                var list = find<ListBox>(toc, "TocListBox");
                // The third entry leads to page 2, and the TOC window disposes itself after the
                // click.
                list.SelectedIndex = 2;
                raise(list, "OnClick", EventArgs.Empty);
                Assert.Equal(2, curPage(viewer));
                Assert.True(toc.IsDisposed);
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void LargerFont_GivesMorePages_AndKeepsTheReadingPosition()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            try
            {
                var paraMgr = ParaManager.getInstance();
                int nPages = paraMgr.getRenderPageTotalSize();
                viewer.movePage(4);
                // The reading position on page 4 is packed into one value from its paragraph,
                // element and character indexes.
                long readPos = PageInfo.calcPostionValue(bk.m_nParaIndex, bk.m_nEleIndex, bk.m_nCharIndex);

                var pref = new BriviVik.Viewer.Pref.PrefForm(viewer, bk, 0, 0, 1024, 768);
                pref.Show();
                for (int i = 0; i < 6; i++)
                {
                    raise(find<Control>(pref, "evFontSizeIncreaseBtn"), "OnMouseClick", mouse(1, 1));
                }
                find<Button>(pref, "PrefBtnOk").PerformClick();
                waitPaged(viewer);

                Assert.True(paraMgr.getRenderPageTotalSize() > nPages);
                PageInfo page = paraMgr.getPageInfo(curPage(viewer));
                // InRange is inclusive, so EndPosValue - 1 makes the page's end exclusive.
                Assert.InRange(readPos, page.StartPosValue, page.EndPosValue - 1);
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void TwoPageMode_ReopenedOnARightPage_ShowsItsSpreadAndTurnsBack()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            // This click switches to two-page mode; the same click in finally switches back.
            raise(find<Control>(viewer, "SinglePageBtn"), "OnClick", EventArgs.Empty);
            waitPaged(viewer);
            var paraMgr = ParaManager.getInstance();
            PageInfo right = paraMgr.getPageInfo(3);
            int nPages = paraMgr.getRenderPageTotalSize();
            viewer.Close();
            // The position saved on a right page, as another device may save it.
            bk.setRecentPageInfo(BookPool.getInstance(), right.StartParaIdx, right.StartEleIdx, right.StartDataPos, nPages, 3);

            var bkAgain = new Book();
            bkAgain.setBookKey(bk.getBookKey());
            bkAgain.setOwnerId(bk.getOwnerId());
            viewer = fx.Open(bkAgain, false);
            try
            {
                // Reopened on right page 3, the viewer shows the spread starting at 2, and one
                // turn back moves two pages, to 0.
                Assert.Equal(2, curPage(viewer));
                viewer.prevPage();
                Assert.Equal(0, curPage(viewer));
            }
            finally
            {
                // The mode is kept for the books opened after this one: back to single pages.
                raise(find<Control>(viewer, "SinglePageBtn"), "OnClick", EventArgs.Empty);
                waitPaged(viewer);
                viewer.Close();
            }
        }

        [Fact]
        public void FirstPageTurn_WithTheStoreOutOfReach_TurnsThePage()
        {
            var viewer = fx.Open(new Book(), true);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            int closedPort = TestUtil.FreePort();
            try
            {
                // The user edition tells the store of the first page turn; here nothing answers.
                ConfigValue.setServiceAppType(EmServiceAppType.ByUser);
                // A free loopback port with nothing listening makes the store request fail while
                // the user edition is on.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + closedPort);
                viewer.movePage(1);
                Assert.Equal(1, curPage(viewer));
            }
            finally
            {
                ConfigValue.setServiceAppType(EmServiceAppType.ByTest);
                WebRequest.DefaultWebProxy = proxy;
                viewer.Close();
            }
        }

        [Fact]
        public void ReadingPosition_IsRestoredAfterReopening()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            // Closing saves the position; the book is reopened with isNew false, so it is read
            // back from the database.
            viewer.movePage(3);
            viewer.Close();

            // A new record of the same book, filled from the database as the shelf does.
            var bkAgain = new Book();
            bkAgain.setBookKey(bk.getBookKey());
            bkAgain.setOwnerId(bk.getOwnerId());
            viewer = fx.Open(bkAgain, false);
            try
            {
                Assert.Equal(3, curPage(viewer));
            }
            finally
            {
                viewer.Close();
            }
        }
    }
}
