/*
 * Starts the reader as a single instance, reads an optional launch argument that can switch the
 * configured service type, prepares paths, the local database and shared managers, then runs one
 * chain of forms chosen by that type. In the argument-driven modes it loads the user's shelf and
 * books, fetches one book from the server, registers or refreshes it and shows a download form if
 * needed. It then hands the book to openBook, which derives a password, decrypts and unpacks the
 * EPUB and shows the viewer. When the forms close, the temporary reading folder is emptied.
 */
namespace BriviVik
{
    using System;
    using System.Windows.Forms;

    using BriviVik.DB;
    using BriviVik.Html.Rendering;
    using BriviVik.Intro;
    using BriviVik.Libs.Allebex.DRM;
    using BriviVik.Mgmt;
    using BriviVik.Mgmt.Books;
    using BriviVik.Mgmt.Shelf;
    using BriviVik.Preference;
    using BriviVik.Protocol;
    using BriviVik.Shelf;
    using BriviVik.Test;
    using BriviVik.Viewer;

    /// <summary>
    /// 프로그램 시작점
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 주 진입점
        /// </summary>
        /// <param name="args">인수</param>
        [STAThread]
        static void Main(string[] args)
        {
            bool isCreatedMutex = false;
            // The mutex is named system-wide and requested with initial ownership; isCreatedMutex
            // comes back false when that name already exists, which is how a second launch is
            // detected.
            var mutex = new System.Threading.Mutex(true, "EvnerenPCViewer", out isCreatedMutex);
            
            if (!isCreatedMutex)
            {
                MessageBox.Show("예시북스 PC 뷰어가 이미 실행중입니다.", "중복실행", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // No message loop is running yet, so the return below is what actually ends this
                // second process.
                Application.Exit();
                return;
            }

            String uid = "";
            String otp = "";
            String ax_bookcode = "";
            String param = "";

            try
            {
                // With no arguments this indexing throws, and the catch turns that into a null
                // param, so the argument parsing below is skipped.
                param = args[0];
            }
            catch (Exception)
            {
                param = null;
            }

            if ((param != null) && (!param.Equals("")))
            {
                int first_colonNdx = param.IndexOf(":");
                // The tag is the lower-cased text before the first colon. Without a colon IndexOf
                // gives -1, Math.Max makes the length 0, and the empty tag matches neither
                // accepted tag, so the launch returns. For example, "RomanPCEpubLoad:x?uid=a"
                // yields "romanpcepubload".
                String paramTag = param.Substring(0, Math.Max(first_colonNdx, 0)).ToLower();
                // An argument is accepted only when the configured type and the tag agree: ByUser
                // becomes ByUserAx and ByInternalTest becomes ByAlphaTestAx. Any other type, or a
                // tag that does not match, ends the program without showing a form.
                if (ConfigValue.getServiceAppType() == EmServiceAppType.ByUser)
                {
                    if (paramTag.Equals("romanpcepubload"))
                    {
                        ConfigValue.setServiceAppType(EmServiceAppType.ByUserAx);
                    }
                    else
                    {
                        return;
                    }
                }
                else if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest)
                {
                    if (paramTag.Equals("romanpcepubloadeditor"))
                    {
                        ConfigValue.setServiceAppType(EmServiceAppType.ByAlphaTestAx);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }

                int second_questionNdx = param.IndexOf("?");
                // Everything after the first '?' is kept. If there is no '?', IndexOf gives -1 and
                // the substring starts at 0, so the whole argument is tokenised.
                param = param.Substring(second_questionNdx + 1, param.Length - (second_questionNdx + 1));
                
                foreach (String strToken in Utility.parseTokenStringByAmpersand(param))
                {
                    if (strToken.IndexOf("uid=") == 0)
                    {
                        // The token must start with "uid="; the 4 skipped characters are that
                        // prefix. Only the uid is URL-decoded, while otp and bookcode are used as
                        // they appear.
                        uid = strToken.Substring(4, strToken.Length - 4);
                        uid = Calrorex.urlDecode(uid);
                    }
                    else if (strToken.IndexOf("otp=") == 0)
                    {
                        otp = strToken.Substring(4, strToken.Length - 4);
                    }
                    else if (strToken.IndexOf("bookcode=") == 0)
                    {
                        // 9 is the length of the "bookcode=" prefix. A key that appears more than
                        // once keeps its last value, and unknown tokens are ignored.
                        ax_bookcode = strToken.Substring(9, strToken.Length - 9);
                    }
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest
                || ConfigValue.getServiceAppType() == EmServiceAppType.ByTest)
            {
                // In the two test types the preference form runs first. Startup continues once it
                // closes, and the paths are initialised again below.
                ConfigPath.initPath();
                Application.Run(new PreferenceForm());
            }

            ConfigPath.initPath();

            // DB 기반구조 구동
            if (SQLManager.createDB())
            {
                var dbcon = SQLManager.open();
                var dbHelper = new DBHelper();
                dbHelper.Create(dbcon);
                dbcon.Close();
            }

            // Failures while loading reader info, fonts or colour names are swallowed, so startup
            // goes on with whatever was loaded.
            try
            {
                ReaderManager.getInstance().selectDB_ReaderUsedInfo(null);
                FontManager.getInstance().init();
                ColorManager.getInstance().initKnownedColorName();
            }
            catch (Exception)
            {
            }

            if (ConfigValue.getServiceAppType() == EmServiceAppType.ByUser)
            {
                var introForm = new IntroForm();
                Application.Run(introForm);
                // IsAppUpdate -1 means nothing more is run. 1 runs the update form and 0 runs the
                // shelf; any other value also runs nothing.
                if (introForm.IsAppUpdate != (-1))
                {
                    if (introForm.IsAppUpdate == 1)
                    {
                        var appUpdate = new AppUpdateForm();
                        Application.Run(appUpdate);
                    }
                    else if (introForm.IsAppUpdate == 0)
                    {
                        var shelfForm = new ShelfForm();
                        Application.Run(shelfForm);
                    }
                }
            }
            else if (ConfigValue.getServiceAppType().Equals(EmServiceAppType.ByUserAx))
            {
                var readerMgr = ReaderManager.getInstance();
                var shelfMgr = ShelfManager.getInstance();

                // The user id is set before ConfigPath.initPath receives the uid, so later shelf
                // and book paths refer to this user.
                readerMgr.setUserId_Ax(null, uid);
                ConfigPath.initPath(null, uid);

                var shelfMgrAx = ShelfManager.getInstance();
                shelfMgrAx.selectDB_Shelf(null, uid);

                // A user with no shelves gets a default shelf, stored both in the database and at
                // index 0 of the in-memory list.
                if (shelfMgrAx.getShelfSize() == 0)
                {
                    // 서재에서 자동으로 기본서재 등록
                    var shelf_Info = new ShelfInfo(EmShelfType.Default, "기본서재");
                    shelfMgrAx.insertDB_Shelf(null, uid, shelf_Info);
                    shelfMgrAx.insertShelf(0, shelf_Info);
                }

                var bkPool = BookPool.getInstance();
                // The in-memory pool is cleared and then refilled from the database for this uid
                // only.
                bkPool.deleteAllBook();
                bkPool.selectDB_Book(null, uid);

                var request = new RequestDownloadbookInfoByOtpPrcl(uid, ax_bookcode, otp);
                // A null result means the OTP request produced no book. The message is shown and
                // control falls through to the cleanup at the end of Main.
                var axBk = request.action();
                
                if (axBk == null)
                {
                    MessageBox.Show("해당 도서의 열람에 실패했습니다. 다시 시도해 주세요.\n\n문제가 지속적으로 발생하면 관리자에게 문의주세요.", "::: 도서 열람 :::");
                }
                else
                {
                    // A book whose file is already registered opens at once. Other book statuses
                    // open only when the download status is error or ready; in any other case
                    // nothing is opened.
                    if (EmBookStatus.Book_File_Reged == axBk.getBookStatus())
                    {
                        openBook(bkPool, readerMgr, axBk);
                    }
                    else if ((EmBookDownloadStatus.download_error == axBk.getBookDownloadStatus()) ||
                        (EmBookDownloadStatus.download_ready == axBk.getBookDownloadStatus()))
                    {
                        // Status values below Book_Metadata_Reg_Done mean the book's metadata is
                        // not registered yet. It is registered and its thumbnail copied first.
                        // Otherwise only the rights-object data is refreshed from the server and saved.
                        if ((int)axBk.getBookStatus() < (int)EmBookStatus.Book_Metadata_Reg_Done)
                        {
                            // The status moves from Ready to Done around the metadata registration
                            // and is saved. After the download is marked as started and the
                            // thumbnail is copied, it is saved again.
                            axBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Ready);
                            ImportBook.regMetaBookItem(null, axBk, readerMgr.StorageType, Utility.getTimeByCurrent(), BookPool.getInstance(), readerMgr.getUserId());
                            axBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);
                            bkPool.updateDB_BookStatus(null, axBk);

                            axBk.setBookDownloadStatus(EmBookDownloadStatus.download_start);
                            Utility.copyFile(axBk.BkThumbTempPath, axBk.BkThumbPath);
                            axBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);
                            bkPool.updateDB_BookStatus(null, axBk);
                        }
                        else
                        {
                            axBk.setBookDownloadStatus(EmBookDownloadStatus.download_start);
                            
                            
                            var requestBkInfo = new RequestBookInfoPrcl(axBk, readerMgr.getUserId(), axBk.getBookCode());
                            requestBkInfo.action();
                            // The rights-object data just refreshed by RequestBookInfoPrcl is
                            // written back, so openBook reads the current ROKey.
                            bkPool.updateDB_BookRO(null, axBk);
                        }

                        var viewerForm = new DownloadBookForm(axBk);
                        // The download form runs as its own modal loop, and the book is opened
                        // after it closes.
                        Application.Run(viewerForm);

                        openBook(bkPool, readerMgr, axBk);
                    }
                }
            }
            else if (ConfigValue.getServiceAppType().Equals(EmServiceAppType.ByAlphaTestAx))
            {
                var readerMgr = ReaderManager.getInstance();
                var shelfMgr = ShelfManager.getInstance();

                readerMgr.setUserId_Ax(null, uid);
                ConfigPath.initPath(null, uid);

                var shelfMgrAx = ShelfManager.getInstance();
                shelfMgrAx.selectDB_Shelf(null, uid);

                if (shelfMgrAx.getShelfSize() == 0)
                {
                    // 서재에서 자동으로 기본서재 등록
                    var shelf_Info = new ShelfInfo(EmShelfType.Default, "기본서재");
                    shelfMgrAx.insertDB_Shelf(null, uid, shelf_Info);
                    shelfMgrAx.insertShelf(0, shelf_Info);
                }

                var bkPool = BookPool.getInstance();
                bkPool.deleteAllBook();
                bkPool.selectDB_Book(null, uid);

                // The alpha-test request takes no OTP. It also reports whether the book file
                // exists, and that flag is checked before any download.
                var request = new RequestOneBkInfoByAlphaTest(uid, ax_bookcode);
                var axBk = request.action();

                if (axBk == null)
                {
                    MessageBox.Show("해당 도서의 열람에 실패했습니다. 다시 시도해 주세요.\n\n문제가 지속적으로 발생하면 관리자에게 문의주세요.", "::: 도서 열람 :::");
                }
                else if (!request.RValue_ExistBookFile)
                {
                    MessageBox.Show("해당 도서파일이 존재하지 않습니다.", "::: 도서 열람 :::");
                }
                else
                {
                    if (EmBookStatus.Book_File_Reged == axBk.getBookStatus())
                    {
                        openBook(bkPool, readerMgr, axBk);
                    }
                    else if ((EmBookDownloadStatus.download_error == axBk.getBookDownloadStatus()) ||
                        (EmBookDownloadStatus.download_ready == axBk.getBookDownloadStatus()))
                    {
                        if ((int)axBk.getBookStatus() < (int)EmBookStatus.Book_Metadata_Reg_Done)
                        {
                            axBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Ready);
                            ImportBook.regMetaBookItem(null, axBk, readerMgr.StorageType, Utility.getTimeByCurrent(), BookPool.getInstance(), readerMgr.getUserId());
                            axBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);
                            bkPool.updateDB_BookStatus(null, axBk);

                            axBk.setBookDownloadStatus(EmBookDownloadStatus.download_start);
                            Utility.copyFile(axBk.BkThumbTempPath, axBk.BkThumbPath);
                            axBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);
                            bkPool.updateDB_BookStatus(null, axBk);
                        }
                        else
                        {
                            // Unlike the OTP flow, this branch only marks the download as started
                            // and does not refresh the rights-object data.
                            axBk.setBookDownloadStatus(EmBookDownloadStatus.download_start);
                        }

