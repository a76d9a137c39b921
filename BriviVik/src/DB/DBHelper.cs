/*
 * Builds a new SQLite reader database in one pass: the public static strings hold the CREATE TABLE
 * statements, and Create runs them on the caller's open connection between SqliteHelper.BeginTran
 * and SqliteHelper.CommitTran. Each private _init_ method inserts a single default row into a
 * table Create has already made, so every table-create step must come before its insert. Seven
 * tables (books, TOC, notes, paging, base preferences and both recent-page tables) get no rows and
 * start empty. The connection belongs to the caller and is never opened or closed here.
 */
using System.Data.SQLite;

namespace BriviVik.DB
{
    /// <summary>
    /// Holds no instance state, so a fresh instance can run Create on any new connection; the
    /// CREATE TABLE statements carry no IF NOT EXISTS, so calling Create on a database that already
    /// has these tables makes the first CREATE throw.
    /// </summary>
    public class DBHelper
    {
        #region 생성문
    /// <summary>
    /// The INSERT in _init_ReaderUsedInfo sets neither LoginSvcType nor des, so in the default row
    /// they stay NULL; the first row's aKey is 1, as AUTOINCREMENT numbering starts there on an
    /// empty table.
    /// </summary>
    public static string gDBCreate_ReaderUsedInfo = "create table tbl_ReaderUsedInfo(aKey INTEGER PRIMARY KEY AUTOINCREMENT, Idx INTEGER, LoginSvcType INTEGER,  RecentUserId TEXT,  ShelfBookSortType INTEGER,  ShelfBookSortOrderType INTEGER,  ShelfViewStyle INTEGER,  RecentReadingBookVisible INTEGER, BookDisplayStyle INTEGER, EntryActivity INTEGER, PushMsgReceive INTEGER, PushMsgUsedVibrator INTEGER, PushKey TEXT, StorageType INTEGER, des TEXT );";

    /// <summary>
    /// UserKEY is AUTOINCREMENT, so the default user from _init_UserInfo gets UserKEY 1 on a fresh
    /// file.
    /// </summary>
    public static string gDBCreate_UserInfo = "create table tbl_UserInfo(UserKEY INTEGER PRIMARY KEY AUTOINCREMENT, OwnerId TEXT,  OwnerNickname TEXT,  SNSReceivedID TEXT,  LoginSvcType INTEGER,  SecretPwd TEXT,  RecentUsedBookKEY TEXT,  Comment TEXT );";

    /// <summary>
    /// The default shelf from _init_Shelf gets ShelfKEY 1 on a fresh file; tbl_Books.ShelfKEY is a
    /// plain INTEGER with no foreign-key clause, so nothing in the schema enforces that a book's
    /// shelf exists.
    /// </summary>
    public static string gDBCreate_Shelf = "create table tbl_Shelf(ShelfKEY INTEGER PRIMARY KEY AUTOINCREMENT, OwnerId TEXT,  ShelfType INTEGER,  ShelfOrder INTEGER,  Name TEXT,  Comment TEXT );";

    /// <summary>
    /// Book keys (BookKEY, BkGrpKEY, BkNKEY) are TEXT, while dates are split into an INTEGER time
    /// plus YMD and HM TEXT columns; Create adds no rows to this table.
    /// </summary>
    public static string gDBCreate_Books = "create table tbl_Books(aKey INTEGER PRIMARY KEY AUTOINCREMENT, OwnerId TEXT,  ShelfKEY INTEGER,  BookKEY TEXT, BookCode TEXT, StorageType INTEGER, FileType INTEGER,  FileSize TEXT,  BookStatus INTEGER, ViewerType INTEGER, ReadDirection INTEGER, ViewportOrientation INTEGER, DrmVer INTEGER,  BkGrpType INTEGER, BkGrpKEY TEXT, BkNKEY TEXT, BkNxTitle TEXT, BKNxFileType INTEGER, BkOrder INTEGER, BkGrpSize INTEGER, BkGrpConclude INTEGER, GoodsType INTEGER, Adult TEXT, ROType INTEGER,  ROTime INTEGER,  RODdateYMD TEXT, RODateHM TEXT, ROKEY TEXT, RecentTime INTEGER,  RecentDateYMD TEXT, RecentDateHM TEXT, BuyType INTEGER,  BuyTime INTEGER,  BuyDateYMD TEXT, BuyDateHM TEXT, RegType INTEGER,  RegTime INTEGER,  RegDateYMD TEXT, BookVer INTEGER,  Title TEXT, Author TEXT, Publisher TEXT, Pubdate TEXT, MetaCoverHref TEXT, PageNum INTEGER, TotalPage INTEGER, ContentFormat INTEGER, FontFace TEXT, FontSize INTEGER, ContentGravity INTEGER, LineSpace INTEGER, ContentMargin INTEGER, PageTemplate INTEGER, BgColor INTEGER, FontColor INTEGER, NightMode INTEGER, AutoPageMode INTEGER, Description TEXT );";

