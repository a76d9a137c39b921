/*
 * Holds hard-coded server URLs as static strings, grouped by screen or feature under the section
 * comments. An entry ending in "?" is a prefix: LoginPrcl appends "ID=...&PWD=..." straight onto
 * Login to build a GET query. The POST classes pass an entry unchanged as the request URL and send
 * their parameters in the body, so a trailing "?" there only leaves an empty query string. The
 * class has no instance state.
 */
namespace BriviVik.Protocol
{
    public class NetPath
    {
        public NetPath()
        {

        }

        //전체
        public static string ServiceDomain = @"http://new.novelshop.example";


        //로그인화면
        public static string RegUserDirectUrl = @"http://new.novelshop.example/member/agree.asp";
        /// <summary>
        /// A prefix for a query string appended by the caller.
        /// </summary>
        public static string ImagePath = @"http://new2.novelshop.example/mobile/imageTst/imageLoad.asp?";
        /// <summary>
        /// Ends in "no=", so the caller appends a book number to form the page URL.
        /// </summary>
        public static string Book_DetailPage = @"http://new.novelshop.example/mobile2/ebook/detail.asp?no=";
        public static string MobileStoreLoginUrl = @"http://new.novelshop.example/mobile2/member/login_from_app.asp?";
        public static string MobileStoreBuyCandyMoneyUrl = @"http://new.novelshop.example/mobile2/serial/candy_buying.asp?";

        public static string WindowsAppVersionCheck = @"http://api.novelshop.example/updateChkWindows.aspx";

        //로그인
        public static string Login = @"http://api.novelshop.example/loginChk.aspx?";

        //회원가입
        public static string CheckUserId = @"http://api.novelshop.example/registerIDCheck.aspx?";
        public static string CheckUserNickname = @"http://api.novelshop.example/registerNickNameCheck.aspx?";
        public static string CallConfirmNumber = @"http://new.novelshop.example/api/epub_sms.asp?";
        public static string CheckConfirmNumber = @"http://api.novelshop.example/smsCert.aspx?";
        public static string RegUser = @"http://api.novelshop.example/memberRegister.aspx?";
        public static string FindUserInfo = @"http://new.novelshop.example/mobile2/member/search_id.asp?";

        //SNS회원
        public static string SNSIsLogin = @"http://api.novelshop.example/snsSignConfirm.aspx?";
        public static string SNSRegUser = @"http://api.novelshop.example/snsSignProc.aspx?";

        //스토어
        public static string Store = @"http://203.0.113.10/mobile2/ebook/index.asp";

        //구매리스트
        public static string BuyEbookList = @"http://api.novelshop.example/newMyList.aspx";
        /// <summary>
        /// Has no trailing "?", like BuyEbookList above, which BuyListPrcl uses as a POST target.
        /// </summary>
        public static string BuyEbookAlphaTestList = @"http://api.novelshop.example/ebookChk.aspx";
        public static string BuySerialList = @"http://api.novelshop.example/mySerialStoryList.aspx?";
        public static string BuySerialChildBookList = @"http://api.novelshop.example/mySerialStorySub.aspx?";

        public static string CartList = @"http://api.novelshop.example/myCartList.aspx";
        /// <summary>
        /// Holds the same URL as BuyEbook below; they are separate fields, so changing one does not
        /// change the other.
        /// </summary>
        public static string BuyBookMoney = @"http://api.novelshop.example/ebookBuyProc.aspx?";

        //구매화면
        public static string RequestBookInfo4BuyEbook = @"http://api.novelshop.example/ebookBuy.aspx?";
        public static string RequestBookInfo4BuyEbooks = @"http://api.novelshop.example/ebookBuyList.aspx?";
        public static string BuyEbook = @"http://api.novelshop.example/ebookBuyProc.aspx?";
        public static string BuyEbooks = @"http://api.novelshop.example/ebookBuyListProc.aspx?";

        public static string RequestBookInfo4BuySerialBook = @"http://api.novelshop.example/myListBuying.aspx?";
        public static string BuySerialBook = @"http://api.novelshop.example/myListBuyingProc.aspx?";

        //뷰어화면
        public static string AdInfo = @"http://api.novelshop.example/ebookAD.aspx?";
        /// <summary>
        /// RequestBookInfoPrcl posts to this URL with the ID and BookCode in the body.
        /// </summary>
        public static string RequestOneBookInfo = @"http://api.novelshop.example/getOneEbook.aspx?";
        public static string RequestOneBkInfoByAlphaTest = @"http://api.novelshop.example/getOneEbookEditor.aspx?";
        public static string RequestNextBookInfo = @"http://api.novelshop.example/ebookRecomm.aspx?";
        public static string SendOpenBookLog = @"http://api.novelshop.example/ebookViewCheck.aspx?";
        public static string RequestReviewList = @"http://api.novelshop.example/ebookReply.aspx?";
        public static string RegReview = @"http://api.novelshop.example/ebookReplyEnter.aspx?";

        //연재뷰어화면
        public static string SerialRegContentLikeVote = @"http://api.novelshop.example/serialLike.aspx?";
        public static string SerialRegInterestAuthor = @"http://api.novelshop.example/serialWriterLikeFree.aspx?";

        // 유료 연재도서 관련
        public static string PaySerialBookContent_SerialBook = @"http://api.novelshop.example/serialViewer.aspx?";
        public static string PaySerialBookTocListUrl = @"http://api.novelshop.example/serialList.aspx?";
        public static string PaySerialBookReplyListUrl = @"http://api.novelshop.example/serialReplyList.aspx?";
        public static string PaySerialBookRegReply = @"http://api.novelshop.example/serialReplyInsert.aspx?";
        public static string PaySerialBookRegReplyLikeVote = @"http://api.novelshop.example/serialReplyVote.aspx?";

        // 무료 연재도서 관련
        public static string FreeSerialBookContent_SerialBook = @"http://api.novelshop.example/serialViewerFree.aspx?";
        public static string FreeSerialBookTocListUrl = @"http://api.novelshop.example/serialListFree.aspx?";
        public static string FreeSerialBookReplyListUrl = @"http://api.novelshop.example/serialReplyListFree.aspx?";
        public static string FreeSerialBookRegReply = @"http://api.novelshop.example/serialReplyInsertFree.aspx?";
        public static string FreeSerialBookRegReplyLikeVote = @"http://api.novelshop.example/serialReplyVoteFree.aspx";

        // 연재뷰어
        public static string SerialNotice = @"http://api.novelshop.example/serialNoticeViewer.aspx?";

        /// <summary>
        /// Ends in "/", so a file name is appended to form a download path.
        /// </summary>
        public static string BookFilePath = @"http://img2.novelshop.example/epubfile/";
        public static string RequestBannerInfo = @"http://api.novelshop.example/bannerLoad.aspx?";

        //도서 무료 다운로드.
        public static string FreeloadBookPath = @"http://api.novelshop.example/freeEbook.aspx?";
        /// <summary>
        /// RequestDownloadbookInfoByOtpPrcl posts the ID, BookCode and OTP here in the body.
        /// </summary>
        public static string DownloadBookInfoByOtp = @"http://api.novelshop.example/ebookOTP.aspx?";

        // GCM Push key
        public static string ReqGooglePushKey = @"http://api.novelshop.example/registerPushDevice.aspx?";
        /// <summary>
        /// Unlike most entries, this one points at a bare host rather than the API host.
        /// </summary>
        public static string RequestTestPushMsg = @"http://203.0.113.10/api/push_android.asp?";
    }
}
