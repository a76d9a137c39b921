using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;
using BriviVik.Protocol;

namespace BriviVik.Shelf
{
    /// <summary>
    /// 구매목록 동기화: shown modally while one page of the buy list (or of its search) is fetched
    /// from the store into BookPool, with the covers; closes itself when done. The caller then
    /// reads BookPool's totals and key lists.
    /// </summary>
    public class SynchForm : Form
    {
        private bool IsBuyList;
        private bool IsReload;
        private string SearchWord = "";
        private EmBookSort BookSortType = EmBookSort.RecentDate;
        private int PageIndex = 1;
        private int PageSize = ConfigValue.gCallBuyListSizePerPage;

        private int mParentX;
        private int mParentY;
        private int mParentW;
        private int mParentH;

        public SynchForm(bool isBuyList, int nParentX, int nParentY, int nParentW, int nParentH)
        {
            this.IsBuyList = isBuyList;
            this.mParentX = nParentX;
            this.mParentY = nParentY;
            this.mParentW = nParentW;
            this.mParentH = nParentH;

            Label label = new Label();
            label.BackColor = Color.White;
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "구매 목록을 가져오는 중입니다...";

            this.ClientSize = new Size(260, 60);
            this.Controls.Add(label);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Load += new EventHandler(this.SynchForm_Load);
            this.Shown += new EventHandler(this.SynchForm_Shown);
        }

        /// <summary>
        /// isReload drops the key lists first, so they hold the fetched page only.
        /// </summary>
        public void setParam(bool isReload, string searchWord, EmBookSort bookSortType, int nPageIndex, int nPageSize)
        {
            this.IsReload = isReload;
            this.SearchWord = searchWord;
            this.BookSortType = bookSortType;
            this.PageIndex = nPageIndex;
            this.PageSize = nPageSize;
        }

        private void SynchForm_Load(object sender, EventArgs e)
        {
            this.Location = new Point(mParentX + (mParentW - this.Width) / 2, mParentY + (mParentH - this.Height) / 2);
        }

        private void SynchForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            if (IsBuyList)
            {
                try
                {
                    synchBuyList();
                }
                catch (Exception)
                {
                    MessageBox.Show("구매 목록을 가져오지 못했습니다.\n\n지속적으로 같은 현상이 나타나면 관리자에게 문의 바랍니다.", "구매 목록");
                }
            }
            this.Close();
        }

        private void synchBuyList()
        {
            ReaderManager readerMgr = ReaderManager.getInstance();
            BookPool bkPool = BookPool.getInstance();
            bool isSearch = !SearchWord.Equals("");

            if (IsReload)
            {
                if (isSearch)
                    bkPool.deleteSearchBookKeyList();
                else
                    bkPool.deleteBuyBookKeyList();
            }

            List<string> bookKeyList = new List<string>();
            StringBuilder sbResultMsg = new StringBuilder();

            if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest)
            {
                TestBookListPrcl prcl = new TestBookListPrcl(readerMgr.getUserId(), SearchWord, PageIndex, PageSize);
                prcl.action(sbResultMsg, bookKeyList);
            }
            else
            {
                // startNum and endNum number the books from 1: page 2 of 18 is 19..36.
                int nStart = (PageIndex - 1) * PageSize + 1;
                int nEnd = PageIndex * PageSize;
                BuyListPrcl prcl = new BuyListPrcl(readerMgr.getUserId(), nStart, nEnd, BookSortType, ShelfManager.getInstance().getBookDisplayStyle(), readerMgr.getBuyType(), SearchWord);
                prcl.action(sbResultMsg, bookKeyList);
            }

            // The parsers add search keys to the search list themselves; buy keys only go to the
            // pool's books.
            if (!isSearch)
            {
                bkPool.addBuyBookKey(bookKeyList);
            }

            foreach (string key in bookKeyList)
            {
                loadCover(bkPool.getBook(key));
            }
        }

        /// <summary>
        /// Fetches the cover to Book.BkThumbTempPath, where the book views look for it until the
        /// book is downloaded. A cover that can't be had leaves the view's title page.
        /// </summary>
        private void loadCover(Book bk)
        {
            if (bk == null || File.Exists(bk.BkThumbTempPath) || bk.gtThumbImageServerPath().Equals(""))
            {
                return;
            }
            try
            {
                // Saved through a FileStream, which maps the "\" path under Mono as GDI+ does not.
                using (Bitmap bmp = new BriviVik.Shelf.AdInfo.romanFunctions().getImageFromURL(bk.gtThumbImageServerPath()))
                using (FileStream fs = new FileStream(bk.BkThumbTempPath, FileMode.Create))
                {
                    bmp.Save(fs, ImageFormat.Png);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