    /// <summary>
    /// The table name is tbl_Books_Toc, which differs from the field name; SQL that reads or writes
    /// it must use the table name.
    /// </summary>
    public static string gDBCreate_Book_Toc = "create table tbl_Books_Toc(aKey INTEGER PRIMARY KEY AUTOINCREMENT, OwnerId TEXT,  BookKey TEXT, TocType TEXT, Depth INTEGER,  IdKEY TEXT,  Href TEXT, Landmark TEXT, Title TEXT, PageNum INTEGER, Description TEXT );";
    /// <summary>
    /// A note's span is stored as start and end triples of paragraph, element and character index
    /// plus a half-position flag for each end, and the page triple gives the position of the page
    /// that holds it.
    /// </summary>
    public static string gDBCreate_Book_Notes = "create table tbl_Book_Notes(akey integer primary key autoincrement, BookKey TEXT, OwnerId TEXT,  NoteType INTEGER,  BgColor TEXT,  StartParaIndex INTEGER,  StartEleIndex INTEGER,  StartCharIndex INTEGER,  StartIsLeft_DataPosHalf INTEGER,  EndParaIndex INTEGER,  EndEleIndex INTEGER,  EndCharIndex INTEGER,  EndIsLeft_DataPosHalf INTEGER,  SelectedText TEXT,  MemoText TEXT,  RegDate INTEGER, TocTitle TEXT,  NcxTocIndex INTEGER, PageParaIndex INTEGER,  PageEleIndex INTEGER,  PageCharIndex INTEGER,  Description TEXT );";

    // 개인화(Preference) 설정값
    public static string gDBCreate_Books_Pref_Base = "create table tbl_Books_Pref_Base(aKey INTEGER PRIMARY KEY AUTOINCREMENT, pref_index INTEGER, fontface TEXT,  fontsize INTEGER,  linespace INTEGER,  align_justity INTEGER,  bgcolor INTEGER,  daymode INTEGER,  pagefffect INTEGER,  VolumnKEY INTEGER,  ScreenNumber INTEGER,  IsSinglePage INTEGER,  ScreenStartX INTEGER,  ScreenStartY INTEGER,  ScreenSizeW INTEGER,  ScreenSizeH INTEGER,  Comment TEXT  );";

    // 도서별 마지막 뷰
    public static string gDBCreate_Book_RecentPageInfo = "create table tbl_Book_RecentPageInfo(aKey INTEGER PRIMARY KEY AUTOINCREMENT, BookKey TEXT, OwnerId TEXT,  ParaIdx INTEGER,  EleIdx INTEGER, CharIdx INTEGER, PageNum INTEGER, TotalPage INTEGER, PosValue INTEGER, RecentTime INTEGER );";

    /// <summary>
    /// Keeps only a TOC index per BookKEY and OwnerId, unlike tbl_Book_RecentPageInfo, which stores
    /// a full paragraph, element and character position.
    /// </summary>
    public static string gDBCreate_SerialBook_RecentPageInfo = "create table tbl_SerialBook_RecentPageInfo(aKey INTEGER PRIMARY KEY AUTOINCREMENT, BookKEY TEXT, OwnerId TEXT,  TocIdx INTEGER,  RecentTime INTEGER );";
    
