using System;

using System.Drawing;
using System.Drawing.Drawing2D;


namespace BriviVik.Mgmt
{
    /// <summary>
    /// Process-wide settings and code tables, kept as static fields readable from anywhere.
    /// </summary>
    public class ConfigValue
    {
        public static int gAppVersionCode = 31;
        public static String gAppVersionName = "1.3.31.31";
        public static String gAppAlphaVersionName = "1.0.9.9";

        public static bool gVerifyMode = false;

        public static bool gScreenCapturable = false;

        public static bool gCacheFolderDeletable = true;
        /// <summary>
        /// Defaults to ByUser; a build with -p:Edition=InternalTest starts as ByInternalTest.
        /// setServiceAppType must be called before ConfigPath.initPath, which reads the type once
        /// to pick its root folder.
        /// </summary>
#if INTERNAL_TEST
        public static EmServiceAppType gAppSvcType = EmServiceAppType.ByInternalTest;
#else
        public static EmServiceAppType gAppSvcType = EmServiceAppType.ByUser;
#endif

        public static void setServiceAppType(EmServiceAppType appSvcType)
        {
            ConfigValue.gAppSvcType = appSvcType;
        }


        public static EmServiceAppType getServiceAppType()
        {
            return ConfigValue.gAppSvcType;
        }


        public static int ThumImgWidth = 111;
        public static int ThumImgHeight = 175;

        public static int BkThumWidth = 111;
        public static int BkThumHeight = 165;

        /// <summary>
        /// The shadow adds 18 to each side of the thumbnail: 111+18 = 129 wide, 165+18 = 183 high.
        /// </summary>
        public static int BkThumShdowWidth = 111 + 18;
        public static int BkThumShdowHeight = 165 + 18;

        public static int BkViewWidth = BkThumShdowWidth;
        /// <summary>
        /// 10 + 183 + 70 = 263 high, and 129 wide.
        /// </summary>
        public static int BkViewHeight = 10 + BkThumShdowHeight + 70;

        /// <summary>
        /// 20 + 129 + 20 = 169 wide, and 20 + 263 + 20 = 303 high.
        /// </summary>
        public static int BkLatWidth = 20 + BkViewWidth + 20;
        public static int BkLatHeight = 20 + BkViewHeight + 20;

        public static int gUIScrollThumbWidth = 9 * 2;



        public static int gSystemMenu_Height = 34;


        public static string m_defUserId = "";

        public static string PkgName = "com.milerix.roman.briviVik";
        public static string AppUpdateFromMarket = @"market://details?id=com.milerix.roman.briviVik";

        public static bool gFlagByPrince_ContextMenu = false;
        public static bool gFlagByPrince_Compile = true;
        public static bool gFlagByPrince_Annotation = false;
        public static bool gFlagByPrince_SelectionText = false;
        public static bool gFlagByPrince_SelectionText_AutoScrolling_ByOverPage = false;
        public static bool gFlagByPrince_NavigationPanel = false;
        public static bool gFlagByPrince_onKeyDown = false;
        public static bool gFlagByPrince_BGColor_N_Wallpaper = true;
        public static bool gFlagByPrince_Footer = false;
        public static bool gFlagByPrince_PageCalc = true;
        public static bool gFlagByPrince_Implementing_ImageTextOneLine = false;
        public static int gFlagByPrince_ImplementFlag_ViewStyle_ParagraphSpace = 0; //0:normal,1:halfspace,2:myoungjo,3:barotone100
        public static bool gFlagByPrince_OpenBookActivity = true;


        /// <summary>
        /// The file-download timeouts below are ten times these (30000 against 3000).
        /// </summary>
        public static int gNetwork_ConnectionTimeout = 3000;
        public static int gNetwork_SocketTimeout = 3000;

        public static int gNetwork_FileDownload_ConnectionTimeout = 30000;
        public static int gNetwork_FileDownload_SocketTimeout = 30000;
        public static int gDeviceTypeLayout_Normal = 0;
        public static int gDeviceTypeLayout_Large = 1;
        public static int gDeviceTypeLayout_XLarge = 2;
        public static int gDeviceTypeLayout_XXLarge = 3;

        public static int gDownloadListItemSize = 50;

        public static string UnknownOwnerId = "UnknownUser";

        public static string m_defBookImgThumb = "RM_BkThumb.png";
        public static string m_defBookImgCover = "RM_BkCover.jpg";





        public static String IntentKey_BannerPopup = "Banner_Popup_Link";
        public static String IntentKey_NoticeLink = "Notice_Link";

        public static String IntentKey_ExitAppMsg_Bool = "ExitApp";



