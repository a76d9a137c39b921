/*
 * Checks that a shelf and a book written through ShelfManager and BookPool survive a restart.
 * ProgramStart.Start builds a fresh data folder and database, and the test inserts a shelf and
 * registers a book. It then starts again on the same folder and reads both back from the database.
 * The Program collection keeps these tests, which share process-wide singletons, from running
 * alongside each other. A second test checks that a start deletes nothing outside its own data
 * root.
 */
using System.IO;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;
using BriviVik.Shelf;
using Xunit;

namespace BriviVik.Tests
{
    [Collection("Program")]
    public class DbTests
    {
        [Fact]
        public void ShelfAndBookComeBackFromTheDatabase()
        {
            const string uid = "dbuser";
            string data = ProgramStart.Start(uid);
            var shelfMgr = ShelfManager.getInstance();
            // A fresh data folder starts with no shelves, so the shelf inserted next takes index
            // 0.
            Assert.Equal(0, shelfMgr.getShelfSize());

            var shelf = new ShelfInfo(EmShelfType.Default, "기본서재");
            // The shelf goes into the database and, separately, into the in-memory list; only the
            // database row matters once Start runs again.
            shelfMgr.insertDB_Shelf(null, uid, shelf);
            shelfMgr.insertShelf(0, shelf);

            var bk = new Book();
            bk.setBookKey("B1");
            bk.setBookCode("C1");
            bk.setTitle("제목");
            bk.setAuthor("저자");
            bk.setPublisher("출판사");
            bk.setROKey("rokey");
            bk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Ready);
            // The book is registered in its ready state, then moved to done and written with
            // updateDB_BookStatus, which the reload must show.
            ImportBook.regMetaBookItem(null, bk, EmStorageType.DefSDCard, Utility.getTimeByCurrent(), BookPool.getInstance(), uid);
            bk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);
            BookPool.getInstance().updateDB_BookStatus(null, bk);

            // The next start loads both from the database.
            ProgramStart.Start(uid, data);
            var back = shelfMgr.getShelf(0);
            Assert.Equal(1, shelfMgr.getShelfSize());
            Assert.Equal(shelf.getKey(), back.getKey());
            Assert.Equal("기본서재", back.getName());
            Assert.Equal(EmShelfType.Default, back.getShelfType());

            var b = BookPool.getInstance().getBook("B1");
            Assert.NotNull(b);
            // No shelf was set on the book, so this assertion requires registration to place it on
            // the Default-type shelf inserted above.
            Assert.Equal(shelf.getKey(), b.getShelfKey());
            Assert.Equal("C1", b.getBookCode());
            Assert.Equal("제목", b.getTitle());
            Assert.Equal("저자", b.getAuthor());
            Assert.Equal("출판사", b.Publisher);
            Assert.Equal("rokey", b.ROKey);
            Assert.Equal(EmBookStatus.Book_Metadata_Reg_Done, b.getBookStatus());
            Assert.Equal(bk.mRegTime, b.mRegTime);
            Assert.Equal(EmBookViewerType.EPUB, b.getViewerType());
            Assert.Equal(ConfigValue.gReadDirection_Forward, b.mReadDirection);
        }

        [Fact]
        public void StartClearsOnlyItsOwnReadFolder()
        {
            // The read folder is emptied at every start; a folder beside the data root stays.
            // Both sit in a temporary folder of their own, so a fault deletes nothing else.
            string root = Path.Combine(TestUtil.NewTempDir("dbroot"), "a");
            // beside sits next to data under root, outside the folder that Start is handed.
            string beside = Path.Combine(root, "beside");
            Directory.CreateDirectory(beside);
            ProgramStart.Start("u2", Path.Combine(root, "data"));
            Assert.True(Directory.Exists(beside));
        }
    }
}