    // 내용보기 포멧 설정
    public static string gDBCreate_Books_Pref_Contents = "create table tbl_Books_Pref_Contents(aKey INTEGER PRIMARY KEY AUTOINCREMENT, pref_index INTEGER, ContentFormat INTEGER, FontFace TEXT, FontSize INTEGER, ContentGravity INTEGER, LineSpace INTEGER, ContentMargin INTEGER, PageTemplate INTEGER, BgColor INTEGER, FontColor INTEGER, NightMode INTEGER);";
    /// <summary>
    /// Adds OwnerId, four per-side margins and the screen layout columns to the set in
    /// tbl_Books_Pref_Contents; _init_Books_BasePref fills every column except Comment.
    /// </summary>
    public static string gDBCreate_Books_BasePref_Contents = "create table tbl_Books_BasePref_Contents(akey integer primary key autoincrement, pref_index integer, OwnerId text,  ContentFormat integer, FontFace Text, FontSize integer, ContentGravity integer, LineSpace integer, ContentMargin integer, ContentMarginL integer, ContentMarginT integer, ContentMarginR integer, ContentMarginB integer, PageTemplate integer, BgColor integer, FontColor integer, NightMode integer, ScreenNumber INTEGER,  IsSinglePage INTEGER,  ScreenStartX INTEGER,  ScreenStartY INTEGER,  ScreenSizeW INTEGER,  ScreenSizeH INTEGER,  Comment TEXT  );";

    // 화면보기 포멧 설정
    public static string gDBCreate_Books_Pref_Device = "create table tbl_Books_Pref_Device(aKey INTEGER PRIMARY KEY AUTOINCREMENT, pref_index INTEGER, ViewMode INTEGER, PageNumberVisible INTEGER, PageTurnEffect INTEGER, VolumnKeyUsed INTEGERr);";

    // 페이징 정보
    //	OwnerId, BookId, PageIndex=>startparaidx, startcharidx, endparaidx, endcharidx
    public static string gDBCreate_Books_PagingInfo = "create table tbl_Books_PagingInfo(UserKEY INTEGER PRIMARY KEY AUTOINCREMENT, BookKEY TEXT, OwnerId TEXT,  PageIndex INTEGER, StartParaIndex INTEGER, StartEleIndex INTEGER, StartCharIndex INTEGER, EndParaIndex INTEGER, EndEleIndex INTEGER, EndCharIndex INTEGER, StartPosValue INTEGER, EndPosValue INTEGER, Des TEXT);";

    // 정기 간행물 환결설정 
    public static string gDBCreate_SerialBookPref = "create table tbl_SerialBookPref(akey integer primary key autoincrement, OwnerId text,  BookKey text, BookCode text, ContentFormat integer, FontFace TEXT, FontSize integer, ContentGravity integer, LineSpace integer, ContentMargin integer, PageTemplate integer, Description text );";
        #endregion