        public static int gBuyListType_EBook = 1;
        public static int gBuyListType_Serial = 2;
        public static int gBuyListType_Webtoon = 3;

        public static int BuyListType = gBuyListType_EBook;

        public static int gCallBuyListSizePerPage = 18;
        public static int gCallBuyListSize_EBook_NormalLayout = 21;
        public static int gCallBuyListSize_Serial_NormalLayout = 21;
        public static int gCallBuyListSize_Webtoon_NormalLayout = 21;

        public static int gCallBuyListSize_EBook_XLargeLayout = 24;
        public static int gCallBuyListSize_Serial_XLargeLayout = 24;
        public static int gCallBuyListSize_Webtoon_XLargeLayout = 24;

        public static int gBuyList_VisibleThreshold = 5;

        /// <summary>
        /// The string and int forms both mark a missing book key. Keep them equal.
        /// </summary>
        public static string gBookKeyByNull = "-99";
        public static int gBookKeyByNull_Int = -99;

        public static int gLat_Library_BookSort_Download = 0;
        public static int gLat_Library_BookSort_Author = 1;
        public static int gLat_Library_BookSort_Title = 2;
        public static int gLat_Library_BookSort_Date_Recent = 3;
        public static int gLat_Library_BookSort_Date_Buy = 4;
        public static int gLat_Library_BookSort_Date_Left = 5;








        public static int gBookshelfStyle_Cover = 1;
        public static int gBookshelfStyle_List = 2;

        public static int gLibChildStyle_Cover = 1;
        public static int gLibChildStyle_List = 2;
        public static int gLibChildStyle_Detail = 3;




        /// <summary>
        /// 999 lies outside the gBookNote codes 1 to 3.
        /// </summary>
        public static int gNoteType_None = 999;


        /// <summary>
        /// Negative list types are caption rows and zero or above are entries. Bookmark, highlight
        /// and memo are 2, 3 and 4 here but 1, 2 and 3 in gBookNote, so don't mix the two.
        /// </summary>
        public static int gListType_UICaptionHeader = -1;
        public static int gListType_UICaptionMsg = -2;
        public static int gListType_UICaptionHighlightMsg = -3;
        public static int gListType_VirtualTocGroup = 0;
        public static int gListType_Landmark = 1;
        public static int gListType_BookMark = 2;
        public static int gListType_Highlight = 3;
        public static int gListType_Memo = 4;



        public static int gBookNote_BookMark = 1;
        public static int gBookNote_Highlight = 2;
        public static int gBookNote_Memo = 3;

        public static int gDrmVer_None = 0;
        public static int gDrmVer_V1 = 1;
        public static int gDrmVer_V2 = 2;
        public static int gDrmVer_V3 = 3;
        public static string gDrmVerStr = "1";
        /// <summary>
        /// Declared after gDrmVer_V1, so it holds 1 and agrees with gDrmVerStr "1". Change the two
        /// together.
        /// </summary>
        public static int gDrmVerInt = ConfigValue.gDrmVer_V1;


        public static int gGoodsType_ONE_VOLUME = 0; //단권
        public static int gGoodsType_SERIES = 1; //시리즈
        public static int gGoodsType_SERIAL = 2; //연재
        public static int gGoodsType_PACKAGE = 3; //패키지
        public static int gGoodsType_ONE_PLUS_ONE = 4; //1+1

        
        public static int gGrpType_Single = 21;
        public static int gGrpType_Package_Grp = 11;
        public static int gGrpType_Package_Single = 1;
        public static int gGrpType_condi_grpsingle = 1;
        public static int gGrpType_condi_grp_single = 10;

        public static int gGrpConclude_Ing = 0;
        public static int gGrpConclude_End = 1;





       /// <summary>
       /// Status codes are grouped by stage: 1xx metadata, 2xx download preparation, thumbnail and
       /// cover, 299 to 320 download, 400 done, 5xx opening. New codes should stay within their
       /// stage's range.
       /// </summary>
       public static int gBookStatus_Metadata = 100;//최초도서정보 확인
       public static int gBookStatus_Book_Metadata = 199;

       public static int gBookStatus_Book_Download_Ready = 200; //도서 다운로드 준비.

       public static int gBookStatus_Thumb_Download_Error = 211; //도서 썸네일 다운로드 오류 
       public static int gBookStatus_Thumb_Download_Done = 219; //도서 썸네일  다운로드 완료.

       public static int gBookStatus_Cover_Download_Error = 221; //도서 커버 다운로드 오류
       public static int gBookStatus_Cover_Download_Done = 229; //도서 커버 다운로드 완료.


