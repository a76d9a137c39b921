using System.IO;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;
using BriviVik.Shelf;
using Xunit;

namespace BriviVik.Tests
{
    [Collection("Program")]
    public class EpubImportTests
    {
        [Fact]
        public void ImportedEpubGivesBackItsTocAndSpine()
        {
            const string uid = "epubuser";
            ProgramStart.Start(uid);
            var shelf = new ShelfInfo(EmShelfType.Default, "기본서재");
            ShelfManager.getInstance().insertDB_Shelf(null, uid, shelf);
            ShelfManager.getInstance().insertShelf(0, shelf);
            string file = TestEpub.Write(Path.Combine(TestUtil.NewTempDir("epub"), "test.epub"), "Book", "p { color: red }",
                "<p>One</p>", "<p>Two</p>", "<p>Three</p>");

            // As ShelfForm.openTestBook registers and opens a local file.
            var pool = BookPool.getInstance();
            var bk = new Book();
            bk.setOwnerId(uid);
            bk.setBookKey("00");
            bk.setBookCode("01");
            bk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Ready);
            ImportBook.regMetaBookItem(null, bk, EmStorageType.DefSDCard, Utility.getTimeByCurrent(), pool, uid);
            bk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);
            pool.updateDB_BookStatus(null, bk);
            Assert.Equal(0, ImportBook.regMetaFileByTest(bk, file, pool));
            Assert.Equal(EmBookStatus.Book_File_Reged, bk.getBookStatus());

            pool.selectDB_BookDatas(null, bk);
            var spine = bk.getSpineTocList();
            var ncx = bk.getNcxTocList();
            Assert.Equal(3, spine.Count);
            Assert.Equal(3, ncx.Count);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal("ch" + (i + 1), spine[i].m_strId);
                Assert.Equal("OEBPS/ch" + (i + 1) + ".xhtml", spine[i].m_strHref);
                Assert.Equal("Chapter " + (i + 1), ncx[i].m_strTitle);
                Assert.Equal("OEBPS/ch" + (i + 1) + ".xhtml", ncx[i].m_strHref);
            }

            ImportBook.unzipFolder(file, bk.getEpubFileSecurityLocation(), "", false);
            Assert.Contains("Two", File.ReadAllText(spine[1].FileFullPath));
        }
    }
}