        // db 화일 생성
        public void Create(SQLiteConnection conn)
        {
            // Everything from here to CommitTran runs inside the transaction SqliteHelper opens;
            // no try block surrounds it, so if any statement throws, the exception reaches the
            // caller and CommitTran is not called.
            SqliteHelper.BeginTran(conn);

            // table 생성

            // 로그인한 사용자 정보
            new SQLiteCommand(gDBCreate_ReaderUsedInfo, conn).ExecuteNonQuery();
            // 사용자 정보
            new SQLiteCommand(gDBCreate_UserInfo, conn).ExecuteNonQuery();
            // 책꽂이 정보
            new SQLiteCommand(gDBCreate_Shelf, conn).ExecuteNonQuery();

            // 리더기 환경설정 초기화
            _init_ReaderUsedInfo(conn);
            // 사용자 환경설정 초기화
            _init_UserInfo(conn);
            // 책꽂이 정보 초기화
            _init_Shelf(conn);

            // 도서 정보
            new SQLiteCommand(gDBCreate_Books, conn).ExecuteNonQuery();

            // TOC
            new SQLiteCommand(gDBCreate_Book_Toc, conn).ExecuteNonQuery();

            // 북마크
            new SQLiteCommand(gDBCreate_Book_Notes, conn).ExecuteNonQuery();

            // 페이징 정보
            new SQLiteCommand(gDBCreate_Books_PagingInfo, conn).ExecuteNonQuery();

            // 개인화 정보 - 시스템 기본정보 > 이북용 정보
            new SQLiteCommand(gDBCreate_Books_Pref_Base, conn).ExecuteNonQuery();
            
            // 도서별 마지막 뷰
            new SQLiteCommand(gDBCreate_Book_RecentPageInfo, conn).ExecuteNonQuery();
            // 정기 간행물 마지막 뷰
            new SQLiteCommand(gDBCreate_SerialBook_RecentPageInfo, conn).ExecuteNonQuery();
            // 내용보기 포멧 설정
            new SQLiteCommand(gDBCreate_Books_Pref_Contents, conn).ExecuteNonQuery();
             //화면보기 포멧 설정
            new SQLiteCommand(gDBCreate_Books_Pref_Device, conn).ExecuteNonQuery();
           // 개인화 기본정보 
            new SQLiteCommand(gDBCreate_Books_BasePref_Contents, conn).ExecuteNonQuery();



            // 리더 페이징 초기화 - 개인화 정보
            _init_Reader(conn);
            // 디바이스 페이징 초기화 - 화면보기 설정정보
            _init_Pref_Device(conn);
            // 개인화 기본정보 
            _init_Books_BasePref(conn);

            // 정기 간행물 보기설정
            new SQLiteCommand(gDBCreate_SerialBookPref, conn).ExecuteNonQuery();
            // This insert has to follow the CREATE of tbl_SerialBookPref just above; if the two
            // are swapped, the INSERT fails because the table does not exist yet.
            _init_SerialBook_Pref(conn);





            // Reached only after every CREATE and default INSERT above has succeeded.
            SqliteHelper.CommitTran(conn);
        }

        #region db 초기화 설정

        // 리더기 사용 정보 초기화
        void _init_ReaderUsedInfo(SQLiteConnection conn)
        {
            // db에 저장된 환경 설정값이 없으므로 디폴트 환경을 설정한다.

            // 로그인한 사용자 아이디
            using (SQLiteCommand dm = new SQLiteCommand(@"INSERT INTO  tbl_ReaderUsedInfo (Idx, RecentUserId, ShelfBookSortType, ShelfBookSortOrderType, ShelfViewStyle, RecentReadingBookVisible , BookDisplayStyle, EntryActivity, PushMsgReceive, PushMsgUsedVibrator, PushKey, StorageType) VALUES (@a, @b, @c, @ShelfBookSortOrderType, @d, @e,@BookDisplayStyle, @EntryActivity, @h, @i, @j, @k);", conn))
            {
                // Parameters are bound by name, not position: @a goes to Idx, @b to RecentUserId,
                // @c to ShelfBookSortType, @d to ShelfViewStyle, @e to RecentReadingBookVisible,
                // @h and @i to the two push settings, @j to PushKey and @k to StorageType.
                dm.Parameters.AddWithValue("@a", 1);
                // An empty RecentUserId and the empty PushKey below are stored as empty text, not
                // NULL.
                dm.Parameters.AddWithValue("@b", "");
                dm.Parameters.AddWithValue("@c", BriviVik.Mgmt.EmBookSort.Shelf_RegDate);
                dm.Parameters.AddWithValue("@ShelfBookSortOrderType", BriviVik.Mgmt.EmBookSort_OrderBy.Desc);
                dm.Parameters.AddWithValue("@d", BriviVik.Mgmt.EmShelfViewStyle.BookCover);
                // Integer 1 is used as the on value for RecentReadingBookVisible here and for both
                // push settings at @h and @i.
                dm.Parameters.AddWithValue("@e", 1);
                dm.Parameters.AddWithValue("@BookDisplayStyle", BriviVik.Mgmt.EmBookDisplayStyle.SinglePlusParentDisplay);
                dm.Parameters.AddWithValue("@EntryActivity", BriviVik.Mgmt.EmActivityType.StoreAct);
                dm.Parameters.AddWithValue("@h", 1);
                dm.Parameters.AddWithValue("@i", 1);
                dm.Parameters.AddWithValue("@j", "");
                dm.Parameters.AddWithValue("@k", BriviVik.Mgmt.EmStorageType.DefSDCard);
                dm.ExecuteNonQuery();
            }


        }