       public static int gBookStatus_Book_Download_Start = 299; // 도서 다운로드 시작.
       public static int gBookStatus_Book_Download_Ing = 301; //도서 다운로드 중.
       public static int gBookStatus_Book_Download_Error = 310; //도서 다운로드 오류

       public static int gBookStatus_Book_Download_Cancel = 320; //도서 다운로드 취소.

       public static int gBookStatus_Book_Download_Done = 400; //도서 다운로드 완료.             


       public static int gBookStatus_Book_Open_Flag = 500; //도서 열기확인.
       public static int gBookStatus_Book_Opened_Error = 501; //도서열기 시도하였나 오류기록.
       public static int gBookStatus_Book_Open_Done = 599; //도서열기.




        /// <summary>
        /// Each file type is a distinct bit (1, 2, 4, 8, 16) and 0 is none, so one int can hold a
        /// set of types, e.g. epub|pdf = 6.
        /// </summary>
        public static int gFileType = 0;
        public static int gFileType_txt = 1;
        public static int gFileType_epub = 2;
        public static int gFileType_pdf = 4;
        public static int gFileType_zip = 8;
        public static int gFileType_image = 16;


        /// <summary>
        /// The tens digit groups the format (1x epub, 2x pdf, 3x image). A units digit of 2 marks
        /// the appbook form. Text is 1.
        /// </summary>
        public static int gViewerType = 0;
        public static int gViewerType_text = 1;
        public static int gViewerType_epub = 11;
        public static int gViewerType_epub_appbook = 12;
        public static int gViewerType_pdf = 21;
        public static int gViewerType_pdf_appbook = 22;
        public static int gViewerType_image = 31;
        public static int gViewerType_image_appbook = 32;



        public static int gReadDirection_Backward = 0;
        public static int gReadDirection_Forward = 1;

        public static int gDefROUnlimitYear = 9999;
        /// <summary>
        /// gDefROUnlimitYear is declared above, so all three give "9999-12-31 23:59", "9999-12-31"
        /// and "23:59". The last two joined with a space equal the first.
        /// </summary>
        public static string gROType_unlimit_Date = gDefROUnlimitYear.ToString() + "-12-31 23:59";
        public static string gROType_unlimit_Date_YMD = gDefROUnlimitYear.ToString() + "-12-31";
        public static string gROType_unlimit_Date_HM = "23:59";


        public static int gROType_unlimit = 0; // 정액제
        public static int gROType_limited = 1; //종량제




        public static int m_defComicFlingVelocity = 800; // (1000~, draggingVlocity)

        /// <summary>
        /// Integer arithmetic: 1000 * 3 = 3000, / 10 = 300.
        /// </summary>
        public static int gSearchResultItemSize = 1000 * 3 / 10;




        public static int gRecentUsedBkStatus_UserClose = 0;
        public static int gRecentUsedBkStatus_UserOpen = 1;
        public static int gRecentUsedBkStatus_AppStop = 2;
        public static int gRecentUsedBkStatus_Unknown = 3;




        public static int gPrefDevice_ViewMode_Paging = 0;
        public static int gPrefDevice_ViewMode_VerticalScrolling = 1;


        public static int gPrefDevice_PageNumber_InVisible = 0;
        public static int gPrefDevice_PageNumber_Visible = 1;

        public static int gPrefDevice_PageMoveEffect_None = 0;
        public static int gPrefDevice_PageMoveEffect_Slide = 1;
        public static int gPrefDevice_PageMoveEffect_PageTurn = 2;


        public static int gPrefDevice_VolumnKeyUsed_MovePage = 0;
        public static int gPrefDevice_VolumnKeyUsed_VolumnKey = 1;


        public static int gPrefDevice_StatusBar_Invisible = 0;
        public static int gPrefDevice_StatusBar_Visible = 1;


        public static int gPrefBook_ContentFormat_Original = 0;
        public static int gPrefBook_ContentFormat_Custom_System = 1;
        public static int gPrefBook_ContentFormat_Custom_Myoungjo = 2;
        public static int gPrefBook_ContentFormat_Custom_Gothic = 3;



