/*
 * Holds everything the app keeps about one book and derives the book's local file locations from
 * its BookKey. It covers purchase, rental and registration times, DRM and bundle data, the reading
 * position, bookmark, highlight, memo and note lists, two table-of-contents lists, and the
 * per-volume lists used to choose volumes to buy. setBookKey must run before the cover loaders or
 * deleteFiles, because they read the path fields it fills. The spine TOC entries need their
 * PageIndex values before setPageOrderIndexByNcxtoc copies them onto the NCX entries by href. Only
 * after that can getNcxTocItemByPageOrderIndex map a page to its NCX entry. A single cached Image
 * is shared by getCover and getThumbImage and is released through Dispose, recycleCover,
 * recycleThumb or destroy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BriviVik.Protocol;

using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;

using BriviVik.Html.Rendering;
using BriviVik.Viewer;


namespace BriviVik.Mgmt.Books
{
    /// <summary>
    /// A mutable record with public fields beside get/set pairs, so a field can be changed without
    /// going through its setter. Many setters take raw strings and convert them: flags count as set
    /// only for exactly "Y" or "1", and numbers are parsed with int.Parse, sometimes with a
    /// fallback and sometimes not.
    /// </summary>
    public class Book
    {
        public bool IsOpendBook = false;
        public bool mUxSeletedStatus = false;

        /// <summary>
        /// Set only by initPath. It decides which configured root getDefRootPath builds on.
        /// </summary>
        private EmStorageType StorageType;


        public int ShelfKey = 0;
        public int mDrmVer;

        private bool mLoadedBookDatas;

        public Book mParent;

        #region ##### 기본 정보
        /// <summary>
        /// These six paths stay empty until setBookKey fills them. Assigning BookKey directly, or
        /// through any constructor, leaves them unchanged. File.Exists returns false for an empty
        /// path, so loadCover and getThumbImage simply return null until the paths are set.
        /// </summary>
        public string BookRootLocation = "";
        public string BkFilePath = "";
        public string BkCoverTempPath = "";
        public string BkThumbTempPath = "";
        public string BkCoverPath = "";
        public string BkThumbPath = "";

        public string mOwnerId = "";//구매자 정보

        /// <summary>
        /// Filled only by addChildBook, which appends without checking for duplicates.
        /// </summary>
        public List<String> mChildBookList = new List<String>();

        /// <summary>
        /// Starts as Book_Metadata. isDownloadedBook and getActionType treat only Book_File_Reged
        /// as a downloaded file.
        /// </summary>
        private EmBookStatus BookStatus = EmBookStatus.Book_Metadata;
        private EmBookDownloadStatus BookDownloadStatus = EmBookDownloadStatus.download_ready;
        public string DownloadErrorMsg = "";

        // layout 정보
        private bool mIsUsedAutoPage = true;
        /// <summary>
        /// Both flags start true and nothing in this class changes them. isSavablePageInfo is true
        /// while either one is true.
        /// </summary>
        private bool mIsSavingPagingInfo_Ver = true;
        private bool mIsSavingPagingInfo_Hor = true;

        // 서버의 정보
        public string BookKey = "";
        public string BookCode = "";

        #endregion ######

        /// <summary>
        /// Defaults to 2 until a constructor or setBookVer supplies the package version.
        /// </summary>
        public int BookVer = 2;//document.getElementsByTagName("package")[0].getAttribute("version")
        public string Title = "";
        public string Author = "";
        public string Publisher = "";
        public string Description = "";

        public string MetaCoverHref = "";//<reference type="cover" href="OEBPS/Text/ch002.html" title=""/>

        public string mIdentifier = "";//<dc:identifier id="c202021139" opf:scheme="UUID">07655820-19CE-11E4-864B-7B9D18E7B2A4</dc:identifier>
        public string mISBN = "";
        public string mPubDate = "";

        public int SeqOrder = 1;
        /// <summary>
        /// Treated as a set of bits: setFileType(int) replaces the whole value, addFileType ORs one
        /// type in, and getFileType2Str reads each known type back out by masking.
        /// </summary>
        public int FileType = ConfigValue.gFileType_epub;
        public EmBundleBookAttr BundleAttr = EmBundleBookAttr.Single;
        /// <summary>
        /// The string "0" is the default bundle key, the same convention mNxKey uses for "none".
        /// </summary>
        public string BundleKey = "0";
        public int BundleSize = 1;
        public int BundleConclude = ConfigValue.gGrpConclude_End;

        public string Adult = "0";

        public EmBookViewerType ViewerType = EmBookViewerType.EPUB;

        /// <summary>
        /// Only gReadDirection_Backward makes isReadDirection_Reverse return true; every other
        /// value counts as forward.
        /// </summary>
        public int mReadDirection = ConfigValue.gReadDirection_Forward;
        /// <summary>
        /// Kept as text. getFileSize reports "0.00" as "0.01", so a very small file never displays
        /// as zero.
        /// </summary>
        private string mFileSize = "0";

        /// <summary>
        /// While this is "0", isNextBook reports that there is no following volume.
        /// </summary>
        public string mNxKey = "0";
        public string mNxTitle = "";
        public int mNxFileType = ConfigValue.gFileType_epub;

        public EmBuyType BuyType = EmBuyType.Own;
        public string BuyDate_YMD = "";
        public string BuyDate_HD = "";
        public string RODate_YMD = "";
        /// <summary>
        /// The default "23:59" matches the time of day setRODate(string) appends when it turns an
        /// end date into ROTime.
        /// </summary>
        public string RODate_HM = "23:59";
        public string ROKey = "";
        public EmRegType RegType = EmRegType.Store;

        public string mRegDate_YMD = "";

        public string ThumbImageServerPath = "";

        #region ##### 추가 정보
        public long AKey;
        public Image m_bitmapCover = null;

        public EmGoodsType mGoodsType = EmGoodsType.ONE_VOLUME;

        public int ViewType = 0;//전권:0, 일부:1, 시리즈:2
        public string[] SubUserKeyList;
        public string SeriesId;

        public long BuyTime;
        public int mROType;
        public long ROTime;

        public long mRegTime;
        public long mRecentTime;
        public string mRecentDate_YMD = "";
        public string mRecentDate_HM = "";

        /// <summary>
        /// Starts as ConfigValue.RC_RO_Succ. Nothing in this class reads or changes it afterwards.
        /// </summary>
        public int mROStatus = ConfigValue.RC_RO_Succ;

        private String Genre = "";
        private float AvgScore = 0;
        public int BuyerReviewPoint;
        public int MyReviewPoint;
        public int MyReviewChangePoint;
        private bool NewChildBookStatus = false;
        private String SvcDayOfWeek = "";
        private int ViewCount = 00;
        private String GoodCount = "0";
        private String AuthorNotice = "";
        private bool IsSell = false;
        private bool IsSell_AllVolumn = false;
        private bool IsLending = false;
        private bool IsLending_AllVolumn = false;
        private int SellingPrice_OneVolumn = 0;
        private int SellingPrice_AllVolumn = 0;
        private int LendingPrice_OneVolumn = 0;
        private int LengingPrice_AllVolumn = 0;

        private Image mThumb = null;

        private bool IsNewArrivals;

        #endregion #####

        /// <summary>
        /// Both lists hold the same SimpleChildBook instances, so IsSelected or owned/lended
        /// changes made by walking the ASC list also show through the DESC list. The ASC list keeps
        /// insertion order. The DESC list is built by inserting at the front in
        /// addSimpleChildBookList.
        /// </summary>
        private List<SimpleChildBook> SimpleChildBookList_ASC = new List<SimpleChildBook>();//전권인 경우에 내부 권수 리스트(오름차순)
        private List<SimpleChildBook> SimpleChildBookList_DESC = new List<SimpleChildBook>();//전권인 경우에 내부 권수 리스트(내림차쥰)


        private String m_strTempUserDateId = "";

        private string m_strRootPath = "";

        //각 북별 프레퍼런스 
        private PrefBook mPref = new PrefBook();

        private string m_strTempUserDataId = "";

        //Book 하이라이트,노트의 경우 페이지인덱스만으로는 복수 개의 axml 에 등록 돼 있기 때문에,
        //입수된 SpineRoot 분류 불필요한 정보를 불러올 필요가 생김.
        //이를 버퍼링할 toc어레이의 보관이 필요.

        //SpineRoot 상 toc
        List<BookToc> m_listToc = new List<BookToc>();
        //addTocSpine 함수내부의 로컬 패스 변수는 Book/... 부터 파일명을 포함한 우리 내부 뷰어 로직상 디폴트 패스이다.

        //Ncx 상 toc
        List<BookToc> m_listTocNcx = new List<BookToc>();
        //addTocNcx 함수내부의 로컬 패스 변수는 Book/...부터 파일명을 제외한 패스 + 파일명#aaa 의 형식의 6정보 통으로 보관되어 있다. 따라서 2개의 정보로 나누고 위에것 앞에 파일명 재결합 하면 디폴트 패스가 된다.

        public List<BookListsData> m_listBookMark = new List<BookListsData>();

        public List<BookListsData> m_listHighlight = new List<BookListsData>();
        /// <summary>
        /// Holds only the most recent entry built by addMemo with separate arguments. It is not
        /// part of m_listMemo.
        /// </summary>
        BookListsData mTempMemo;
        public List<BookListsData> m_listMemo = new List<BookListsData>();

        //노트 어노테이션
        public List<NoteAnnotation> mNotes = new List<NoteAnnotation>();

        /// <summary>
        /// The reading position within the content. setRecentPageInfo writes these three values,
        /// and getStartPosition returns the character index for the paging formatter.
        /// </summary>
        public int m_nParaIndex = 0, m_nEleIndex = 0, m_nCharIndex = 0;
        public long m_nPosValue = 0;
        /// <summary>
        /// Page counters written together by setRecentPageInfo and setPageIndex.
        /// </summary>
        public int m_nTotalPageIndex = 0;
        public int m_nPageIndex = 0;

        /// <summary>
        /// Leaves every field at its initializer. No paths are set and the recent time stays 0, so
        /// isFresh reports true.
        /// </summary>
        public Book()
        {
        }

        /// <summary>
        /// Sets only BookKey. Call setBookKey afterwards if the file paths are needed.
        /// </summary>
        public Book(String strKey)
        {
            BookKey = strKey;
        }

        /// <summary>
        /// Used for a book registered on this device. The current time is read once and used for
        /// registration, recent-read and purchase times, so all three match exactly. BuyType
        /// becomes Device and RegType becomes Local. The recent time is non-zero, so isFresh is
        /// false from the start.
        /// </summary>
        public Book(int shelfKey, string strBookKey, string strOwnerId)
        {
            ShelfKey = shelfKey;
            BookKey = strBookKey;
            mOwnerId = strOwnerId;

            long curTime = Utility.getTimeByCurrent();
            string curDate_YMD = Utility.getDateByTime_YYMMDD(curTime);
            string curDate_HM = Utility.getDateByTime_HM(curTime);

            mRegTime = curTime;
            mRegDate_YMD = curDate_YMD;
            mRecentTime = curTime;
            mRecentDate_YMD = curDate_YMD;
            mRecentDate_HM = curDate_HM;
            BuyType = EmBuyType.Device;
            BuyTime = curTime;
            BuyDate_YMD = curDate_YMD;
            BuyDate_HD = curDate_HM;
            RegType = EmRegType.Local;
        }

        /// <summary>
        /// Rebuilds a book from stored values, one field per argument. Only the YMD date strings
        /// are supplied, so mRecentDate_HM and BuyDate_HD are set to empty. nViewerType is cast
        /// straight to EmBookViewerType, and C# casts to an enum do not check that the number names
        /// a member.
        /// </summary>
        public Book(int nBookVer, string strBookKey, string strBookCode, int nShelfKey, int nFileType, int nViewerType, EmBundleBookAttr nGrpType, int nGrpSize, EmGoodsType nGoodsType, int nDrmVer, string strDownloadUserId, string strTitle, string strAuthor, EmRegType regType, long nRegTime, string strRegDateYMD, int nROType, long nROTime, string strRODate_YMD, string strRODate_HM, string roKey, long nRecentTime, string strRecentDate_YMD, EmBuyType nBuyType, long nBuyTime, string strBuyDate_YMD, string strMetaCoverHref)
        {
            BookVer = nBookVer;
            BookKey = strBookKey;
            BookCode = strBookCode;
            ShelfKey = nShelfKey;
            FileType = nFileType;
            ViewerType = (EmBookViewerType)nViewerType;
            BundleAttr = nGrpType;
            BundleSize = nGrpSize;
            mGoodsType = nGoodsType;
            mDrmVer = nDrmVer;
            mOwnerId = strDownloadUserId;
            Title = strTitle;
            Author = strAuthor;

            RegType = regType;
            mRegTime = nRegTime;
            mRegDate_YMD = strRegDateYMD;

            mRecentTime = nRecentTime;
            mRecentDate_YMD = strRecentDate_YMD;
            mRecentDate_HM = "";

            BuyType = nBuyType;
            BuyTime = nBuyTime;
            BuyDate_YMD = strBuyDate_YMD;
            BuyDate_HD = "";

            ROKey = roKey;
            mROType = nROType;
            ROTime = nROTime;
            RODate_YMD = strRODate_YMD;
            RODate_HM = strRODate_HM;
        }

        /// <summary>
        /// Sets mRegTime and mRegDate_YMD from one time value. mRegDate_YMD uses the YYMMDD
        /// formatter, the same one the device constructor uses.
        /// </summary>
        public void setRegTimes(long curDateTime)
        {
            string curDate_YMD = Utility.getDateByTime_YYMMDD(curDateTime);
            string curDate_HM = Utility.getDateByTime_HM(curDateTime);

            this.mRegTime = curDateTime;
            this.mRegDate_YMD = curDate_YMD;
        }

        /// <summary>
        /// A time of 0 resets both date strings to empty and stores 0 without calling the
        /// formatters. That puts the book back into the state isFresh reports as never opened.
        /// </summary>
        public void setRecentTime(long curDateTime)
        {
            if (curDateTime == 0L)
            {
                this.mRecentTime = curDateTime;
                this.mRecentDate_YMD = "";
                this.mRecentDate_HM = "";
                return;
            }

            string curDate_YMD = Utility.getDateByTime_YYMMDD(curDateTime);
            string curDate_HM = Utility.getDateByTime_HM(curDateTime);

            this.mRecentTime = curDateTime;
            this.mRecentDate_YMD = curDate_YMD;
            this.mRecentDate_HM = curDate_HM;
        }

        public PrefBook getPref()
        {
            return mPref;
        }

        public bool isAutoPage()
        {
            return mIsUsedAutoPage;
        }

        public void setAutoPage(bool isAutoPage)
        {
            this.mIsUsedAutoPage = isAutoPage;
        }

        /// <summary>
        /// Returns false only when neither the vertical nor the horizontal flag is set.
        /// </summary>
        public bool isSavablePageInfo()
        {
            if (mIsSavingPagingInfo_Ver == false &&
                mIsSavingPagingInfo_Hor == false)
                return false;

            return true;
        }

        public bool isSavablePageInfo_Ver()
        {
            return mIsSavingPagingInfo_Ver;
        }

        public bool isSavablePageInfo_Hor()
        {
            return mIsSavingPagingInfo_Hor;
        }

        public void setSavablePageInfo(bool isSavable)
        {
        }


        /// <summary>
        /// Releases the cached cover image by way of recycleCover.
        /// </summary>
        public void destroy()
        {
            recycleCover();
        }

        /// <summary>
        /// Builds the root from BookKey, so BookKey must already be set. Only SecondarySDCard uses
        /// m_SeconPathRoot; DefSDCard and every other storage type fall back to m_defPathBook. The
        /// root ends in "/", unlike the backslash paths setBookKey builds. For example, BookKey
        /// "B1" with default storage gives m_defPathBook + "B1/".
        /// </summary>
        public void initPath(EmStorageType storageType)
        {
            StorageType = storageType;

            if (StorageType == EmStorageType.DefSDCard)
            {
                m_strRootPath = ConfigPath.m_defPathBook + BookKey + "/";
                return;
            }

            if (StorageType == EmStorageType.SecondarySDCard)
            {
                m_strRootPath = ConfigPath.m_SeconPathRoot + BookKey + "/";
                return;
            }

            m_strRootPath = ConfigPath.m_defPathBook + BookKey + "/";
        }

        public EmStorageType getStorageType()
        {
            return StorageType;
        }

        private bool readBookInfo()
        {
            return true;
        }

        /// <summary>
        /// Returns an empty string until initPath has been called.
        /// </summary>
        public string getDefRootPath()
        {
            return m_strRootPath;
        }

        public bool isLoadedBookDatas()
        {
            return mLoadedBookDatas;
        }

        public void setLoadedBookDatas(bool isLoadedBookDatas)
        {
            this.mLoadedBookDatas = isLoadedBookDatas;
        }

        /// <summary>
        /// Derives every local path from the key and creates the book folder as a side effect. For
        /// key "B1" the book file is AppBookPath\B1\B1.epub, the stored thumbnail is
        /// AppBookPath\B1\B1_t.png, and the temporary thumbnail is
        /// AppBuyListBookCoverPath\B1_t.png. loadCover and deleteFiles read these fields, so
        /// changing the key only through this method keeps them in step.
        /// </summary>
        public void setBookKey(string bookKey)
        {
            this.BookKey = bookKey;
            BkCoverTempPath = ConfigPath.AppBuyListBookCoverPath + @"\" + BookKey + "_c.png";
            BkThumbTempPath = ConfigPath.AppBuyListBookCoverPath + @"\" + BookKey + "_t.png";

            BookRootLocation = ConfigPath.AppBookPath + @"\" + BookKey;
            Utility.makeFolder(BookRootLocation);

            BkFilePath = BookRootLocation + @"\" + BookKey + ".epub";
            BkThumbPath = BookRootLocation + @"\" + BookKey + "_t.png";
            BkCoverPath = BookRootLocation + @"\" + BookKey + "_c.png";


        }

        public string getBookKey()
        {
            return BookKey;
        }

        public string getBookCode()
        {
            return BookCode;
        }

        public void setBookCode(string bookCode)
        {
            BookCode = bookCode;
        }

        /// <summary>
        /// 커버 이미지 메모리 해제(보류)
        /// </summary>
        public void recycleCover()
        {
            Dispose();
        }

        /// <summary>
        /// 커버 이미지 로딩
        /// </summary>
        /// <returns></returns>
        public Image getCover()
        {
            if (m_bitmapCover != null)
                return m_bitmapCover;

            Image img = loadCover();

            return img;
        }

        /// <summary>
        /// 커버 이미지 새로고침
        /// </summary>
        /// <returns></returns>
        public Image loadCover()
        {
            if (File.Exists(BkThumbPath))
            {
                try
                {
                    m_bitmapCover = Image.FromFile(BkThumbPath.Replace('\\', Path.DirectorySeparatorChar));
                    return m_bitmapCover;
                }
                catch (Exception e)
                {
                    m_bitmapCover = null;
                    return null;
                }
            }

            if (File.Exists(BkThumbTempPath))
            {
                try
                {
                    m_bitmapCover = Image.FromFile(BkThumbTempPath.Replace('\\', Path.DirectorySeparatorChar));
                    return m_bitmapCover;
                }
                catch (Exception exc)
                {
                    m_bitmapCover = null;
                    return null;
                }
            }

            return null;
        }


        /// <summary>
        /// Can be called repeatedly: the field is set to null after disposal, so a second call does
        /// nothing, and the next getCover loads the image again.
        /// </summary>
        public void Dispose()
        {
            if (m_bitmapCover != null)
            {
                m_bitmapCover.Dispose();
                m_bitmapCover = null;
            }
        }

        /// <summary>
        /// 커버 이미지 경로 반환
        /// </summary>
        /// <returns></returns>
        public string getCoverPath()
        {
            return BkCoverPath;
        }

        /// <summary>
        /// 썸네일 이미지 경로 반환
        /// </summary>
        /// <returns></returns>
        public string getThumbPath()
        {
            return BkThumbPath;
        }

        /// <summary>
        /// 썸네일 이미지 반환
        /// </summary>
        /// <returns></returns>
        public Image getThumbImage()
        {
            if (m_bitmapCover != null)
                return m_bitmapCover;

            if (File.Exists(BkThumbPath))
            {
                try
                {
                    m_bitmapCover = Image.FromFile(BkThumbPath.Replace('\\', Path.DirectorySeparatorChar));
                    return m_bitmapCover;
                }
                catch (Exception e)
                {
                    m_bitmapCover = null;
                }
            }
            return null;
        }

        /// <summary>
        /// 썸네일 이미지 메모리 해제(보류)
        /// </summary>
        public void recycleThumb()
        {
            Dispose();
        }

        public void setReadDirection(String strReadDirection)
        {
        }

        /// <summary>
        /// True only when mReadDirection equals gReadDirection_Backward.
        /// </summary>
        public bool isReadDirection_Reverse()
        {
            if (mReadDirection != ConfigValue.gReadDirection_Backward)
                return false;

            return true;
        }

        /// <summary>
        /// 향후 컨텐츠오픈시에는 다운로드 받은 컨텐츠 내 파일 이동처리, 비구매 구매버튼시에는 넘어온 temp파일 이동처리
        /// </summary>
        public void transferTempThumbImage(int nBookThumbShadowWidth, int nBookThumbShadowHeight)
        {
        }

        public string getOwnerId()
        {
            return mOwnerId;
        }

        public void setOwnerId(string strOwnerId)
        {
            this.mOwnerId = strOwnerId;
        }

        public void setShelfKey(int shelfKey)
        {
            this.ShelfKey = shelfKey;
        }

        public int getShelfKey()
        {
            return ShelfKey;
        }

        public void setViewerType(EmBookViewerType viewerType)
        {
            this.ViewerType = viewerType;
        }

        public void setViewerType(int nViewerType)
        {
            this.ViewerType = (EmBookViewerType)nViewerType;
        }

        public EmBookViewerType getViewerType()
        {
            return ViewerType;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "epub" leaves FileType unchanged. So does any
        /// string other than the three listed, and a null argument throws.
        /// </summary>
        public void setFileType(string strFileType)
        {
            if (strFileType.Equals("EPUB"))
            {
                this.FileType = ConfigValue.gFileType_epub;
            }
            else if (strFileType.Equals("PDF"))
            {
                this.FileType = ConfigValue.gFileType_pdf;
            }
            else if (strFileType.Equals("TXT"))
            {
                this.FileType = ConfigValue.gFileType_txt;
            }
        }

        public void setFileType(int nFileType)
        {
            this.FileType = nFileType;
        }

        /// <summary>
        /// ORs the type bit into FileType, so a book can carry several types at once and adding one
        /// twice has no effect.
        /// </summary>
        public void addFileType(int nFileType)
        {
            this.FileType |= nFileType;
        }

        public int getFileType()
        {
            return FileType;
        }

        /// <summary>
        /// Builds the list in a fixed order, TXT, EPUB, PDF, ZIP, putting ", " before every name
        /// after the first. For example, with the txt and pdf bits set the result is "TXT, PDF".
        /// With none of the four bits set it is an empty string.
        /// </summary>
        public string getFileType2Str()
        {
            string strFileType = "";
            if (ConfigValue.gFileType_txt == (ConfigValue.gFileType_txt & FileType))
            {
                strFileType = strFileType + "TXT";
            }

            if (ConfigValue.gFileType_epub == (ConfigValue.gFileType_epub & FileType))
            {
                if (strFileType.Equals(""))
                {
                    strFileType = strFileType + "EPUB";
                }
                else
                {
                    strFileType = strFileType + ", EPUB";
                }
            }

            if (ConfigValue.gFileType_pdf == (ConfigValue.gFileType_pdf & FileType))
            {
                if (strFileType.Equals(""))
                {
                    strFileType = strFileType + "PDF";
                }
                else
                {
                    strFileType = strFileType + ", PDF";
                }
            }


            if (ConfigValue.gFileType_zip == (ConfigValue.gFileType_zip & FileType))
            {
                if (strFileType.Equals(""))
                {
                    strFileType = strFileType + "ZIP";
                }
                else
                {
                    strFileType = strFileType + ", ZIP";
                }
            }

            return strFileType;
        }

        public int getRoType()
        {
            return mROType;
        }

        public string getRODate()
        {
            return RODate_YMD;
        }

        /// <summary>
        /// An empty end date is ignored. Otherwise ROTime is taken from the date plus " 23:59", so
        /// it falls at the last minute of that day. RODate_HM is not touched.
        /// </summary>
        public void setRODate(string endDate)
        {
            if (endDate.Equals(""))
                return;

            RODate_YMD = endDate;
            ROTime = Utility.getTimeByYMDHM(endDate + " 23:59");
        }

        public long getROTime()
        {
            return ROTime;
        }

        public void setROKey(string roKey)
        {
            ROKey = roKey;
        }

        public string getROKey()
        {
            return ROKey;
        }

        public string getBuyDate()
        {
            return BuyDate_YMD;
        }

        /// <summary>
        /// Expects a full date-and-time string. BuyTime is parsed from it, and BuyDate_YMD is then
        /// re-formatted from BuyTime, so the stored text follows the formatter's layout rather than
        /// the input's. BuyDate_HD is left as it was.
        /// </summary>
        public void setBuyDate(string buyDate)
        {
            BuyTime = Utility.getTimeByYMDHMS(buyDate);
            BuyDate_YMD = Utility.getDateByTime_YMD(BuyTime);
        }

        public EmBuyType getBuyType()
        {
            return BuyType;
        }

        public void setBuyType(EmBuyType buyType)
        {
            this.BuyType = buyType;
        }

        /// <summary>
        /// Updates the buy type together with the time and both date strings, unlike setBuyType,
        /// which changes only the type.
        /// </summary>
        public void changeBuyType(EmBuyType buyType, long buyTime)
        {
            this.BuyType = buyType;
            BuyTime = buyTime;
            BuyDate_YMD = Utility.getDateByTime_YYMMDD(buyTime);
            BuyDate_HD = Utility.getDateByTime_HM(buyTime);
        }

        /// <summary>
        /// Acts only when nRoType is 0: it then clears ROTime and both RO date strings. For any
        /// other value nothing changes, and strEndDate is not read in either case.
        /// </summary>
        public void changeROType(int nRoType, string strEndDate)
        {
            if (nRoType == 0)
            {
                this.mROType = nRoType;
                ROTime = 0L;
                RODate_YMD = "";
                RODate_HM = "";
            }
        }

        public void changeRegTime(long nRegTime)
        {
            this.mRegTime = nRegTime;
            mRegDate_YMD = Utility.getDateByTime_YYMMDD(nRegTime);
        }

        /// <summary>
        /// "1" selects gDrmVerInt and every other string selects gDrmVer_None. A null argument
        /// throws inside the try and also ends up as gDrmVer_None.
        /// </summary>
        public void setDrmOX(string strIsDrm)
        {
            try
            {
                mDrmVer = strIsDrm.Equals("1") ? ConfigValue.gDrmVerInt : ConfigValue.gDrmVer_None;
            }
            catch (Exception e)
            {
                mDrmVer = ConfigValue.gDrmVer_None;
            }
        }

        /// <summary>
        /// A null, non-numeric or out-of-range string makes int.Parse throw, which turns DRM off by
        /// storing gDrmVer_None.
        /// </summary>
        public void setDrmVer(string strDrmVer)
        {
            try
            {
                mDrmVer = int.Parse(strDrmVer);
            }
            catch (Exception e)
            {
                mDrmVer = ConfigValue.gDrmVer_None;
            }
        }

        public void setDrmVer(int nDrmVer)
        {
            mDrmVer = nDrmVer;
        }

        public int getDrmVer()
        {
            return mDrmVer;
        }

        /// <summary>
        /// Formats the int with ToString, so the fallback "0" is returned only if formatting
        /// throws.
        /// </summary>
        public string getDrmVer2Str()
        {
            try
            {
                return mDrmVer.ToString();
            }
            catch (Exception e)
            {
            }

            return "0";
        }


        /// <summary>
        /// Any version other than gDrmVer_None counts as DRM-protected, including values not
        /// defined in ConfigValue.
        /// </summary>
        public bool isDrm()
        {
            if (mDrmVer != ConfigValue.gDrmVer_None)
                return true;

            return false;
        }

        /// <summary>
        /// True only for the Comic viewer type.
        /// </summary>
        public bool isCatoon()
        {
            if (ViewerType == EmBookViewerType.Comic)
                return true;

            return false;
        }

        public void setGenre(string genre)
        {
            this.Genre = genre;
        }

        public string getGenre()
        {
            return Genre;
        }

        public void setAvgScore(float avgScore)
        {
            this.AvgScore = avgScore;
        }

        public float getAvgScore()
        {
            return AvgScore;
        }

        /// <summary>
        /// Only exactly "Y" sets the flag. A null argument throws, because nothing here catches it.
        /// </summary>
        public void setNewChildBookStatus(string newChildBookStatus)
        {
            NewChildBookStatus = newChildBookStatus.Equals("Y") ? true : false;
        }

        public bool getNewChildBookStatus()
        {
            return this.NewChildBookStatus;
        }

        #region #="Book info"

        public string getTitle()
        {
            return Title;
        }

        public string getAuthor()
        {
            return Author;
        }

        public string getPubliser()
        {
            return Publisher;
        }

        public string getIdentifier()
        {
            return mIdentifier;
        }

        public string getISBN()
        {
            return mISBN;
        }

        public void setTitle(string strData)
        {
            Title = strData;
        }

        public void setAuthor(string strData)
        {
            this.Author = strData;
        }

        public void setPublisher(string strData)
        {
            this.Publisher = strData;
        }

        public void setPubDate(string strData)
        {
            this.mPubDate = strData;
        }

        public void setIdentifier(string strData)
        {
            this.mIdentifier = strData;
        }

        public void setISBN(string strData)
        {
            this.mISBN = strData;
        }

        public void setDescription(string strData)
        {
            this.Description = strData;
        }

        public string getDescription()
        {
            return Description;
        }

        public void setAdult(string strAdult)
        {
            this.Adult = strAdult;
        }

        public void setBookVer(int bookVer)
        {
            this.BookVer = bookVer;
        }

        public int getBookVer()
        {
            return BookVer;
        }

        #endregion #=


        #region #="Book FIle list"


        /// <summary>
        /// 최근 리딩 페이지정보를 북에 설정하고, db에도 전송한다. 필요시 사용한다.
        /// </summary>
        /// <param name="bkPool"></param>
        /// <param name="nParaIndex"></param>
        /// <param name="nEleIndex"></param>
        /// <param name="nCharIndex"></param>
        /// <param name="nTotalPageSize"></param>
        /// <param name="nPageOrderIndex"></param>
        public int setRecentPageInfo(BookPool bkPool, int nParaIndex, int nEleIndex, int nCharIndex, int nTotalPageSize, int nPageOrderIndex)
        {
            int nResult = 0;

            this.m_nTotalPageIndex = nTotalPageSize;
            this.m_nPageIndex = nPageOrderIndex;

            this.m_nParaIndex = nParaIndex;
            this.m_nEleIndex = nEleIndex;
            this.m_nCharIndex = nCharIndex;

            if (mRecentTime == 0L)
            {
                //책을 처음 펼친 순간
                nResult = -1;
            }

            mRecentTime = Utility.getTimeByCurrent();

            //DB에도 업데이트 한다.
            bkPool.updateDB_Book_RecentPageInfo(null, this);

            ReaderManager mgr = ReaderManager.getInstance();
            mgr.setRecentUsedBookKey(BookKey);

            //유저의 최종 복수대 관련 정보도 업데이트 한다.
            mgr.updateDB_UserInfo_RecentUsedBook(null, mOwnerId, BookKey);

            return nResult;
        }

        public int getPageIndex()
        {
            return m_nPageIndex;
        }

        /// <summary>
        /// Sets both page counters together without any range check.
        /// </summary>
        public void setPageIndex(int nPageIndex, int nTotalPageIndex)
        {
            m_nPageIndex = nPageIndex;
            m_nTotalPageIndex = nTotalPageIndex;
        }

        public int getTotalPageIndex()
        {
            return m_nTotalPageIndex;
        }

        public int getParaIndex()
        {
            return m_nParaIndex;
        }

        public int getEleIndex()
        {
            return m_nEleIndex;
        }

        public int getCharIndex()
        {
            return m_nCharIndex;
        }

        public void setParaIndex(int paraIndex)
        {
            m_nParaIndex = paraIndex;
        }

        /// <summary>
        /// 페이징 포맷터 내 시작문단지점 탐색에 필요함.
        /// </summary>
        /// <returns></returns>
        public int getStartPosition()
        {
            return m_nCharIndex;
        }

        public List<BookListsData> getBookMarkList()
        {
            return m_listBookMark;
        }

        /// <summary>
        /// Linear scan that returns true on the first bookmark with this page index, whatever its
        /// TOC path.
        /// </summary>
        public bool isHasBookMark(int nPageIndex)
        {
            foreach (BookListsData data in m_listBookMark)
            {
                if (nPageIndex == data.m_nPageIndex)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matches on path and page together, so the same page number under another path does not
        /// count; nTocIndex takes no part in the match. A null strTocPath throws.
        /// </summary>
        public bool isHasBookMark(int nTocIndex, String strTocPath, int nPageIndex)
        {
            foreach (BookListsData data in m_listBookMark)
            {
                if (strTocPath.Equals(data.m_strTocPath) && nPageIndex == data.m_nPageIndex)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Any index outside the list makes the indexer throw, and the catch returns 1. For
        /// example, index 0 on an empty list gives 1.
        /// </summary>
        public int getBookMarkPageIndex(int nLocationIndex)
        {
            try
            {
                return m_listBookMark[nLocationIndex].m_nPageIndex;
            }
            catch (Exception e)
            {
            }

            return 1;
        }

        /// <summary>
        /// listMSG holds page numbers in the order of the bookmarks whose path equals strTocPath:
        /// the kth matching bookmark takes listMSG[k]. For example, with bookmarks A(p), B(q), C(p)
        /// and listMSG ["5","x"], A becomes 5, C becomes -1 because "x" does not parse, and B is
        /// untouched. A missing entry also gives -1. The caller's list is emptied afterwards.
        /// </summary>
        public void setBookMarkPages(int nTocIndex, string strTocPath, List<string> listMSG)
        {

            int nLocationIndex = 0;
            foreach (BookListsData data in m_listBookMark)
            {
                if (strTocPath.Equals(data.m_strTocPath))
                {
                    try
                    {
                        data.m_nPageIndex = int.Parse(listMSG[nLocationIndex]);
                    }
                    catch (Exception e)
                    {
                        data.m_nPageIndex = -1;
                    }

                    nLocationIndex++;
                }
            }

            listMSG.Clear();
        }

        public void addBookMark(BookListsData bkMark)
        {
            m_listBookMark.Add(bkMark);
        }

        public void sortBookMark()
        {
        }

        public void sortBookMarkByPageIndex()
        {
        }

        /// <summary>
        /// Same fallback as getBookMarkPageIndex: an index outside the highlight list returns 1.
        /// </summary>
        public int getHighlightPageIndex(int nLocationIndex)
        {
            try
            {
                return m_listHighlight[nLocationIndex].m_nPageIndex;
            }
            catch (Exception e)
            {
            }

            return 1;
        }

        /// <summary>
        /// Clears m_strTempUserDataId as a side effect and returns the live list, not a copy.
        /// </summary>
        public List<BookListsData> getHighlightList()
        {
            this.m_strTempUserDataId = "";
            return m_listHighlight;
        }

        /// <summary>
        /// 노트 추가
        /// </summary>
        /// <param name="ctx"></param>
        /// <param name="mgr"></param>
        /// <param name="nTocIndex"></param>
        /// <param name="strTocPath"></param>
        /// <param name="nSIndex"></param>
        /// <param name="nEIndex"></param>
        /// <param name="nPageIndex"></param>
        /// <param name="strData"></param>
        /// <param name="strDate"></param>
        /// <param name="strBgColor"></param>
        public void addHighlight(Context ctx, ReaderManager mgr, int nTocIndex, string strTocPath, int nSIndex, int nEIndex, int nPageIndex, string strData, string strDate, string strBgColor)
        {
            BookListsData data = new BookListsData(ConfigValue.gListType_Highlight, nTocIndex, strTocPath, 3, nSIndex, nEIndex, nPageIndex, strData, strDate, "", strBgColor);
            mgr.insertHighlight(ctx, this, data);

            m_listHighlight.Add(data);
            sortHighlight();
        }

        /// <summary>
        /// Adds an already-built entry, for example one loaded from storage, without storing it
        /// through a manager.
        /// </summary>
        public void addHighlight(BookListsData data)
        {
            m_listHighlight.Add(data);
            sortHighlight();
        }

        public List<NoteAnnotation> getNoteList()
        {
            return mNotes;
        }

        public void clearNoteList()
        {
            mNotes.Clear();
        }

        /// <summary>
        /// Resets both selection paths on each note and keeps the notes in the list.
        /// </summary>
        public void clearSelectedRegionByNoteList()
        {
            foreach (NoteAnnotation note in mNotes)
            {
                note.SelectedGPath.Reset();
                note.SelectedGPath_Thin.Reset();
            }
        }

        /// <summary>
        /// The list is re-sorted after every add in descending StartPos.PosValue, because the
        /// comparison is y against x. For example, values 10, 30, 20 end up as 30, 20, 10.
        /// List.Sort is not stable, so notes with equal positions can change order.
        /// </summary>
        public void addNote(NoteAnnotation e)
        {
            mNotes.Add(e);


            //소팅은 시작속성을 boolean으로 비교해서 할수 없음.
            mNotes.Sort((x, y) =>
            {
                return y.StartPos.PosValue.CompareTo(x.StartPos.PosValue);
            });
        }

        /// <summary>
        /// Removes only the first note equal to e. If there is none, the list is unchanged.
        /// </summary>
        public void deleteNote(NoteAnnotation e)
        {
            mNotes.Remove(e);
        }

        private void sortHighlight()
        {
        }

        /// <summary>
        /// Same pairing rule as setBookMarkPages, applied to the highlights with this TOC path.
        /// Unparsable or missing entries become -1, and listMSG is cleared afterwards.
        /// </summary>
        public void setHighlightPages(int nTocIndex, string strTocPath, List<string> listMSG)
        {
            int nLocationIndex = 0;

            foreach (BookListsData data in m_listHighlight)
            {
                if (strTocPath.Equals(data.m_strTocPath))
                {
                    try
                    {
                        data.m_nPageIndex = int.Parse(listMSG[nLocationIndex]);
                    }
                    catch (Exception e)
                    {
                        data.m_nPageIndex = -1;
                    }

                    nLocationIndex++;
                }
            }

            listMSG.Clear();
        }

        /// <summary>
        /// An index outside the memo list returns 1.
        /// </summary>
        public int getMemoPageIndex(int nLocationIndex)
        {
            try
            {
                return m_listMemo[nLocationIndex].m_nPageIndex;
            }
            catch (Exception e)
            {
            }

            return 1;
        }

        public List<BookListsData> getMemoList()
        {
            return m_listMemo;
        }

        /// <summary>
        /// Replaces mTempMemo with a new entry; m_listMemo is not changed. The list changes only
        /// through addMemo(BookListsData).
        /// </summary>
        public void addMemo(int nTocIndex, string strTocPath, int nSIndex, int nEIndex, int nPageIndex, string strData, string strDate, string strBgColor)
        {
            mTempMemo = new BookListsData(ConfigValue.gListType_Memo, nTocIndex, strTocPath, 3, nSIndex, nEIndex, nPageIndex, strData, strDate, "", strBgColor);
        }

        public void addMemo(BookListsData data)
        {
            m_listMemo.Add(data);
            sortMemo();
        }

        private void sortMemo()
        {
        }

        /// <summary>
        /// Same pairing of listMSG entries with the memos whose path matches, in list order; -1 on
        /// failure, and the list is cleared afterwards.
        /// </summary>
        public void setMemoPages(int nTocIndex, string strTocPath, List<string> listMSG)
        {
            int nLocationIndex = 0;

            foreach (BookListsData data in m_listMemo)
            {
                if (strTocPath.Equals(data.m_strTocPath))
                {
                    try
                    {
                        data.m_nPageIndex = int.Parse(listMSG[nLocationIndex]);
                    }
                    catch (Exception e)
                    {
                        data.m_nPageIndex = -1;
                    }

                    nLocationIndex++;
                }
            }

            listMSG.Clear();
        }

        #endregion #=


        #region #="Toc field"

        /// <summary>
        /// 시작입니다.표지의 앞쪽인지 체크.
        /// mnTocID가 0보다크다고 해서, Interactive처럼 -1~0으로 넘어가는것을 막아줄좋은 방법이없었다..
        /// 필요하지도 않고.
        /// </summary>
        /// <param name="nTocIndex"></param>
        /// <returns></returns>
        public bool isPrevtToc(int nTocIndex)
        {

            if (nTocIndex <= 0)
            {
                return false;
            }

            return true;
        }

        #endregion #=


        #region #="Book multiple volumne system"

        /// <summary>
        /// Only the exact string "0" means there is no following volume. An empty mNxKey still
        /// returns true.
        /// </summary>
        public bool isNextBook()
        {
            if (mNxKey.Equals("0"))
            {
                return false;
            }

            return true;
        }

        public string getNextKey()
        {
            return mNxKey;
        }

        public void setGrpKey(string strGrpKey)
        {
            BundleKey = strGrpKey;
        }


        public string getGrpKey()
        {
            return BundleKey;
        }

        /// <summary>
        /// int.Parse is not caught here, so a non-numeric string throws and SeqOrder keeps its old
        /// value.
        /// </summary>
        public void setSeqOrder(string strSeqOrder)
        {
            SeqOrder = int.Parse(strSeqOrder);
        }

        public void setSeqOrder(int nSeqOrder)
        {
            SeqOrder = nSeqOrder;
        }

        public int getBookIndexKey()
        {
            return SeqOrder;
        }

        /// <summary>
        /// 시퀀스 사이즈를 반환한다. 
        /// </summary>
        /// <returns></returns>
        public int getContentSize()
        {
            return BundleSize;
        }

        /// <summary>
        /// A value that cannot be parsed resets BundleSize to 1.
        /// </summary>
        public void setGroupSize(string strTotalSize)
        {
            try
            {
                BundleSize = int.Parse(strTotalSize);
            }
            catch (Exception e)
            {
                BundleSize = 1;
            }
        }

        public void setGroupSize(int nTotalSize)
        {
            BundleSize = nTotalSize;
        }

        /// <summary>
        /// Unlike setGroupSize, a value that cannot be parsed leaves BundleSize as it was.
        /// </summary>
        public void setContentSize(string strTotalSize)
        {
            try
            {
                BundleSize = int.Parse(strTotalSize);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Exact, case-sensitive names. An unknown string leaves mGoodsType unchanged, and null
        /// throws.
        /// </summary>
        public void setGoodsType(string strGoodsType)
        {
            if (strGoodsType.Equals("ONE_VOLUME"))
            {
                mGoodsType = EmGoodsType.ONE_VOLUME;
            }
            else if (strGoodsType.Equals("ONE_PLUS_ONE"))
            {
                mGoodsType = EmGoodsType.ONE_PLUS_ONE;
            }
            else if (strGoodsType.Equals("SERIES"))
            {
                mGoodsType = EmGoodsType.SERIES;
            }
            else if (strGoodsType.Equals("SERIAL"))
            {
                mGoodsType = EmGoodsType.SERIAL;
            }
            else if (strGoodsType.Equals("PACKAGE"))
            {
                mGoodsType = EmGoodsType.PACKAGE;
            }
        }

        public void setGoodsType(EmGoodsType goodsType)
        {
            mGoodsType = goodsType;
        }

        public EmGoodsType getGoodsType()
        {
            return mGoodsType;
        }

        public EmBundleBookAttr getBundleBookAttr()
        {
            return BundleAttr;
        }

        #endregion --------------------


        #region #="Book status field"

        public EmBookStatus getBookStatus()
        {
            return BookStatus;
        }

        public void setBookStatus(EmBookStatus bookStatus)
        {
            BookStatus = bookStatus;
        }

        public EmBookDownloadStatus getBookDownloadStatus()
        {
            return BookDownloadStatus;
        }

        public void setBookDownloadStatus(EmBookDownloadStatus bookDownloadStaus)
        {
            BookDownloadStatus = bookDownloadStaus;
        }

        public void setBookDownloadStatus(EmBookDownloadStatus bookDownloadStaus, string errorMsg)
        {
            this.BookDownloadStatus = bookDownloadStaus;
            DownloadErrorMsg = errorMsg;
        }


        #endregion #=


        #region #="Response Object date."

        /// <summary>
        /// Response 테이블에 제품을 업데이트 하기 위해서 정립한 날짜값. 제품도 업데이트 함께 되어 있음.
        /// </summary>
        /// <param name="nROType"></param>
        /// <param name="nROTime"></param>
        /// <param name="strRODate_YMD"></param>
        /// <param name="strRODate_HM"></param>
        public void setRODate(int nROType, long nROTime, string strRODate_YMD, string strRODate_HM)
        {
            this.mROType = nROType;
            this.ROTime = nROTime;
            this.RODate_YMD = strRODate_YMD;
            this.RODate_HM = strRODate_HM;
        }

        /// <summary>
        /// Reads strEndDate by position: the first ten characters become RODate_YMD and the five
        /// characters from index 11 become RODate_HM. A shorter string makes Substring throw after
        /// ROTime has already been set. mROType is unlimited only when the date part equals
        /// gROType_unlimit_Date_YMD and limited for any other date.
        /// </summary>
        public void updateRODate(string strEndDate)
        {
            this.ROTime = Utility.getTimeByYMDHM(strEndDate);
            this.RODate_YMD = strEndDate.Substring(0, 10);
            this.RODate_HM = strEndDate.Substring(11, 5);

            if (RODate_YMD.Equals(ConfigValue.gROType_unlimit_Date_YMD))
            {
                mROType = ConfigValue.gROType_unlimit;
            }
            else
            {
                mROType = ConfigValue.gROType_limited;
            }
        }

        /// <summary>
        /// The buy type and goods type are set before the date is parsed, so they stay updated even
        /// if parsing the date throws.
        /// </summary>
        public void updateRODate(string strEndDate, EmBuyType nBuyType, EmGoodsType nGoodsType)
        {
            this.BuyType = nBuyType;
            this.mGoodsType = nGoodsType;

            this.ROTime = Utility.getTimeByYMDHM(strEndDate);
            this.RODate_YMD = strEndDate.Substring(0, 10);
            this.RODate_HM = strEndDate.Substring(11, 5);

            if (RODate_YMD.Equals(ConfigValue.gROType_unlimit_Date_YMD))
            {
                mROType = ConfigValue.gROType_unlimit;
            }
            else
            {
                mROType = ConfigValue.gROType_limited;
            }
        }

        /// <summary>
        /// The goods type goes through setGoodsType(string), so an unknown name keeps the current
        /// type. An empty end date returns early, after the buy and goods types are updated but
        /// with the RO fields untouched.
        /// </summary>
        public void updateRODate(string strEndDate, EmBuyType buyType, string strGoodsType)
        {
            this.BuyType = buyType;
            this.setGoodsType(strGoodsType);

            if (strEndDate.Equals(""))
            {
                return;
            }

            this.ROTime = Utility.getTimeByYMDHM(strEndDate);
            this.RODate_YMD = strEndDate.Substring(0, 10);
            this.RODate_HM = strEndDate.Substring(11, 5);

            if (RODate_YMD.Equals(ConfigValue.gROType_unlimit_Date_YMD))
            {
                mROType = ConfigValue.gROType_unlimit;
            }
            else
            {
                mROType = ConfigValue.gROType_limited;
            }
        }

        /// <summary>
        /// Only "1" marks the bundle as concluded; any other string marks it as ongoing.
        /// </summary>
        public void setConclude(string strPersist)
        {

            if (strPersist.Equals("1"))
            {
                BundleConclude = ConfigValue.gGrpConclude_End;
            }
            else
            {
                BundleConclude = ConfigValue.gGrpConclude_Ing;
            }
        }

        #endregion #=


        /// <summary>
        /// 사용안함
        /// </summary>
        /// <returns></returns>
        public int calcLeftDay()
        {

            return 0;
        }


        #region #="Follow seved book information"

        /// <summary>
        /// Assigns in order, and the two int.Parse calls are not caught. A bad index or size
        /// therefore throws after BundleAttr, BundleKey and mNxKey have already been replaced.
        /// </summary>
        public void setBookInfoEx(EmBundleBookAttr grpType, string strGrpId, string strNextContentId, string strContentIdex, string strContentSize)
        {
            BundleAttr = grpType;
            BundleKey = strGrpId;
            mNxKey = strNextContentId;
            SeqOrder = int.Parse(strContentIdex);
            BundleSize = int.Parse(strContentSize);
        }

        /// <summary>
        /// mNxFileType is always set to epub, whatever strNextFileType holds.
        /// </summary>
        public void setNextBookInfo(string strNextKey, string strNextTitle, string strNextFileType)
        {

            this.mNxKey = strNextKey;
            this.mNxTitle = strNextTitle;

            //EPUB, ZIP, PDF 내부에서 사용하는 파일 타입을 addFileType 에 int 상수값으로 입력할 수 있다.
            mNxFileType = ConfigValue.gFileType_epub;
        }

        public void setNextBookInfo(string strNextKey, string strNextTitle, int nxFileType)
        {

            this.mNxKey = strNextKey;
            this.mNxTitle = strNextTitle;
            this.mNxFileType = nxFileType;
        }

        #endregion #=


        #region #= Delete book

        public bool deleteBook()
        {
            return true;
        }

        #endregion --------------------


        public void addChildBook(string strChildBook)
        {
            mChildBookList.Add(strChildBook);
        }

        public string getFileSize()
        {
            if (mFileSize.Equals("0.00"))
            {
                return "0.01";
            }

            return mFileSize;
        }

        public void setFileSize(string strFileSize)
        {
            mFileSize = strFileSize;
        }

        /// <summary>
        /// Built from BookCode, while every local path is built from BookKey.
        /// </summary>
        public string getDownloadableFilePath()
        {
            return NetPath.BookFilePath + BookCode + ".epub";
        }

        /// <summary>
        /// 임시파일은 원본 파일명으로 지정하는것이 좋다. 동일 파일명으로 여러번 다운받을 수 없다.
        /// 여러번 다운받게 되면 같은 파일명으로 생성되어. 압축 해제시 기존 파일 삭제 등의 오류가 있다.
        /// </summary>
        /// <returns></returns>
        public string getDownloadableLocalTempPath()
        {
            return ConfigPath.AppBookDownloadTempPath + @"\" + BookKey + ".epub";
        }

        /// <summary>
        /// Creates the folder under AppBookReadPath on every call before returning the .epub path
        /// inside it.
        /// </summary>
        public string getEpubFileSecurityFilePath()
        {
            string strLocation = ConfigPath.AppBookReadPath + @"\" + BookKey;
            Utility.makeFolder(strLocation);
            return strLocation + @"\" + BookKey + ".epub";
        }

        /// <summary>
        /// Also creates the folder on each call. addTocSpine relies on this location when it builds
        /// the full path of each spine file.
        /// </summary>
        public string getEpubFileSecurityLocation()
        {
            string strLocation = ConfigPath.AppBookReadPath + @"\" + BookKey;
            Utility.makeFolder(strLocation);
            return strLocation;
        }

        /// <summary>
        /// Gives the same path setBookKey stores in BkFilePath, but computes it fresh and creates
        /// no folder.
        /// </summary>
        public string getEpubFileLocalPath()
        {
            return ConfigPath.AppBookPath + @"\" + BookKey + @"\" + BookKey + ".epub";
        }

        /// <summary>
        /// True only when the status is Book_File_Reged.
        /// </summary>
        public bool isDownloadedBook()
        {

            if (BookStatus != EmBookStatus.Book_File_Reged)
            {
                return false;
            }

            return true;
        }

        public string getSvcDayOfWeek()
        {
            return SvcDayOfWeek;
        }

        public void setSvcDayOfWeek(string svcDayOfWeek)
        {
            this.SvcDayOfWeek = svcDayOfWeek;
        }

        public int getViewCount()
        {
            return ViewCount;
        }

        public void setViewCount(int viewCount)
        {
            this.ViewCount = viewCount;
        }

        public string getGoodCount()
        {
            return GoodCount;
        }

        public void setGoodCount(string goodCount)
        {
            this.GoodCount = goodCount;
        }

        public string getAuthorNotice()
        {
            return AuthorNotice;
        }

        public void setAuthorNotice(string authorNotice)
        {
            this.AuthorNotice = authorNotice;
        }

        public bool isSell()
        {
            return this.IsSell;
        }

        /// <summary>
        /// This and the other sell and lending setters treat only exactly "Y" as true; null throws.
        /// </summary>
        public void setSell(string isSell)
        {
            this.IsSell = isSell.Equals("Y") ? true : false;
        }

        public void setSell_AllVolumn(string isSell_AllVolumn)
        {
            this.IsSell_AllVolumn = isSell_AllVolumn.Equals("Y") ? true : false;
        }

        public bool isSell_AllVolumn()
        {
            return this.IsSell_AllVolumn;
        }

        public bool isLending()
        {
            return this.IsLending;
        }

        public void setLending(string isLending)
        {
            this.IsLending = isLending.Equals("Y") ? true : false;
        }

        public bool isLending_AllVolumn()
        {
            return this.IsLending_AllVolumn;
        }

        public void setLending_AllVolumn(string isLending_AllVolumn)
        {
            this.IsLending_AllVolumn = isLending_AllVolumn.Equals("Y") ? true : false;
        }

        public int getLendingPrice_OneVolumn()
        {
            return LendingPrice_OneVolumn;
        }

        public void setLendingPrice_OneVolumn(int lendingPrice_OneVolumn)
        {
            LendingPrice_OneVolumn = lendingPrice_OneVolumn;
        }

        public int getLengingPrice_AllVolumn()
        {
            return LengingPrice_AllVolumn;
        }

        public void setLengingPrice_AllVolumn(int lengingPrice_AllVolumn)
        {
            LengingPrice_AllVolumn = lengingPrice_AllVolumn;
        }

        public int getSellingPrice_AllVolumn()
        {
            return SellingPrice_AllVolumn;
        }

        public void setSellingPrice_AllVolumn(int sellingPrice_AllVolumn)
        {
            SellingPrice_AllVolumn = sellingPrice_AllVolumn;
        }

        public int getSellingPrice_OneVolumn()
        {
            return SellingPrice_OneVolumn;
        }

        public void setSellingPrice_OneVolumn(int sellingPrice_OneVolumn)
        {
            SellingPrice_OneVolumn = sellingPrice_OneVolumn;
        }

        #region == SimpleChildBook 처리부분

        /// <summary>
        /// 현재도 sub_order_inx 0이 들어오고 있지만, 0도 1로 처리하기 위해 1을 반환
        /// </summary>
        /// <returns></returns>
        public int getSimpleChildBookList_MinOrder()
        {
            return 1;
        }

        /// <summary>
        /// Reads the last element of the ASC list, which is in insertion order, so it is the
        /// highest order only if volumes were added in ascending order. An empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int getSimpleChildBookList_MaxOrder()
        {
            return SimpleChildBookList_ASC[SimpleChildBookList_ASC.Count - 1].getOrder();
        }

        public List<SimpleChildBook> getSimpleChildBookList_ASC()
        {
            return SimpleChildBookList_ASC;
        }

        public List<SimpleChildBook> getSimpleChildBookList_DESC()
        {
            return SimpleChildBookList_DESC;
        }

        /// <summary>
        /// 전권 보유 여부에 대한것과 전권 할인 방식이 추가됨에 따른 부분 적용처리. 정기간행물과 동인지의 순서는 조금 다르다.
        /// </summary>
        /// <param name="isNotice">공지사항인 경우에는 따로 버튼처리 해야 함.</param>
        /// <param name="simpleChildBook"></param>
        public void addSimpleChildBookList(bool isNotice, SimpleChildBook simpleChildBook)
        {
            if (isNotice == true)
            {
                SimpleChildBookList_ASC.Add(simpleChildBook);
                SimpleChildBookList_DESC.Add(simpleChildBook);
                return;
            }

            SimpleChildBookList_ASC.Add(simpleChildBook);
            SimpleChildBook sameList_Desc = null;

            try
            {
                sameList_Desc = SimpleChildBookList_DESC[0];
            }
            catch (Exception exc)
            {
                sameList_Desc = null;
            }

            if (sameList_Desc == null)
            {
                SimpleChildBookList_DESC.Insert(0, simpleChildBook);
                return;
            }

            if (sameList_Desc.getOrder() == -1)//발매전입니다.뒤에부터 태우게 되어 있음.
            {
                SimpleChildBookList_DESC.Insert(1, simpleChildBook);
            }
            else
            {
                SimpleChildBookList_DESC.Insert(0, simpleChildBook);
            }
        }

        /// <summary>
        /// Free, owned or lended volumes always end up unselected. Every other volume takes
        /// isSelectedAll, so this selects or clears all purchasable volumes at once.
        /// </summary>
        public void selectSimpleChildBook(bool isSelectedAll)
        {
            foreach (SimpleChildBook simpleChildBook in SimpleChildBookList_ASC)
            {
                if (simpleChildBook.getOrder() == -1)
                    simpleChildBook.IsSelected = false;

                if (simpleChildBook.isFree() == true)
                    simpleChildBook.IsSelected = false;
                else if (simpleChildBook.isOwned() == true || simpleChildBook.isLended() == true)
                    simpleChildBook.IsSelected = false;
                else
                    simpleChildBook.IsSelected = isSelectedAll;
            }
        }

        /// <summary>
        /// Spinner 이수 박스 구성
        /// </summary>
        /// <param name="nOrder"></param>
        public void selectSimpleChildBook(int nOrder)
        {
            foreach (SimpleChildBook simpleChildBook in SimpleChildBookList_ASC)
            {
                if (simpleChildBook.getOrder() == nOrder)
                {
                    if (simpleChildBook.getOrder() == -1 ||
                        simpleChildBook.isFree() == true ||
                        simpleChildBook.isOwned() == true ||
                        simpleChildBook.isLended() == true)
                    {
                        simpleChildBook.IsSelected = false;
                    }
                    else
                    {
                        simpleChildBook.IsSelected = !simpleChildBook.IsSelected;
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Appends to the caller's list in ASC order without clearing it first, so calling twice
        /// with the same list repeats the orders.
        /// </summary>
        public void getSelectedBySimpleChildBook(List<int> selectedOrderList)
        {
            foreach (SimpleChildBook simpleChildBook in SimpleChildBookList_ASC)
            {
                if (simpleChildBook.IsSelected == true)
                {
                    selectedOrderList.Add(simpleChildBook.getOrder());
                }
            }
        }

        /// <summary>
        /// Stores the builder by reference on the first volume with this order; an unknown order is
        /// ignored.
        /// </summary>
        public void setContent_SimpleChildBook(int nOrder, StringBuilder sbContent)
        {
            foreach (SimpleChildBook simpleChildBook in SimpleChildBookList_ASC)
            {
                if (simpleChildBook.getOrder() == nOrder)
                {
                    simpleChildBook.Content = sbContent;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns null when no volume has this order.
        /// </summary>
        public StringBuilder getContent_SimpleChildBook(int nOrder)
        {
            foreach (SimpleChildBook simpleChildBook in SimpleChildBookList_ASC)
            {
                if (simpleChildBook.getOrder() == nOrder)
                {
                    return simpleChildBook.Content;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string when no volume has this order.
        /// </summary>
        public string getTitle_SimpleChildBook(int nOrder)
        {
            foreach (SimpleChildBook simpleChildBook in SimpleChildBookList_ASC)
            {
                if (simpleChildBook.getOrder() == nOrder)
                {
                    return simpleChildBook.getTitle();
                }
            }

            return "";
        }

        /// <summary>
        /// isOwn true marks the matching volume as owned, false marks it as lended. Only the first
        /// match changes, and the other flag is left as it was.
        /// </summary>
        public void changeRoBySimpleChildBook(int Order, bool isOwn)
        {
            foreach (SimpleChildBook simpleChildBook in SimpleChildBookList_ASC)
            {
                if (simpleChildBook.getOrder() == Order)
                {
                    if (isOwn == true)
                    {
                        simpleChildBook.setOwned("Y");
                    }
                    else
                    {
                        simpleChildBook.setLended("Y");
                    }

                    return;
                }
            }
        }

        #endregion --------------------


        public void setThumbImageServerPath(string strPath)
        {
            this.ThumbImageServerPath = strPath;
        }

        public string gtThumbImageServerPath()
        {
            return this.ThumbImageServerPath;
        }


        #region #="NCX TOC"

        /// <summary>
        /// Assumes m_listTocNcx is in ascending PageIndex order. It returns the entry whose
        /// PageIndex is at most the page while the next entry's is greater. With PageIndex values
        /// 0, 5, 9: page 7 returns the 5 entry and page 12 returns the last entry. A page before
        /// the first entry returns null, and an empty list also returns null.
        /// </summary>
        public BookToc getNcxTocItemByPageOrderIndex(int nPgOdrIdx)
        {
            BookToc item = null;
            foreach (BookToc toc in m_listTocNcx)
            {
                if (item == null)
                {
                    item = toc;
                    if (nPgOdrIdx < item.PageIndex)
                    {
                        return null;
                    }

                    continue;
                }

                if (item.PageIndex <= nPgOdrIdx && nPgOdrIdx < toc.PageIndex)
                {
                    return item;
                }

                item = toc;
            }

            return item;
        }

        /// <summary>
        /// Ncx Toc 에 글로벌 페이지 인덱스 기록
        /// </summary>
        public void setPageOrderIndexByNcxtoc()
        {
            foreach (BookToc toc in m_listTocNcx)
            {
                toc.PageIndex = getPageOrderIndexByHref(toc.m_strHref);
            }
        }

        /// <summary>
        /// Ncx TOC를 기준으로 페이지 순서 인덱스 반환
        /// </summary>
        /// <param name="strHref"></param>
        /// <returns></returns>
        public int getPageOrderIndexByHref(string strHref)
        {
            foreach (BookToc toc in m_listToc)
            {
                if (toc.m_strHref.ToLower().Equals(strHref.ToLower()))
                {
                    return toc.PageIndex;
                }
            }

            return -1;
        }

        /// <summary>
        /// TOC를 추가.
        /// 이 함수는 TocSpine 용도입니다. 각 Toc 는 spine내 index에 대응합니다. 따라서 Book 자신 내부에서 페이지 오더 인덱스 토크 인덱스가 설정되야 합니다.
        /// </summary>
        public void addSpineToc(BookToc toc)
        {
            m_listToc.Add(toc);
        }

        /// <summary>
        /// 이 함수는 NcxToc 용도입니다. 각 Toc 는 다른포맷(html,pdf,jpeg..)을 포괄합니다. 따라서 Book 자신.페이지 순서 생성 후 따로 페이지오더인덱스를 넣어줘야 합니다.
        /// </summary>
        /// <param name="toc"></param>
        public void addNcxToc(BookToc toc)
        {
            m_listTocNcx.Add(toc);
        }

        /// <summary>
        /// The href is split on '#': the first part becomes m_strHref and the second m_strFrag, and
        /// any further parts are dropped. For example, "Text/ch01.html#sec2" gives href
        /// "Text/ch01.html" and fragment "sec2". Without a '#', m_strFrag keeps the BookToc
        /// default.
        /// </summary>
        public void addTocNcx(int nDepth, string strId, string strHref, string strTitle)
        {
            BookToc item = new BookToc();

            try
            {
                item.Depth = nDepth;
            }
            catch (Exception e)
            {
                item.Depth = 1;
            }

            item.m_strId = strId;
            item.m_strTitle = strTitle;

            int nLocationIndex = 0;
            string[] strTemp = strHref.Split('#');
            foreach (string item2 in strTemp)
            {
                if (nLocationIndex == 0)
                {
                    item.m_strHref = item2;
                }
                else if (nLocationIndex == 1)
                {
                    item.m_strFrag = item2;
                    break;
                }

                nLocationIndex++;
            }

            m_listTocNcx.Add(item);
        }

        #endregion #=


        #region #="Spine toc"

        /// <summary>
        /// Numbers each list from 0 in its current order, so it should run once both lists are
        /// complete; entries added later are left unnumbered.
        /// </summary>
        public void setTocListOrderIndex()
        {
            for (int i = 0; i < m_listTocNcx.Count; i++)
            {
                m_listTocNcx[i].TocOrderIndex = i;
            }

            for (int i = 0; i < m_listToc.Count; i++)
            {
                m_listToc[i].TocOrderIndex = i;
            }
        }

        /// <summary>
        /// Splits the href the same way addTocNcx does, then builds FileFullPath under the security
        /// read location with '/' turned into '\'. For example, key K and href "Text/ch01.html"
        /// give AppBookReadPath\K\Text\ch01.html. The folder is created as a side effect.
        /// </summary>
        public void addTocSpine(int nDepth, string strId, string strHref, string strTitle)
        {
            string strLocation = getEpubFileSecurityLocation() + @"\";
            BookToc item = new BookToc();

            try
            {
                item.Depth = nDepth;
            }
            catch (Exception exc)
            {
                item.Depth = 1;
            }

            item.m_strId = strId;
            item.m_strTitle = strTitle;

            int nLocationIndex = 0;
            string[] strTemp = strHref.Split('#');
            foreach (string item2 in strTemp)
            {
                if (nLocationIndex == 0)
                {
                    item.m_strHref = item2;
                }
                else if (nLocationIndex == 1)
                {
                    item.m_strFrag = item2;
                    break;
                }

                nLocationIndex++;
            }

            item.FileFullPath = strLocation + item.m_strHref.Replace("/", @"\");
            m_listToc.Add(item);
        }

        public List<BookToc> getSpineTocList()
        {
            return m_listToc;
        }

        #endregion #=


        #region #="Compose toc list"

        public List<BookToc> getNcxTocList()
        {
            return m_listTocNcx;
        }

        #endregion #=


        #region #="compose actionbtn"

        /// <summary>
        /// Returns -1 for bundle types other than Single and Child. An Own book gives 2 when its
        /// file is registered and 1 otherwise. Flatrate and Lending books give 0 once ROTime is
        /// before the server time; for example, ROTime 100 against server time 200 gives 0.
        /// Otherwise they follow the Own rule. Any other buy type stays 0.
        /// </summary>
        public int getActionType()
        {
            long serverTime = ReaderManager.getInstance().getServerTime();

            int actionType = 0;
            if (getBundleBookAttr() == EmBundleBookAttr.Single || getBundleBookAttr() == EmBundleBookAttr.Child)
            {
                if (getBuyType() == EmBuyType.Own)
                {
                    if (getBookStatus() == EmBookStatus.Book_File_Reged)//구매보유인 경우에는 다운로드 버튼이 활성화 되고,
                    {
                        actionType = 2;
                    }
                    else
                    {
                        actionType = 1;//다운로드 받아지지 않은 경우가 있기 때문에 구매 버튼도 활성화
                    }
                }
                else if (getBuyType() == EmBuyType.Flatrate || getBuyType() == EmBuyType.Lending)//월정액 대여는 날짜 비교한다.
                {
                    if (getROTime() < serverTime)
                    {
                        actionType = 0;
                    }
                    else
                    {
                        if (getBookStatus() == EmBookStatus.Book_File_Reged)//구매보유인 경우에는 다운로드 버튼이 활성화 되고,
                        {
                            actionType = 2;
                        }
                        else
                        {
                            actionType = 1;//다운로드 받아지지 않은 경우가 있기 때문에 구매 버튼도 활성화
                        }
                    }
                }
            }
            else
            {
                actionType = -1;
            }

            return actionType;
        }

        #endregion #=

        /// <summary>
        /// True only while mRecentTime is 0, meaning setRecentPageInfo has not stamped a time and
        /// setRecentTime last set it to 0.
        /// </summary>
        public bool isFresh()
        {
            if (mRecentTime == 0L)
                return true;

            return false;
        }

        /// <summary>
        /// Any exception from the delete returns false instead of propagating. Image.FromFile keeps
        /// the thumbnail file open, so calling Dispose first lets that file be removed.
        /// </summary>
        public bool deleteFiles()
        {
            try
            {
                Utility.deleteFileAll(this.BookRootLocation + @"\");
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }


    }



}