        // 사용자 정보 초기화
        void _init_UserInfo(SQLiteConnection conn)
        {
            // 최초설치시 default로 UnknownKey를 가지고 있도록 셋팅

            // 로그인한 사용자 아이디
            using (SQLiteCommand dm = new SQLiteCommand(@"INSERT INTO  tbl_UserInfo (OwnerId, SecretPwd, RecentUsedBookKey, LoginSvcType, OwnerNickname, SNSReceivedID, Comment) VALUES (@OwnerId, @SecretPwd, @RecentUsedBookKey, @LoginSvcType, @OwnerNickname, @SNSReceivedID, @Comment);", conn))
            {
                // The default user gets the shared UnknownOwnerId, the same owner that _init_Shelf
                // and _init_SerialBook_Pref use, so these default rows belong to the same
                // placeholder owner.
                dm.Parameters.AddWithValue("@OwnerId", BriviVik.Mgmt.ConfigValue.UnknownOwnerId);
                dm.Parameters.AddWithValue("@SecretPwd", "");
                dm.Parameters.AddWithValue("@RecentUsedBookKey", "");
                dm.Parameters.AddWithValue("@LoginSvcType", BriviVik.Mgmt.EmLoginSvcType.Evneren);
                dm.Parameters.AddWithValue("@OwnerNickname", "");
                dm.Parameters.AddWithValue("@SNSReceivedID", "");
                // Comment is a single space rather than an empty string; the same value goes into
                // the shelf row's Comment.
                dm.Parameters.AddWithValue("@Comment", " ");
                dm.ExecuteNonQuery();
            }
        }

        // 책꽂이 정보 초기화
        void _init_Shelf(SQLiteConnection conn)
        {
            // Inserts one shelf with order 0; it is the only row tbl_Shelf holds after Create.
            using (SQLiteCommand dm = new SQLiteCommand(@"INSERT INTO  tbl_Shelf (OwnerId, ShelfType, ShelfOrder, Name, Comment) VALUES (@OwnerId, @ShelfType, @ShelfOrder, @Name,@Comment);", conn))
            {
                dm.Parameters.AddWithValue("@OwnerId", BriviVik.Mgmt.ConfigValue.UnknownOwnerId);
                dm.Parameters.AddWithValue("@ShelfType", BriviVik.Mgmt.EmShelfType.Default);
                dm.Parameters.AddWithValue("@ShelfOrder", 0);
                // The Korean name is stored as UTF-8 text in SQLite, so any reader must decode it
                // that way.
                dm.Parameters.AddWithValue("@Name", "기본 책꽂이");
                dm.Parameters.AddWithValue("@Comment", " ");
                dm.ExecuteNonQuery();
            }
        }

        // 리더 페이징 정보 초기화 - 내용보기 포멧 기본값
        void _init_Reader(SQLiteConnection conn)
        {

            // The statement is not a verbatim string, so each line here is a plain literal; the
            // default row gets pref_index 1, the same index used by the device and base preference
            // rows.
            using (SQLiteCommand dm = new SQLiteCommand( "INSERT INTO  tbl_Books_Pref_Contents (  pref_index , ContentFormat , FontFace , FontSize , ContentGravity , LineSpace , ContentMargin , PageTemplate , BgColor , FontColor , NightMode )  VALUES ( @pref_index , @ContentFormat , @FontFace , @FontSize , @ContentGravity , @LineSpace , @ContentMargin , @PageTemplate , @BgColor , @FontColor , @NightMode);", conn))
            {
                dm.Parameters.AddWithValue("@pref_index", 1);
                dm.Parameters.AddWithValue("@ContentFormat", BriviVik.Mgmt.ConfigValue.gPrefBook_ContentFormat_Custom_Myoungjo);
                dm.Parameters.AddWithValue("@FontFace", "");
                // Font size, line spacing and margin are small integer steps, not point sizes:
                // this row uses size 9 and spacing 4, while the base preference row uses 7 and 5
                // and the serial-book row uses 5 and 3.
                dm.Parameters.AddWithValue("@FontSize", 9);
                dm.Parameters.AddWithValue("@ContentGravity", 0);
                dm.Parameters.AddWithValue("@LineSpace", 4);
                dm.Parameters.AddWithValue("@ContentMargin", 0);
                dm.Parameters.AddWithValue("@PageTemplate", 0);
                // ToArgb packs alpha, red, green and blue into one signed 32-bit int, so opaque
                // white 0xFFFFFFFF is stored as -1 and the black below, 0xFF000000, as -16777216.
                dm.Parameters.AddWithValue("@BgColor", System.Drawing.Color.White.ToArgb());
                dm.Parameters.AddWithValue("@FontColor", System.Drawing.Color.Black.ToArgb());
                dm.Parameters.AddWithValue("@NightMode", BriviVik.Mgmt.ConfigValue.gPrefBook_OneDayMode_Day);
                dm.ExecuteNonQuery();
            }
        }