                        var viewerForm = new DownloadBookForm(axBk);
                        Application.Run(viewerForm);
                        openBook(bkPool, readerMgr, axBk);
                    }
                }
            }
            else if (ConfigValue.getServiceAppType().Equals(EmServiceAppType.ByInternalTest))
            {
                var introForm = new IntroForm();
                Application.Run(introForm);
                if (introForm.IsAppUpdate != (-1))
                {
                    if (introForm.IsAppUpdate == 1)
                    {
                        var appUpdate = new AppUpdateForm();
                        Application.Run(appUpdate);
                    }
                    else if (introForm.IsAppUpdate == 0)
                    {
                        var shelfForm = new ShelfForm();
                        Application.Run(shelfForm);
                    }
                }
            }
            else if (ConfigValue.getServiceAppType().Equals(EmServiceAppType.ByTest))
            {
                var testForm = new TestForm();
                Application.Run(testForm);
            }
            else
            {
                // An unknown service type returns here, so the cleanup below does not run.
                return;
            }

            // The temporary reading folder is emptied after whichever flow ran. The trailing
            // backslash marks the path as a directory for deleteFileAll.
            Utility.deleteFileAll(ConfigPath.AppBookReadPath + "\\");
            // The mutex stays reachable until this point, so it is not collected and released
            // while forms are still running.
            GC.KeepAlive(mutex);
        }

        /// <summary>
        /// Opens an already downloaded book. It selects the book, loads its cover and stored data,
        /// derives the password for the book's rights object according to the service type,
        /// decrypts the EPUB to a separate file and unpacks it. Only after all of that succeeds
        /// does it run the viewer modally.
        /// </summary>
        private static void openBook(BookPool bkPool, ReaderManager readerMgr, Book axBk)
        {
            bkPool.setSelectedBook(axBk);
            axBk.IsOpendBook = true;

            axBk.loadCover();
            bkPool.selectDB_BookDatas(null, axBk);

            String pwd = "";
            if (ConfigValue.getServiceAppType() == EmServiceAppType.ByUserAx)
            {
                // A logged-in ByUserAx user decrypts ROKey with a rights key built from the book's
                // owner id; otherwise a fixed key literal is used instead.
                if (readerMgr.isLogin())
                {
                    var rightKey = Calrorex.getRightsKey("", EmBookFileType.EPUB, axBk.getOwnerId());
                    pwd = Calrorex.Decrypt(axBk.ROKey, rightKey);
                }
                else
                {
                    pwd = Calrorex.Decrypt(axBk.ROKey, "romanFreeXXXXXXXXXXXXXXXXXXXXXXX");
                }
            }
            else if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest)
            {
                // In ByInternalTest the stored ROKey is used directly as the password, with no
                // decryption. Types not listed here leave pwd empty.
                pwd = axBk.ROKey;
            }
            else if (ConfigValue.getServiceAppType() == EmServiceAppType.ByAlphaTestAx)
            {
                var rightKey = Calrorex.getRightsKey("", EmBookFileType.EPUB, axBk.getOwnerId());
                pwd = Calrorex.Decrypt(axBk.ROKey, rightKey);
            }

            // The local EPUB is decrypted into the security file path. A false result shows the
            // DRM error message and no viewer.
            var result = Calrorex.DecryptFile(axBk.getEpubFileLocalPath(), axBk.getEpubFileSecurityFilePath(), pwd);
            if (result)
            {
                // The decrypted archive is unpacked into the security location, which is where the
                // viewer is expected to read the book from.
                ImportBook.unzipFolder(axBk.getEpubFileSecurityFilePath(), axBk.getEpubFileSecurityLocation(), "", false);
                Application.Run(new EpubViewerForm(null, axBk));
            }
            else
            {
                MessageBox.Show("해당 도서의 DRM에 문제가 발생했습니다.\n\n관리자에게 문의주세요.", "::: 도서 열기 :::");
            }
        }
    }
}