        /// <summary>
        /// These are const, so other assemblies compile the values into their own code. Changing
        /// one needs those assemblies rebuilt. Being const also lets them serve as switch case
        /// labels.
        /// </summary>
        public const int gPrefBook_FontFace_System = 0;     // 시스템폰트.
        public const int gPrefBook_FontFace_Original = 1;//원본폰트
        public const int gPrefBook_FontFace_NanumGothic = 2;     // 나눔고딕.
        public const int gPrefBook_FontFace_NanumMyoungjo = 3;     // 나눔명조
        public const int gPrefBook_FontFace_KopubBatang = 4;     // KOPUB 바탕
        public const int gPrefBook_FontFace_KopubDotum = 5;     // KOPUB 돋움
        public const int gPrefBook_FontFace_NamsanL = 6;     // 서울남산 CL(TTF폰트/L-Light/M-Medium)
        public const int gPrefBook_FontFace_NamsanM = 7;
        public const int gPrefBook_FontFace_HangangL = 8;     // 서울한강 CL(TTF폰트/L-Light/M-Medium)
        public const int gPrefBook_FontFace_HangangM = 9;

        public static string gPrefBook_FontFace_FamilyName_Base = "굴림체";
        public static string gPrefBook_FontFace_FamilyName_System = "sans-serif";
        public static string gPrefBook_FontFace_FamilyName_NanumGothic = "NanumGothicOTF";
        public static string gPrefBook_FontFace_FamilyName_NanumMyoungjo = "NanumMyeongjoOTF";
        public static string gPrefBook_FontFace_FamilyName_KopubBatang = "KoPubBatang_Pro Light";
        public static string gPrefBook_FontFace_FamilyName_KopubDotum = "KoPubDotum_Pro Light";
        public static string gPrefBook_FontFace_FamilyName_SeoulHangangL = "SeoulHangang CL";
        public static string gPrefBook_FontFace_FamilyName_SeoulHangangM = "SeoulHangang CM";
        public static string gPrefBook_FontFace_FamilyName_SeoulNamsanL = "SeoulNamsan CL";
        public static string gPrefBook_FontFace_FamilyName_SeoulNamsanM = "SeoulNamsan CM";

        public const int gPrefBook_FontSize_0 = 0;     // 가장작게
        public const int gPrefBook_FontSize_1 = 1;     // 작게
        public const int gPrefBook_FontSize_2 = 2;     // 조금작게
        public const int gPrefBook_FontSize_3 = 3;     // 보통
        public const int gPrefBook_FontSize_4 = 4;     // 조금크게
        public const int gPrefBook_FontSize_5 = 5;     // 크게
        public const int gPrefBook_FontSize_6 = 6;
        public const int gPrefBook_FontSize_7 = 7;
        public const int gPrefBook_FontSize_8 = 8;
        public const int gPrefBook_FontSize_9 = 9;
        public const int gPrefBook_FontSize_10 = 10;
        public const int gPrefBook_FontSize_11 = 11;
        public const int gPrefBook_FontSize_12 = 12;
        public const int gPrefBook_FontSize_13 = 13;
        public const int gPrefBook_FontSize_14 = 14;
        public const int gPrefBook_FontSize_15 = 15;

        public static int gPrefBook_BgColor_0 = 0;

        public static int gPrefBook_FontColor_0 = 0;

        public const int gPrefBook_ContentGravity_Justify = 0;

        /// <summary>
        /// Index n means 110% + 10% × n, e.g. 5 is 160% and 11 is 220%.
        /// </summary>
        public const int gPrefBook_LineSpace_0 = 0; //110%
        public const int gPrefBook_LineSpace_1 = 1; //120%
        public const int gPrefBook_LineSpace_2 = 2; //130%
        public const int gPrefBook_LineSpace_3 = 3; //140%
        public const int gPrefBook_LineSpace_4 = 4; //150%
        public const int gPrefBook_LineSpace_5 = 5; //160%
        public const int gPrefBook_LineSpace_6 = 6; //170%
        public const int gPrefBook_LineSpace_7 = 7; //180%
        public const int gPrefBook_LineSpace_8 = 8; //190%
        public const int gPrefBook_LineSpace_9 = 9; //200%
        public const int gPrefBook_LineSpace_10 = 10; //210%
        public const int gPrefBook_LineSpace_11 = 11; //220%

        public static int gPrefBook_OneDayMode_Day = 0;
        public static int gPrefBook_OneDayMode_Night = 1;


        public const int gPrefBook_Margin_0 = 0;     // 가장작게.
        public const int gPrefBook_Margin_1 = 1;     // 작게.
        public const int gPrefBook_Margin_2 = 2;
        public const int gPrefBook_Margin_3 = 3;
        public const int gPrefBook_Margin_4 = 4;
        public const int gPrefBook_Margin_5 = 5;
        public const int gPrefBook_Margin_6 = 6;
        public const int gPrefBook_Margin_7 = 7;
        public const int gPrefBook_Margin_8 = 8;
        public const int gPrefBook_Margin_9 = 9;
        public const int gPrefBook_Margin_10 = 10;
        public const int gPrefBook_Margin_11 = 11;

