using System.Collections.Generic;
using System.Net;
using System.Text;
using BriviVik.Libs.Allebex.DRM;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Protocol;
using BriviVik.Shelf;
using Xunit;

namespace BriviVik.Tests
{
    // Each store job through the program's protocol class against the running store stand-in.
    [Collection("store")]
    public class StoreProtocolTests
    {
        readonly StoreServerFixture store;

        public StoreProtocolTests(StoreServerFixture fixture)
        {
            store = fixture;
            BookPool.getInstance().deleteAllBook();
        }

        [Fact]
        public void Login_accepts_the_password_and_refuses_a_wrong_one()
        {
            Assert.True(new LoginPrcl().action(new StringBuilder(), "reader1", "reader1pw"));
            Assert.False(new LoginPrcl().action(new StringBuilder(), "reader1", "wrong"));
        }

        [Fact]
        public void BuyList_gives_a_page_in_the_asked_sort_and_finds_a_search()
        {
            foreach (string book in new[] { "1001", "1002", "1003" })
                store.Record("buy", "--user", "reader2", "--book", book);

            var keys = new List<string>();
            new BuyListPrcl("reader2", 1, 2, EmBookSort.Author, EmBookDisplayStyle.SinglePlusParentDisplay, EmBuyType.None, "").action(new StringBuilder(), keys);
            Assert.Equal(new[] { "1002", "1003" }, keys);
            Assert.Equal(3, BookPool.getInstance().BuyBookTotalSize);

            keys.Clear();
            new BuyListPrcl("reader2", 1, 2, EmBookSort.Author, EmBookDisplayStyle.SinglePlusParentDisplay, EmBuyType.None, "다리").action(new StringBuilder(), keys);
            Assert.Equal(new[] { "1003" }, keys);
        }

        [Fact]
        public void BookInfo_fills_the_Book()
        {
            store.Record("buy", "--user", "reader1", "--book", "NS0002");
            var bk = new Book();
            new RequestBookInfoPrcl(bk, "reader1", "NS0002").action();
            Assert.Equal("1002", bk.getBookKey());
            Assert.Equal("나무의 시간", bk.getTitle());
            Assert.Equal("오래된 나무 아래에서 보낸 하루.", bk.getDescription());
            Assert.Equal(EmBuyType.Own, bk.getBuyType());
            Assert.NotEqual("", bk.getROKey());
        }

        [Fact]
        public void Otp_request_refuses_a_wrong_otp_and_gives_the_book_for_the_issued_one()
        {
            store.Record("buy", "--user", "reader1", "--book", "NS0001");
            store.Record("otp", "--user", "reader1", "--book", "NS0001", "--otp", "4321");
            Assert.Null(new RequestDownloadbookInfoByOtpPrcl("reader1", "NS0001", "1234").action());
            Assert.Equal("1001", new RequestDownloadbookInfoByOtpPrcl("reader1", "NS0001", "4321").action().getBookKey());
        }

        [Fact]
        public void Downloaded_file_decrypts_with_the_client_key_into_an_epub_ImportBook_reads()
        {
            store.Record("buy", "--user", "reader3", "--book", "NS0003");
            new BuyListPrcl("reader3", 1, 10, EmBookSort.RecentDate, EmBookDisplayStyle.SinglePlusParentDisplay, EmBuyType.None, "다리").action(new StringBuilder(), new List<string>());
            Book bk = BookPool.getInstance().getBook("1003");

            new WebClient().DownloadFile(bk.getDownloadableFilePath(), bk.getDownloadableLocalTempPath());
            string password = Calrorex.Decrypt(bk.getROKey(), Calrorex.getRightsKey("", EmBookFileType.EPUB, bk.getOwnerId()));
            Assert.True(Calrorex.DecryptFile(bk.getDownloadableLocalTempPath(), bk.getEpubFileSecurityFilePath(), password));
            Assert.Equal(0, ImportBook.regMetaFile(bk, bk.getEpubFileSecurityFilePath(), BookPool.getInstance()));
            Assert.Equal(EmBookStatus.Book_File_Reged, bk.getBookStatus());
        }

        [Fact]
        public void Rental_past_its_end_date_is_refused()
        {
            store.Record("buy", "--user", "reader3", "--book", "NS0001", "--rental-until", "2020-01-01");
            var bk = new Book();
            new RequestBookInfoPrcl(bk, "reader3", "NS0001").action();
            Assert.Equal(EmBuyType.Lending, bk.getBuyType());
            Assert.Equal(0, bk.getActionType());
        }

        [Fact]
        public void Version_check_fills_ReaderManager()
        {
            Assert.True(new AppVerChkPrcl().action());
            ReaderManager rm = ReaderManager.getInstance();
            Assert.Equal("1.3.31.31", rm.getAppSvrVerName());
            Assert.Equal(31, rm.getAppSvrVerCode());
            Assert.Equal("http://img2.novelshop.example/app/BriviVikSetup.exe", rm.getAppDownloadUrl());
        }
    }
}