        // 개인화 기본정보 초기화
        void _init_Books_BasePref(SQLiteConnection conn)
        {

            // Built by concatenating literals; each fragment begins with a comma or a space so the
            // joined column and value lists keep their separators, and the column list and
            // parameter list have to stay in the same order.
            using (SQLiteCommand dm = new SQLiteCommand("INSERT INTO  tbl_Books_BasePref_Contents"+
                                                        " (   pref_index, OwnerId, ContentFormat, FontFace, FontSize, ContentGravity, LineSpace"+
                                                        ", ContentMargin, ContentMarginL,ContentMarginT,ContentMarginR,ContentMarginB"+
                                                        ", PageTemplate, BgColor, FontColor, NightMode " +
                                                        ", ScreenNumber, IsSinglePage, ScreenStartX, ScreenStartY, ScreenSizeW, ScreenSizeH " +
                                                        ") VALUES ("+
                                                        " @pref_index, @OwnerId, @ContentFormat, @FontFace, @FontSize, @ContentGravity, @LineSpace"+
                                                        ", @ContentMargin, @ContentMarginL, @ContentMarginT, @ContentMarginR, @ContentMarginB"+
                                                        ", @PageTemplate, @BgColor, @FontColor, @NightMode " +
                                                        ", @ScreenNumber, @IsSinglePage, @ScreenStartX, @ScreenStartY, @ScreenSizeW, @ScreenSizeH " +                                                        
                                                        " )", conn))
            {
                dm.Parameters.AddWithValue("@pref_index", 1);
                // Unlike the other default rows, which use ConfigValue.UnknownOwnerId, this one
                // stores the literal owner id DefEvnerenOwnerId, so a lookup by UnknownOwnerId
                // will not match it.
                dm.Parameters.AddWithValue("@OwnerId", "DefEvnerenOwnerId");
                dm.Parameters.AddWithValue("@ContentFormat", BriviVik.Mgmt.ConfigValue.gPrefBook_ContentFormat_Custom_Myoungjo);
                dm.Parameters.AddWithValue("@FontFace", "");
                dm.Parameters.AddWithValue("@FontSize", 7);
                dm.Parameters.AddWithValue("@ContentGravity", 0);
                dm.Parameters.AddWithValue("@LineSpace", 5);
                // The single ContentMargin and the four per-side margins below are all set to 5,
                // so the overall value and each side agree in the default row.
                dm.Parameters.AddWithValue("@ContentMargin", 5);

                dm.Parameters.AddWithValue("@ContentMarginL", 5);
                dm.Parameters.AddWithValue("@ContentMarginT", 5);
                dm.Parameters.AddWithValue("@ContentMarginR", 5);
                dm.Parameters.AddWithValue("@ContentMarginB", 5);

                dm.Parameters.AddWithValue("@PageTemplate", 0);
                // Colors come from ConfigValue constants here, not from System.Drawing as in
                // _init_Reader, so the two preference tables can start with different stored color
                // values.
                dm.Parameters.AddWithValue("@BgColor", BriviVik.Mgmt.ConfigValue.gPrefBook_BgColor_0);
                dm.Parameters.AddWithValue("@FontColor", BriviVik.Mgmt.ConfigValue.gPrefBook_FontColor_0);
                dm.Parameters.AddWithValue("@NightMode", BriviVik.Mgmt.ConfigValue.gPrefBook_OneDayMode_Day);

                // Screen number 0 with a zero origin and zero width and height, and IsSinglePage
                // 1, are stored as this row's screen layout.
                dm.Parameters.AddWithValue("@ScreenNumber", 0);
                dm.Parameters.AddWithValue("@IsSinglePage", 1);
                dm.Parameters.AddWithValue("@ScreenStartX", 0);
                dm.Parameters.AddWithValue("@ScreenStartY", 0);
                dm.Parameters.AddWithValue("@ScreenSizeW", 0);
                dm.Parameters.AddWithValue("@ScreenSizeH", 0);                
                dm.ExecuteNonQuery();
            }
        }