        public const int gPrefBook_PageStyle_11 = 0;
        public const int gPrefBook_PageStyle_12 = 1;
        public const int gPrefBook_PageStyle_13 = 2;
        public const int gPrefBook_PageStyle_21 = 3;
        public const int gPrefBook_PageStyle_22 = 4;
        public const int gPrefBook_PageStyle_23 = 5;




        /// <summary>
        /// 0 is success, and 1 and 2 are success with a yes or no answer. 11 is failure and 82 to
        /// 84 are SNS sign-up failures. 100 to 500 are error classes, with 301 and 302 as subcases
        /// of 300.
        /// </summary>
        public const int gResult_True = 0; // 정상처리.
        public const int gResult_True_Y = 1;
        public const int gResult_True_N = 2;


        public const int gResult_False = 11;
        public const int gResult_False_RegSNSUser_InCorrect_RomanIdPwd = 82; // SNS로 로그인 타입으로 가입시 아이디 비밀번호 올바르지 않음.
        public const int gResult_False_RegSNSUser_RegedRomanUser = 83; // SNS로 로그인 타입으로 가입시 이미 PROTP_TPCD=R으로 가입한 사용자 --> 기존계정으로 로그인 하세요.
        public const int gResult_False_RegSNSUser_Resigned = 84; // SNS로 로그인 타입으로 가입시 탈퇴계정.

        public const int gResult_Cancel_ByUser = 92;



        public const int gResult_Syntax = 100; // 전문 규격오류, 필수값 누락 등.
        public const int gResult_Parsing = 200; // 요청전문 해석 오류, 응답전문 복구분해 오류.
        public const int gResult_System = 300; // 시스템 오류.
        public const int gResult_System_NoPermission = 301; // 저장공간 접근 오류.
        public const int gResult_System_NoDiskAmount = 302; // 저장공간 용량 오류.
        public const int gResult_Network = 400; // 네트워크 오류.

        public const int gResult_UnKnown = 500; // 알수없는 오류.














        /// <summary>
        /// 0 is success, 141x network, 142x rights or user info, 149x unknown.
        /// </summary>
        public static int RC_RO_Succ = 0;
        public static int RC_RO_NetworErr_Response_Recv = 1411;	// 네트워크 오류(responese 없음).
        public static int RC_RO_NetworErr_HeaderMsg_Send = 1412;	// 네트워크 오류(header 전송 오류).
        public static int RC_RO_NetworErr_HeaderMsg_Recv = 1413;	// 네트워크 오류(header 수신 오류).
        public static int RC_RO_NetworErr_HeaderMsg_Recv_Size = 1414;	// 네트워크 오류(header 수신 오류).

        public static int RC_RO_NoRight = 1421;	// 권한없음 - 상품만료, 서비스일이 해당상품에 존재 하지 않음.
        public static int RC_RO_NoUserInfo = 1422;	// 정보없음 - 회원정보 손상.
        public static int RC_RO_PastPeriod = 1423;	// 기간만료 - (내서재에 있는)상품의 기간이 지남.
        public static int RC_RO_NoUserId = 1424;	// 인덱스 id(cp+userid+users+pd) no user

        public static int RC_RO_UnknownServerError = 1491;	// 알수없는오류.
        public static int RC_RO_ErrMsg_UnknownRC = 1492;	// 알수없는오류.




        /// <summary>
        /// These Font objects are shared for the whole process. Callers must not dispose them.
        /// </summary>
        public static Font gFnt12 = new Font(gPrefBook_FontFace_FamilyName_Base, 12);
        public static Font gFnt12B = new Font(gPrefBook_FontFace_FamilyName_Base, 12, FontStyle.Bold);

        public static Font gFnt10 = new Font(gPrefBook_FontFace_FamilyName_Base, 10);
        public static Font gFnt10B = new Font(gPrefBook_FontFace_FamilyName_Base, 10, FontStyle.Bold);


        public static int gFnt10_WSWidth = 7;
        public static int gFnt10_WSHeight = 16;
        public static int gFnt12_WSWidth = 8;
        public static int gFnt12_WSHeight = 19;



        /// <summary>
        /// getGraphics always hands out this one Graphics on a 1x1 bitmap. Callers must not dispose
        /// it. GDI+ objects are not safe for concurrent use, so use it from a single thread.
        /// </summary>
        static Bitmap TmpBmp = new Bitmap(1, 1);
        static Graphics TmpG = Graphics.FromImage(TmpBmp);
        public static Graphics getGraphics()
        {
            return ConfigValue.TmpG;
        }
    }
}
