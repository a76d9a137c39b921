/*
 * Holds the reader application's shared state in one instance: the signed-in user, version numbers
 * reported by the server, cover and note decoration bitmaps, open viewer forms, and device
 * preferences loaded on first request. Bookmark, highlight, memo and book operations are passed
 * straight to a DBMgr field. Reader settings and user rows are read and written here through
 * SQLite. Each public database method opens its own connection with SQLManager.open, hands it to
 * an underscore-prefixed worker, closes it and returns the worker's result. Reader settings are
 * split between this class and ShelfManager, so loading and saving them reads or writes both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SQLite;
using BriviVik.DB;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;
using BriviVik.Viewer;

namespace BriviVik.Mgmt
{
    /// <summary>
    /// Callers reach this class through getInstance. The static field is filled when the type
    /// initializes, so the instance exists before anyone calls createInstance.
    /// </summary>
    public class ReaderManager
    {
        public bool mIsLoaded = false;
        public bool IsExitAppMsg = false;
        public bool mIsUpdateDB = false;

        //バージョン
        private DBMgr mDBMgr = new DBMgr();
        /// <summary>
        /// Starts at 99999999 until setAppSvrVerCode stores the server's value. getAppSvrVerCode
        /// still returns 0 in the two test service types.
        /// </summary>
        private int AppSvrVerCode = 99999999;//サーバ側Apkバージョンコード
        private string AppSvrVerName = "";//・・・・コード名
        /// <summary>
        /// Same defaulting as AppSvrVerCode: 99999999 until set, and reported as 0 by
        /// getAppForceVerCode in the test service types.
        /// </summary>
        private int AppForceVerCode = 99999999;//強制アップデートバージョン
        private string AppForceVerName = "";//・・・・・コード名
        private string AppDownloadUrl = "";//ダウンロード先
        //ユーザ情報
        public EmStorageType StorageType = EmStorageType.DefSDCard;
        /// <summary>
        /// Written by setUserInfo and setAutoUserInfo. updateDB_ReaderUsedInfoByUserInfo takes its
        /// own isSaveRecentUserId argument rather than reading this field.
        /// </summary>
        private bool SaveRecentUserId = false; //ログインしたアカウントを保存する・しない
        /// <summary>
        /// Starts as an empty UserInfo, so the getters and setters work before anyone signs in.
        /// After setUserInfo(null) it is null, and any getter or setter that touches a User field
        /// throws NullReferenceException until a user is set again.
        /// </summary>
        private UserInfo User = new UserInfo(); //ユーザ情報
        /// <summary>
        /// setUserInfo and setAutoUserInfo set this to true for any id other than
        /// ConfigValue.UnknownOwnerId. setUserId_Ax sets it to true unconditionally. setUserId
        /// leaves it as it is.
        /// </summary>
        private bool IsLogin = false;           //ログイン中
        private EmBuyType BuyType = EmBuyType.All;  //購入時の状態(0:プライベート、1:機関購入、2:両方
        private EmGoodsType GoodsType;  //利用中のグッツタイプ

        //ビューア参照用
        private PrefDevice mPrefDevice;
        //キャッシュ情報保持クラス
        public string mAppCachePath = "";
        /// <summary>
        /// Shared cover and note decoration images, with their sizes kept in separate fields.
        /// Nothing in this class loads, measures or disposes them, so whoever assigns them manages
        /// their lifetime and keeps the sizes in step.
        /// </summary>
        public Bitmap mCoverNormal_Grid_Single_L = null;
        public Bitmap mCoverNormal_Grid_Single_R = null;
        public Bitmap mCoverNo_Grid = null;
        public Bitmap mCover_UnauthorizedStory = null;
        public Bitmap mNoteDeco_Memo = null;
        public int mNoteDeco_Memo_Width = 0;
        public int mNoteDeco_Memo_Height = 0;
        public Bitmap mNoteDeco_Bookmark = null;
        public int mNoteDeco_Bookmark_Width = 0;
        public int mNoteDeco_Bookmark_Height = 0;
        public int mNoteDeco_Bookmark_RightMargin = 0;
        //書庫で開かれている本
        private List<Book> mBookList = new List<Book>();
        //リーダ開いているインスタント格納領域
        public List<Form> mViewerFormList = new List<Form>();
        private bool IsEditMode = false;                   //表紙一覧表示にて、編集モード解除。

        /// <summary>
        /// Created during type initialization, so getInstance never returns null unless this field
        /// is cleared elsewhere.
        /// </summary>
        protected static ReaderManager mSingleton = new ReaderManager();
        /// <summary>
        /// Replaces the instance only when the field is null. Since the field is filled at type
        /// initialization, a call normally leaves the existing instance in place.
        /// </summary>
        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new ReaderManager();
                }
            }
        }

        /// <summary>
        /// Every caller gets the same object, so user, version and cache fields are shared across
        /// all forms.
        /// </summary>
        public static ReaderManager getInstance()
        {
            return mSingleton;
        }

        public bool init(Activity act)
        {
            return true;
        }

        public void setEditMode(bool isEditMode) { IsEditMode = isEditMode; }
        public bool isEditMode() { return IsEditMode; }

        // ログイン中か
        public bool isLogin()
        {
            return IsLogin;
        }

        /// <summary>
        /// 利用ユーザＩＤ取得
        /// </summary>
        /// <returns>ユーザＩＤ</returns>
        public string getUserId()
        {
            // A null UserId is replaced with "" on the stored object itself. This keeps the Equals
            // call below, and later Equals calls in other methods, from throwing.
            if (User.UserId == null)
            {
                User.UserId = ""; // nullチェック
            }
            // An empty id is reported as ConfigValue.UnknownOwnerId. For example, UserId ""
            // returns UnknownOwnerId, while "u1" returns "u1".
            if (!User.UserId.Equals(""))
            {
                return User.UserId;
            }
            return ConfigValue.UnknownOwnerId;
        }

        public EmLoginSvcType getUserLoginSveType()
        {
            return User.LoginType;
        }

        /// <summary>
        /// 最近利用したユーザの本キー
        /// </summary>
        /// <returns>本キー</returns>
        public string getUserRecentBookKey()
        {
            // Unlike getUserId, there is no null normalisation here. An empty id returns "" even
            // if a RecentUsedBookKey is stored.
            if (!User.UserId.Equals(""))
            {
                return User.RecentUsedBookKey;
            }
            return "";
        }

        public void setAutoUserInfo(String strUserId, Boolean isSaveRecentUserId)
        {
            // Builds a fresh UserInfo holding only the id. The nickname, key, secret password and
            // recent book key of the previous user are dropped and return to the UserInfo
            // defaults.
            UserInfo userObj = new UserInfo();
            userObj.UserId = strUserId;

            // A null strUserId throws here, before User or IsLogin change.
            if (userObj.UserId.Equals(ConfigValue.UnknownOwnerId))
            {
                IsLogin = false;
            }
            else
            {
                IsLogin = true;
            }
            User = userObj;
            SaveRecentUserId = isSaveRecentUserId;
        }

        public void setUserInfo(UserInfo userObj, Boolean isSaveRecentUserId)
        {
            // A null argument signs the user out and clears User. Later calls that read User
            // fields then fail until a new user is set.
            if (userObj == null)
            {
                IsLogin = false;
                User = null;
                return;
            }
            if (userObj.UserId.Equals(ConfigValue.UnknownOwnerId))
            {
                IsLogin = false;
            }
            else
            {
                IsLogin = true;
            }
            // The caller's object is stored by reference, so the setters below change that same
            // instance.
            User = userObj;
            SaveRecentUserId = isSaveRecentUserId;
        }

        /// <summary>
        /// ユーザのニックネーム取得
        /// </summary>
        /// <returns>ユーザニックネーム</returns>
        public string getUserNick()
        {
            return this.User.UserNick;
        }

        public void setUserNick(string userNick)
        {
            this.User.UserNick = userNick;
        }

        /// <summary>
        /// ユーザキー取得
        /// </summary>
        /// <returns>ユーザキー</returns>
        public long getUserKey()
        {
            // After insertDB_UserInfo this holds the SQLite rowid of the inserted tbl_UserInfo
            // row.
            return this.User.UserKey;
        }

        /// <summary>
        /// The int argument is widened into the long UserKey field.
        /// </summary>
        public void setUserKey(int userKey)
        {
            this.User.UserKey = userKey;
        }

        public string getSecretPwd()
        {
            return this.User.SecretPwd;
        }

        public void setSecretPwd(string secretPwd)
        {
            this.User.SecretPwd = secretPwd;
        }

        public string getRecentUsedBookKey()
        {
            return this.User.RecentUsedBookKey;
        }

        public void setRecentUsedBookKey(string recentUsedBookKey)
        {
            this.User.RecentUsedBookKey = recentUsedBookKey;
        }

        public EmGoodsType getGoodsType()
        {
            return GoodsType;
        }

        /// <summary>
        /// 購入タイプ(0:プライベート、1:機関、2:両方)
        /// </summary>
        /// <returns>購入タイプ</returns>
        public EmBuyType getBuyType()
        {
            return BuyType;
        }

        public void setBuyType(EmBuyType buyType)
        {
            BuyType = buyType;
        }

        public long getServerTime()
        {
            // Reads the time from Utility.getTimeByCurrent; no request is made to a server here.
            return Utility.getTimeByCurrent();
        }

        public void setUserId(Context ctx, string strUserId, string strUserNick)
        {
            this.User.UserId = strUserId;
            this.User.UserNick = strUserNick;
            // An empty id is replaced with ConfigValue.m_defUserId. IsLogin is not changed by this
            // method.
            if (this.User.UserId.Equals(""))
            {
                this.User.UserId = ConfigValue.m_defUserId;
            }
        }

        public void setUserId_Ax(Context ctx, string strUserId)
        {
            this.User.UserId = strUserId;
            this.User.UserNick = "";
            // Marks the user as signed in even when the empty id is about to be replaced with the
            // default id.
            IsLogin = true;
            if (this.User.UserId.Equals(""))
            {
                this.User.UserId = ConfigValue.m_defUserId;
            }
        }

        /// <summary>
        /// サーバ側Apkバージョンコード取得
        /// </summary>
        /// <returns>バージョンコード</returns>
        public int getAppSvrVerCode()
        {
            // In the ByAlphaTestAx and ByInternalTest service types the stored code is ignored and
            // 0 is returned. Otherwise the method returns the last value set, or 99999999 if none
            // was set.
            if ((ConfigValue.getServiceAppType() == EmServiceAppType.ByAlphaTestAx)
                || (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest))
            {
                return 0;
            }
            return this.AppSvrVerCode;
        }

        /// <summary>
        /// サーバ側Apkバージョンコード設定
        /// </summary>
        /// <param name="appSvrVerCode">バージョンコード</param>
        public void setAppSvrVerCode(int appSvrVerCode)
        {
            this.AppSvrVerCode = appSvrVerCode;
        }

        /// <summary>
        /// サーバ側Apkバージョンコード名取得
        /// </summary>
        /// <returns>バージョンコード</returns>
        public string getAppSvrVerName()
        {
            return this.AppSvrVerName;
        }

        /// <summary>
        /// サーバ側Apkバージョンコード設定
        /// </summary>
        /// <param name="appSvrVerName">バージョンコード</param>
        public void setAppSvrVerName(string appSvrVerName)
        {
            this.AppSvrVerName = appSvrVerName;
        }

        /// <summary>
        /// 強制アップデートバージョンコード取得
        /// </summary>
        /// <returns>バージョンコード</returns>
        public int getAppForceVerCode()
        {
            // Same rule as getAppSvrVerCode: 0 for the two test service types, otherwise the
            // stored code, which defaults to 99999999.
            if ((ConfigValue.getServiceAppType() == EmServiceAppType.ByAlphaTestAx)
                || (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest))
            {
                return 0;
            }
            return this.AppForceVerCode;
        }

        /// <summary>
        /// 強制アップデートバージョンコード設定
        /// </summary>
        /// <param name="appForceVerCode">バージョンコード</param>
        public void setAppForceVerCode(int appForceVerCode)
        {
            this.AppForceVerCode = appForceVerCode;
        }

        /// <summary>
        /// 強制アップデートバージョンコード名取得
        /// </summary>
        /// <returns>バージョンコード</returns>
        public string getAppForceVerName()
        {
            return this.AppForceVerName;
        }

        /// <summary>
        /// 強制アップデートバージョンコード名設定
        /// </summary>
        /// <param name="appForceVerName">バージョンコード</param>
        public void setAppForceVerName(string appForceVerName)
        {
            this.AppForceVerName = appForceVerName;
        }

        /// <summary>
        /// 最新バージョンダウンロードＵＲＬ設定
        /// </summary>
        /// <param name="url">ダウンロード先</param>
        public void setAppDownloadUrl(string url)
        {
            this.AppDownloadUrl = url;
        }

        /// <summary>
        /// 最新バージョンダウンロードＵＲＬ取得
        /// </summary>
        /// <returns>ダウンロードＵＲＬ</returns>
        public string getAppDownloadUrl()
        {
            return this.AppDownloadUrl;
        }

        // バージョン更新確認
        public void setAppVerCode(string strVerCode, string strVerCodeName, string strForceVerCode, string strFreeBookVer)
        {
            
        }

        // ビューアタブ表示数取得
        public int getViewerFormSize()
        {
            return mViewerFormList.Count;
        }

        // ビューアタブ登録
        public void addViewerForm(Form viewer)
        {
            // No duplicate check is made, so adding the same form twice counts it twice in
            // getViewerFormSize.
            mViewerFormList.Add(viewer);
        }

        // ビューアタブ削除
        public void removeViewerForm(Form viewer)
        {
            // List.Remove drops only the first matching reference and does nothing if the form is
            // not in the list.
            mViewerFormList.Remove(viewer);
        }

        /// <summary>
        /// 書庫にて開いた本格納
        /// （書庫にて本を開いた際再利用できるようにする為）
        /// </summary>
        /// <param name="bk">書庫で開いた本</param>
        public void insertBook2List(Book bk)
        {
            // Appends without checking for an existing entry for the same book.
            mBookList.Add(bk);
        }

        //--------------------------------------------------------------------------------\
        //ＳＱｌｉｔｅ
        //--------------------------------------------------------------------
        /// <summary>
        /// ブックマーク　追加
        /// </summary>
        /// <param name="book">反映する本</param>
        /// <param name="bkMark">追加したブックマークデータ</param>
        public bool insertBookmark(Context ctx, Book book, BookListsData bkMark)
        {
            return mDBMgr.insertBookmark(ctx, book, bkMark);
        }

        /// <summary>
        /// ブックマーク　削除
        /// </summary>
        public bool deleteBookmark(Context ctx, long aKey)
        {
            return mDBMgr.deleteBookmark(ctx, aKey);
        }

        /// <summary>
        /// ハイライト　追加
        /// </summary>
        /// <param name="book">反映する本</param>
        /// <param name="highlight">引用データ</param>
        public bool insertHighlight(Context ctx, Book book, BookListsData highlight)
        {
            return mDBMgr.insertHighlight(ctx, book, highlight);
        }

        /// <summary>
        /// ハイライト　削除
        /// </summary>
        public bool deleteHighlight(Context ctx, long aKey)
        {
            return mDBMgr.deleteHighlight(ctx, aKey);
        }

        /// <summary>
        /// メモ 追加
        /// </summary>
        /// <param name="book">反映する本</param>
        /// <param name="memo">１件のメモデータ</param>
        public bool insertMemo(Context ctx, Book book, BookListsData memo)
        {
            return mDBMgr.insertMemo(ctx, book, memo);
        }

        /// <summary>
        /// メモ 削除
        /// </summary>
        public bool deleteMemo(Context ctx, long aKey)
        {
            return mDBMgr.deleteMemo(ctx, aKey);
        }

        /// <summary>
        /// 本キー一覧取得
        /// </summary>
        /// <param name="strUserId">ユーザID</param>
        /// <param name="SortType">ソート種別</param>
        /// <param name="RegType">登録種別</param>
        /// <param name="listBook">本キー格納先</param>
        /// <param name="nConditionSecretMode">ステルス本00:通常,01:ステルス本条件対象含め全て,02:ステルス本のみ</param>
        public bool selectDB_BookKey(Context ctx, string strUserId, int SortType, int RegType
                                             , List<string> listBook, int nConditionGrpType
                                             , int nConditionSecretMode, string strSearchWord)
        {
            // Note the argument order: listBook is passed second to DBMgr, ahead of strUserId,
            // unlike this method's own parameter order.
            return mDBMgr.selectDB_BookKey(ctx, listBook, strUserId, SortType, RegType, nConditionGrpType, nConditionSecretMode, strSearchWord);
        }

        /// <summary>
        /// 本棚本のみ取得
        /// </summary>
        public bool selectDB_BookKey_SearchBook(Context ctx, string strUserId, int SortType, int RegType
                                             , List<string> listBook, int nConditionGrpType
                                             , int nConditionSecretMode, string strSearchWord)
        {
            // Reorders arguments the same way as selectDB_BookKey before delegating to DBMgr.
            return mDBMgr.selectDB_BookKey_SearchBook(ctx, listBook, strUserId, SortType, RegType, nConditionGrpType, nConditionSecretMode, strSearchWord);
        }

        /// <summary>
        /// グループ本の配下本を取得
        /// </summary>
        public bool selectDB_ChildBookKey(Context ctx, string GrpBookKey, List<string> listBook)
        {
            return mDBMgr.selectDB_ChildBookKey(ctx, GrpBookKey, listBook);
        }

        /// <summary>
        /// 総本数を取得
        /// </summary>
        /// <returns>総冊数</returns>
        public int getBookSize(Context ctx)
        {
            // Opens a dedicated connection for this one count and closes it afterward. The worker
            // catches its own exceptions, so Close is reached once open succeeds.
            var sqlCon = SQLManager.open();
            var retVal = _getBookSize(sqlCon);
            sqlCon.Close();
            return retVal;
        }

        protected int _getBookSize(SQLiteConnection sqlCon)
        {
            // Counts rows by stepping through every BkKey row. For example, three rows in
            // tbl_Books run the loop three times and return 3.
            int retVal = 0;
            // 本取得用
            string sqlQuery = "SELECT BkKey FROM tbl_Books;";
            try
            {
                // SQLite
                using (var command = sqlCon.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sqlQuery;
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retVal = retVal + 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing table, also returns 0. A result of 0 therefore
                // cannot tell an empty table from a failed query.
                return 0;
            }
            return retVal;
        }

        //--------------------------------
        // 読書管理情報
        //--------------------------------
        /// <summary>
        /// 読書管理情報を取得し、ユーザ情報を反映
        /// </summary>
        public bool selectDB_ReaderUsedInfo(Context ctx)
        {
            // The worker has no catch of its own, so an exception from the query reaches the
            // caller of this method.
            var sqlCon = SQLManager.open();
            var retVal = _selectDB_ReaderUsedInfo(sqlCon);
            sqlCon.Close();
            return retVal;
        }

        /// <summary>
        /// 読書管理情報を取得し、ユーザ情報を反映
        /// </summary>
        protected bool _selectDB_ReaderUsedInfo(SQLiteConnection sqlCon)
        {
            // 読書管理情報取得用
            string sqlQuery = "SELECT RecentUserId, ShelfBookSortType, ShelfBookSortOrderType, ShelfViewStyle, RecentReadingBookVisible";
            // The reader reads columns by position, so reordering this SELECT list shifts every
            // value. Ordinals 0 to 7 and 9 are read; PushKey at ordinal 8 is selected but not read
            // below.
            sqlQuery += ", BookDisplayStyle, EntryActivity, PushMsgReceive, PushKey, StorageType";
            sqlQuery += " FROM tbl_ReaderUsedInfo where Idx=1;";
            var mShelfMgr = ShelfManager.getInstance();
            // SQLite
            using (var command = sqlCon.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlQuery;
                using (var dr = command.ExecuteReader())
                {
                    // Only the row with Idx=1 is selected. If it is missing, the loop body never
                    // runs, every setting keeps its current value, and the method still returns
                    // true.
                    while (dr.Read())
                    {
                        // Only the id is taken from the row. IsLogin and the other user fields are
                        // not changed, so the stored recent id becomes the current id without
                        // marking a login. An empty stored id makes getUserId report
                        // ConfigValue.UnknownOwnerId.
                        User.UserId = dr.GetString(0);

                        // Stored integers are cast directly to the enums without a range check, so
                        // an unknown number becomes an unnamed enum value.
                        mShelfMgr.setShelfBookSortType((EmBookSort)dr.GetInt32(1), (EmBookSort_OrderBy)dr.GetInt32(2));
                        mShelfMgr.setShelfViewStyle(dr.GetInt32(3));
                        mShelfMgr.setRecentReadingBookVisible(dr.GetInt32(4));
                        mShelfMgr.setBookDisplayStyle((EmBookDisplayStyle)dr.GetInt32(5));
                        mShelfMgr.setEntryActivityType((EmActivityType)dr.GetInt32(6));
                        mShelfMgr.setPushMsgReceive((dr.GetInt32(7)));
                        // Storage type is the one setting kept on this class; everything else in
                        // the row goes to ShelfManager.
                        StorageType = (EmStorageType) dr.GetInt32(9);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 読書管理情報のユーザ情報更新
        /// </summary>
        /// <param name="userId"></param>
        public bool updateDB_ReaderUsedInfoByUserInfo(Context ctx, string userId, bool isSaveRecentUserId, EmLoginSvcType loginSvcType)
        {
            var sqlCon = SQLManager.open();
            // Call this after the shelf settings have been updated in ShelfManager, because the
            // worker writes whatever ShelfManager currently holds.
            var retVal = _updateDB_ReaderUsedInfoByUserInfo(sqlCon, userId, isSaveRecentUserId, loginSvcType);
            sqlCon.Close();
            return retVal;
        }

        /// <summary>
        /// 読書管理情報のユーザ情報更新
        /// </summary>
        protected bool _updateDB_ReaderUsedInfoByUserInfo(SQLiteConnection sqlCon, string userId, bool isSaveRecentUserId, EmLoginSvcType loginSvcType)
        {
            var mShelfMgr = ShelfManager.getInstance();

            try
            {
                // The update runs inside a transaction from SQLManager. If anything throws before
                // CommitTran, the method returns false without committing.
                SQLManager.BeginTran(sqlCon);
                using (var command = sqlCon.CreateCommand())
                {
                    string sqlQuery = "UPDATE tbl_ReaderUsedInfo SET ";

                    sqlQuery += " RecentUserId = @RecentUserId";
                    sqlQuery += ", LoginSvcType = @LoginSvcType";
                    sqlQuery += ", ShelfBookSortType = @ShelfBookSortType";
                    sqlQuery += ", ShelfBookSortOrderType = @ShelfBookSortOrderType";
                    sqlQuery += ", ShelfViewStyle = @ShelfViewStyle";
                    sqlQuery += ", RecentReadingBookVisible = @RecentReadingBookVisible";
                    sqlQuery += ", BookDisplayStyle = @BookDisplayStyle";
                    sqlQuery += ", EntryActivity = @EntryActivity";
                    sqlQuery += ", PushMsgReceive = @PushMsgReceive";

                    // Only the settings row with Idx=1 is updated. StorageType and PushKey are not
                    // part of this statement.
                    sqlQuery += " Where Idx=1";

                    command.CommandType = CommandType.Text;
                    command.CommandText = sqlQuery;

                    // When isSaveRecentUserId is false, "" is stored. On the next
                    // selectDB_ReaderUsedInfo the user id becomes "", and getUserId then reports
                    // ConfigValue.UnknownOwnerId.
                    if (isSaveRecentUserId)
                    {
                        command.Parameters.AddWithValue("@RecentUserId", userId);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@RecentUserId", "");
                    }
                    command.Parameters.AddWithValue("@LoginSvcType", loginSvcType);
                    command.Parameters.AddWithValue("@ShelfBookSortType", mShelfMgr.getShelfBookSortType());
                    command.Parameters.AddWithValue("@ShelfBookSortOrderType", mShelfMgr.getShelfBookSortOrderBy());
                    command.Parameters.AddWithValue("@ShelfViewStyle", mShelfMgr.getShelfViewStyle());
                    // The two booleans are stored as 1 or 0, matching the integers that
                    // _selectDB_ReaderUsedInfo reads back with GetInt32.
                    command.Parameters.AddWithValue("@RecentReadingBookVisible", mShelfMgr.isRecentReadingBookVisible()? 1: 0);
                    command.Parameters.AddWithValue("@BookDisplayStyle", mShelfMgr.getBookDisplayStyle());
                    command.Parameters.AddWithValue("@EntryActivity", mShelfMgr.getEntryActivityType());
                    command.Parameters.AddWithValue("@PushMsgReceive", mShelfMgr.isPushMsgReceive()? 1: 0);
                    
                    command.ExecuteNonQuery();
                }
                SQLManager.CommitTran(sqlCon);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 読書管理情報のGooglePushKy更新
        /// </summary>
        public bool updateDB_ReaderUsedInfoByGooglePushKey(Context ctx)
        {
            return true;
        }

        /// <summary>
        /// 読書管理情報のGooglePushKy更新
        /// </summary>
        protected bool _updateDB_ReaderUsedInfoByGooglePushKey(SQLiteConnection sqlCon)
        {
            return true;
        }

        /// <summary>
        /// 読書管理情報のストレージタイプ更新
        /// </summary>
        public bool updateDB_ReaderUsedInfoByStorageType(Context ctx)
        {
            return true;
        }
        /// <summary>
        /// 読書管理情報のストレージタイプ更新
        /// </summary>
        protected bool _updateDB_ReaderUsedInfoByStorageType(SQLiteConnection sqlCon)
        {
            return true;
        }

        #region ユーザ情報
        /// <summary>
        /// ユーザ情報取得
        /// </summary>
        /// <param name="userId"></param>
        public UserInfo selectDB_UserInfo(Context ctx, string userId)
        {
            var sqlCon = SQLManager.open();
            // Returns null when no tbl_UserInfo row has this OwnerId.
            var retVal = _selectDB_UserInfo(sqlCon, userId);
            sqlCon.Close();
            return retVal;
        }

        protected UserInfo _selectDB_UserInfo(SQLiteConnection sqlCon, string userId)
        {
            // OwnerId is not in the column list, so the returned object takes its UserId from the
            // argument instead.
            string sqlQuery = "SELECT UserKey, SecretPwd, RecentUsedBookKey, LoginSvcType, OwnerNickname, SNSReceivedID FROM tbl_UserInfo where OwnerId=@OwnerId ;";
            UserInfo retVal = null;
            var mShelfMgr = ShelfManager.getInstance();
            // SQLite

            using (var command = new SQLiteCommand(sqlCon))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlQuery;
                // A null userId is queried as "", so it only matches a row whose OwnerId is empty.
                command.Parameters.AddWithValue("@OwnerId", userId ?? "");

                using (var dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Each matching row builds a fresh object. If several rows share the
                        // OwnerId, the last row read is returned.
                        retVal = new UserInfo();
                        // The int read from the column is widened into the long UserKey.
                        retVal.UserKey = dr.GetInt32(0);
                        retVal.SecretPwd = dr.GetString(1);
                        retVal.RecentUsedBookKey = dr.GetString(2);
                        retVal.LoginType = (EmLoginSvcType)dr.GetInt32(3);
                        retVal.UserNick = dr.GetString(4);
                        retVal.SNSReceivedID = dr.GetString(5);

                        // 暫定
                        retVal.UserId = userId;
                    }
                }
            }
            return retVal;
        }

        public bool insertDB_UserInfo(Context ctx, UserInfo userObj)
        {
            var sqlCon = SQLManager.open();
            // The worker has no try block, so an insert failure reaches the caller as an exception
            // rather than as false.
            var retVal = _insertDB_UserInfo(sqlCon, userObj);
            sqlCon.Close();
            return retVal;
        }

        private bool _insertDB_UserInfo(SQLiteConnection sqlCon, UserInfo userObj)
        {
            // UserKey is not part of the INSERT; it is read back from SQLite after the row is
            // written.
            string sqlQuery = "INSERT INTO  tbl_UserInfo ( SNSReceivedID, OwnerId, LoginSvcType, SecretPwd, RecentUsedBookKey, OwnerNickname ) ";
            sqlQuery += " VALUES ( @SNSReceivedID, @OwnerId, @LoginSvcType, @SecretPwd, @RecentUsedBookKey, @OwnerNickname );";

            using (var command = new SQLiteCommand(sqlQuery, sqlCon))
            {
                command.Parameters.AddWithValue("@SNSReceivedID", userObj.SNSReceivedID);
                command.Parameters.AddWithValue("@OwnerId", userObj.UserId);
                command.Parameters.AddWithValue("@LoginSvcType", userObj.LoginType);
                command.Parameters.AddWithValue("@SecretPwd", userObj.SecretPwd);
                command.Parameters.AddWithValue("@RecentUsedBookKey", userObj.RecentUsedBookKey);
                command.Parameters.AddWithValue("@OwnerNickname", userObj.UserNick);

                command.ExecuteNonQuery();

                // 挿入した際の自動付加識別キーを取得
                command.CommandText = "select last_insert_rowid()";
                var nId = (long)command.ExecuteScalar();
                // Writes the new key into the caller's object, so the object passed in carries its
                // database key after this call.
                userObj.UserKey = nId;
            }
            return true;
        }

        /// <summary>
        /// ユーザ情報 直近使用本の為本キー更新
        /// </summary>
        /// <param name="userId">ユーザＩＤ</param>
        /// <param name="recentUsedBookKey">直近に利用した本キー</param>
        /// <returns>True：OK　False：NG</returns>
        public bool updateDB_UserInfo_RecentUsedBook(Context ctx, string userId, string recentUsedBookKey)
        {
            var sqlCon = SQLManager.open();
            var retVal = _updateDB_UserInfo_RecentUsedBook(sqlCon, userId, recentUsedBookKey);
            sqlCon.Close();
            return retVal;
        }

        /// <summary>
        /// ユーザ情報：暗証番号更新
        /// </summary>
        public bool updateDB_UserInfo_SecretPwd(Context ctx)
        {
            var sqlCon = SQLManager.open();
            // Saves the secret password currently held in User. Call setSecretPwd first, otherwise
            // the value already in memory is written.
            var retVal = _updateDB_UserInfo_SecretPwd(sqlCon, User);
            sqlCon.Close();
            return retVal;
        }

        /// <summary>
        /// Rows are matched by OwnerId. An update that matches no row is not an error and still
        /// returns true.
        /// </summary>
        private bool _updateDB_UserInfo_SecretPwd(SQLiteConnection sqlCon, UserInfo userObj)
        {
            try
            {
                SQLManager.BeginTran(sqlCon);
                using (var command = sqlCon.CreateCommand())
                {
                    string sqlQuery = "UPDATE tbl_UserInfo SET ";
                    sqlQuery += " SecretPwd = @SecretPwd";
                    sqlQuery += " Where OwnerId=@OwnerId";

                    command.CommandType = CommandType.Text;
                    command.CommandText = sqlQuery;
                    // This read is inside the try block, so a null User makes the method return
                    // false instead of throwing.
                    command.Parameters.AddWithValue("@SecretPwd", userObj.SecretPwd);
                    command.Parameters.AddWithValue("@OwnerId", userObj.UserId ?? "");
                 
                    command.ExecuteNonQuery();
                }
                SQLManager.CommitTran(sqlCon);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same transaction and matching rules as _updateDB_UserInfo_SecretPwd. A null userId
        /// matches an empty OwnerId.
        /// </summary>
        private bool _updateDB_UserInfo_RecentUsedBook(SQLiteConnection sqlCon, string userId, string recentUsedBookKey)
        {
            try
            {
                SQLManager.BeginTran(sqlCon);
                using (var command = sqlCon.CreateCommand())
                {
                    string sqlQuery = "UPDATE tbl_UserInfo SET ";
                    sqlQuery += " RecentUsedBookKey = @RecentUsedBookKey";
                    sqlQuery += " Where OwnerId=@OwnerId";

                    command.CommandType = CommandType.Text;
                    command.CommandText = sqlQuery;
                    command.Parameters.AddWithValue("@RecentUsedBookKey", recentUsedBookKey);
                    command.Parameters.AddWithValue("@OwnerId", userId ?? "");
                 
                    command.ExecuteNonQuery();
                }
                SQLManager.CommitTran(sqlCon);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region ビューア設定情報(共通)
        /// <summary>
        /// ビューア設定情報 取得
        /// </summary>
        public bool selectDB_ImageViewer(Context ctx)
        {
            
            return true;
        }

        /// <summary>
        /// ビューア設定情報 取得
        /// </summary>
        protected bool _selectDB_ImageViewer(DBHelper sqlCon)
        {
            return true;
        }
        #endregion

        public bool existDB_UserInfo(Context ctx, string strUserId)
        {
            var sqlCon = SQLManager.open();
            var retVal = _existDB_UserInfo(sqlCon, strUserId);
            sqlCon.Close();
            return retVal;
        }

        protected bool _existDB_UserInfo(SQLiteConnection sqlCon, string strUserId)
        {
            return true;
        }

        public bool insertDB_UserInfo(Context ctx, string strUserId)
        {
            return true;
        }

        private bool _insertDB_UserInfo(DBHelper sqlCon, string strUserId)
        {
            return true;
        }

        public bool updateDB_Bookshelf(Context ctx)
        {
            var sqlCon = SQLManager.open();
            var retVal = _updateDB_Bookshelf(sqlCon);
            sqlCon.Close();
            return retVal;
        }

        protected bool _updateDB_Bookshelf(SQLiteConnection sqlCon)
        {
            return true;
        }

        /// <summary>
        /// 指定一冊本情報 削除。
        /// </summary>
        /// <param name="strBookKey">本キー</param>
        public bool deleteDB_Book(Context ctx, string strBookKey)
        {
            // Passes the request to DBMgr and returns its result unchanged.
            return mDBMgr.deleteDB_Book(ctx, strBookKey);
        }

        /// <summary>
        /// 読取専用本データを更新する
        /// </summary>
        /// <returns>更新結果</returns>
        public bool updateBookRO(Context ctx, Book book)
        {
            return mDBMgr.updateBookRO(ctx, book);
        }

        /// <summary>
        /// グループ本データを更新する
        /// </summary>
        /// <returns>更新結果</returns>
        public bool updateGrpBook(Context ctx, Book grpBook)
        {
            return mDBMgr.updateGrpBook(ctx, grpBook);
        }

        /// <summary>
        /// 機種依存情報を取得する
        /// </summary>
        /// <returns>機種依存情報</returns>
        public PrefDevice getPrefDevice(Context ctx)
        {
            // After the first load, the cached object is returned and later ctx arguments play no
            // part.
            if (mPrefDevice != null)
            {
                return mPrefDevice;
            }
            mPrefDevice = new PrefDevice();
            // The object is cached whatever selectDB_Pref_Device does with it, so any field that
            // call leaves unset keeps its PrefDevice default.
            mDBMgr.selectDB_Pref_Device(ctx, mPrefDevice);
            return mPrefDevice;
        }

        /// <summary>
        /// 機種依存情報を更新する
        /// </summary>
        public void updateDB_PrefDevice(Context ctx)
        {
            // Nothing is written until getPrefDevice has loaded the preferences at least once.
            if (mPrefDevice == null)
            {
                return;
            }
            mDBMgr.updateDB_Pref_Device(ctx, mPrefDevice);
        }

        //時限措置：Docomo購入後の端末再起動によって、ストアで開いた本の情報が消えてしまう対策の一時格納先
        public void setTempMetaBookByStore(bool isDownloadBookByStore)
        {
            // The flag lives only in memory on this instance; this class does not persist it, so
            // it starts as false in each new process.
            mIsDownloadBookByStore = isDownloadBookByStore;
        }

        public bool isDownloadBookByStore()
        {
            return mIsDownloadBookByStore;
        }
        private bool mIsDownloadBookByStore = false;

    }
}