        // 디바이스 페이징 초기화 - 화면보기 설정정보 초기화
        void _init_Pref_Device(SQLiteConnection conn)
        {
            // Fills every column of tbl_Books_Pref_Device with ConfigValue constants for paged
            // viewing, a hidden page number, a slide page-turn effect and volume keys that turn
            // pages.
            using (SQLiteCommand dm = new SQLiteCommand(@"INSERT INTO  tbl_Books_Pref_Device ("+
                                                        "pref_index, ViewMode, PageNumberVisible, PageTurnEffect, VolumnKeyUsed "+
                                                        ") VALUES ("+
                                                        "@pref_index, @ViewMode, @PageNumberVisible, @PageTurnEffect, @VolumnKeyUsed "+
                                                        " )", conn))
            {
                dm.Parameters.AddWithValue("@pref_index", 1);
                dm.Parameters.AddWithValue("@ViewMode", BriviVik.Mgmt.ConfigValue.gPrefDevice_ViewMode_Paging);
                dm.Parameters.AddWithValue("@PageNumberVisible", BriviVik.Mgmt.ConfigValue.gPrefDevice_PageNumber_InVisible);
                dm.Parameters.AddWithValue("@PageTurnEffect", BriviVik.Mgmt.ConfigValue.gPrefDevice_PageMoveEffect_Slide);
                dm.Parameters.AddWithValue("@VolumnKeyUsed", BriviVik.Mgmt.ConfigValue.gPrefDevice_VolumnKeyUsed_MovePage);
                dm.ExecuteNonQuery();
            }
        }

        // 정기간행물 보기 Default 값 입력
        void _init_SerialBook_Pref(SQLiteConnection conn)
        {
            // Leaves Description NULL; the single default row has BookKey and BookCode both set to
            // the text 0 and is owned by UnknownOwnerId.
            using (SQLiteCommand dm = new SQLiteCommand(@"INSERT INTO  tbl_SerialBookPref (" +
                                                        "OwnerId, BookKey,  BookCode, ContentFormat, FontFace, FontSize, ContentGravity, LineSpace, ContentMargin, PageTemplate " +
                                                        ") VALUES (" +
                                                        "@OwnerId, @BookKey,  @BookCode, @ContentFormat, @FontFace, @FontSize, @ContentGravity, @LineSpace, @ContentMargin, @PageTemplate " +
                                                        " )", conn))
            {
                dm.Parameters.AddWithValue("@OwnerId", BriviVik.Mgmt.ConfigValue.UnknownOwnerId);
                // Stored as the text 0, not the integer 0, because BookKey and BookCode are TEXT
                // columns and a lookup by these keys has to compare against the string.
                dm.Parameters.AddWithValue("@BookKey", "0");
                dm.Parameters.AddWithValue("@BookCode", "0");
                dm.Parameters.AddWithValue("@ContentFormat", BriviVik.Mgmt.ConfigValue.gPrefBook_ContentFormat_Custom_Myoungjo);
                dm.Parameters.AddWithValue("@FontFace", "");
                dm.Parameters.AddWithValue("@FontSize", 5);
                dm.Parameters.AddWithValue("@ContentGravity", 0);
                dm.Parameters.AddWithValue("@LineSpace", 3);
                dm.Parameters.AddWithValue("@ContentMargin", 5);
                dm.Parameters.AddWithValue("@PageTemplate", 0);
                dm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
