/*
 * Shows a small fixed window with no control box that downloads one book's encrypted EPUB to a
 * temp folder, decrypts it with a key chosen by service type and login state, registers it in the
 * book pool and then closes itself. The constructor decides which completion handlers run: the
 * book-only constructor wires the _Ax handlers, and the five-argument constructor wires the plain
 * handlers and records the parent window's bounds. On Load the form positions itself and starts
 * the UcProgressCtrl, which runs the UcData job and raises JobCompleted. The completion handler
 * marshals to the UI thread, sets the book's download status and closes the form on every path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

using BriviVik.Mgmt;
using BriviVik.Mgmt.ImportExport;
using BriviVik.Mgmt.Books;
using BriviVik.Libs.Allebex.DRM;

namespace BriviVik.Shelf
{
    /// <summary>
    /// 도서를 다운로드한다.
    /// </summary>
    public partial class DownloadBookForm : Form
    {
        /// <summary>
        /// Book being downloaded. Both init methods and both completion handlers dereference it,
        /// and the parameterless constructor leaves it null.
        /// </summary>
        Book mBk = null;
        /// <summary>
        /// Download job handed to the progress control. The completion handlers set it to null once
        /// they have consumed its result, and its null check routes a handler straight to the
        /// failure tail.
        /// </summary>
        UcData mDownloadBoolProc = null;
        UcProgressCtrl mProgressCtrl;
        /// <summary>
        /// Cleared on the failure paths of the completion handlers for the caller to read after the
        /// form closes.
        /// </summary>
        public bool mResultOk = false;

        string mTempDownloadFilePath = "";

        /// <summary>
        /// Starts at RC_InitCode and is copied from the job's result code when the download itself
        /// did not finish.
        /// </summary>
        public EM_ResultCode mResultCode = EM_ResultCode.RC_InitCode;

        /// <summary>
        /// 폼의 생성자.
        /// </summary>
        public DownloadBookForm()
        {
            InitializeComponent();
        }

        public DownloadBookForm(Book book)
        {
            InitializeComponent();

            mBk = book;
            initControlAx();
        }

        /// <summary>
        /// Parent window bounds used to center this form on Load. They stay 0 unless the
        /// five-argument constructor ran, so the form is then centered around the screen origin.
        /// </summary>
        private int mParentX = 0;
        private int mParentY = 0;
        private int mParentW = 0;
        private int mParentH = 0;

        /// <summary>
        /// Used by the plain (non-_Ax) flow: it stores the parent bounds, then wires
        /// UcProgressCtrl_JobCompleted through initControl.
        /// </summary>
        public DownloadBookForm(Book book, int nParentX, int nParentY, int nParentW, int nParentH)
        {
            InitializeComponent();

            mBk = book;

            mParentX = nParentX;
            mParentY = nParentY;
            mParentW = nParentW;
            mParentH = nParentH;
            initControl();
        }

        System.Timers.Timer mStartTimer;

        /// <summary>
        /// Temp target of the download, built as temp folder + "\" + book key + ".epub". For key
        /// "B1" it is "&lt;AppBookDownloadTempPath&gt;\B1.epub". The completion handlers decrypt,
        /// copy and delete this same path.
        /// </summary>
        string DownloadFilePath = "";

        private void initControl()
        {
            label1.Text = mBk.getTitle();
            DownloadFilePath = ConfigPath.AppBookDownloadTempPath + "\\" + mBk.getBookKey() + ".epub";

            if (mDownloadBoolProc == null)
            {
                // The job is created only once, from the book's remote file path, the temp target
                // and the book key.
                mDownloadBoolProc = new UcData(mBk.getDownloadableFilePath(), DownloadFilePath, mBk.getBookKey());
            }

            // The control runs the job and reports back through the two events subscribed below.
            // It is placed under the title label, which has just been set to the book's title.
            mProgressCtrl = new UcProgressCtrl(mDownloadBoolProc, "Thread 01", 220, 15);
            mProgressCtrl.Location = new Point(10, 35);
            mProgressCtrl.Name = "threadContainer1";
            mProgressCtrl.Size = new System.Drawing.Size(220, 15);
            mProgressCtrl.MaxSleepTime = 100;
            mProgressCtrl.JobCompleted += new UcProgressCtrl.JobCompletedHandler(UcProgressCtrl_JobCompleted);
            mProgressCtrl.JobEvent += new UcProgressCtrl.JobEventHandler(UcProgressCtrl_JobEvent);

            this.Controls.Add(mProgressCtrl);
        }
        /// <summary>
        /// Same setup as initControl, except that the _Ax completion and event handlers are
        /// subscribed.
        /// </summary>
        private void initControlAx()
        {
            label1.Text = mBk.getTitle();
            DownloadFilePath = ConfigPath.AppBookDownloadTempPath + "\\" + mBk.getBookKey() + ".epub";
            if (mDownloadBoolProc == null)
            {
                mDownloadBoolProc = new UcData(mBk.getDownloadableFilePath(), DownloadFilePath, mBk.getBookKey());
            }

            mProgressCtrl = new UcProgressCtrl(mDownloadBoolProc, "Thread 01", 220, 15);
            mProgressCtrl.Location = new Point(10, 35);
            mProgressCtrl.Name = "threadContainer1";
            mProgressCtrl.Size = new System.Drawing.Size(220, 15);
            mProgressCtrl.MaxSleepTime = 100;
            mProgressCtrl.JobCompleted += new UcProgressCtrl.JobCompletedHandler(UcProgressCtrl_JobCompleted_Ax);
            mProgressCtrl.JobEvent += new UcProgressCtrl.JobEventHandler(UcProgressCtrl_JobEvent_Ax);

            this.Controls.Add(mProgressCtrl);
        }

        private void DownloadBookForm_Load(object sender, EventArgs e)
        {
            // Centers the form on the recorded parent. With a parent at (100,50) sized 800x600 and
            // a 300x100 form: nX = 100 + (800-300)/2 = 350 and nY = 50 + (600-100)/2 = 300.
            int nX = mParentX + (mParentW - this.Width) / 2;
            int nY = mParentY + (mParentH - this.Height) / 2;

            this.Location = new Point(nX, nY);

            if (( ConfigValue.getServiceAppType() == EmServiceAppType.ByUser ))
            {
                downloadBook();
            }
            else if (( ConfigValue.getServiceAppType() == EmServiceAppType.ByUserAx ))
            {
                // In ByUserAx mode the parent-based position is replaced by centering on the
                // screen's size. For a 1920x1080 screen and a 300x100 form, the form is placed at
                // (810, 490).
                Screen currentScreen = Screen.FromPoint(new Point(this.Left, this.Top));

                int nParentX = (currentScreen.Bounds.Width - this.Width) / 2;
                int nParentY = (currentScreen.Bounds.Height - this.Height) / 2;

                this.Location = new Point(nParentX, nParentY);

                // downloadBook and downloadBook_Ax both only start the progress control. Which
                // completion handler runs was fixed by the constructor, not by this branch.
                downloadBook_Ax();
            }
            else
            {
                downloadBook();
            }
        }

        private void _TimerEvent_StartUI(Object source, ElapsedEventArgs e)
        {
            mStartTimer.Stop();

            downloadBook();
        }

        public void downloadBook()
        {
            // Without a book the control was never created, so nothing starts and no completion
            // event follows.
            if (null != mProgressCtrl)
            {
                mProgressCtrl.Start();
            }
        }
        protected void UcProgressCtrl_JobCompleted(object sender, EventArgs e)
        {
            // JobCompleted may arrive on a worker thread, so the call is re-posted to the UI
            // thread before it touches controls, shows a MessageBox or calls Close.
            if (this.InvokeRequired)
            {
                this.Invoke(new UcProgressCtrl.JobCompletedHandler(UcProgressCtrl_JobCompleted), new object[] { sender, e });
            }
            else
            {
                if (null != mDownloadBoolProc)
                {
                    // mIsResult on the control and mIsDownloadDone on the job must both be true
                    // before decryption is attempted.
                    if (mProgressCtrl.mIsResult)
                    {
                        if (mDownloadBoolProc.mIsDownloadDone == true)
                        {
                            string localFilePath = mDownloadBoolProc.mLocalFilePath;


                            ReaderManager rm = ReaderManager.getInstance();
                            BookPool bp = BookPool.getInstance();

                            string strBook = "";

                            // Picks the key string for DecryptFile. ByUser decrypts ROKey with a
                            // rights key derived from the owner id when logged in, and with a
                            // fixed string otherwise. ByInternalTest uses ROKey as is. Any other
                            // type keeps the initial value.
                            if (( ConfigValue.getServiceAppType() == EmServiceAppType.ByUser ))
                            {
                                if (rm.isLogin())
                                {
                                    string rk = Calrorex.getRightsKey("", EmBookFileType.EPUB, mBk.getOwnerId());
                                    strBook = Calrorex.Decrypt(mBk.ROKey, rk);
                                } else {
                                    strBook = Calrorex.Decrypt(mBk.ROKey, "romanFreeXXXXXXXXXXXXXXXXXXXXXXX");
                                }

                            }
                            else if (( ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest ))
                            {
                                strBook = mBk.ROKey;
                            }

                            // On success the metadata is registered from the security-file path.
                            // The temp file is then copied to BkFilePath, the temp file is deleted
                            // and the book's read folder is cleared, all regardless of retCode.
                            if (Calrorex.DecryptFile(DownloadFilePath, mBk.getEpubFileSecurityFilePath(), strBook))
                            {
                                int retCode = ImportBook.regMetaFile(mBk, mBk.getEpubFileSecurityFilePath(), bp);
                                Utility.copyFile(DownloadFilePath, mBk.BkFilePath);
                                Utility.deleteFile(DownloadFilePath);
                                Utility.deleteFileAll(ConfigPath.AppBookReadPath + "\\" + mBk.getBookKey() + "\\");
                                // Only retCode 0 counts as success: the status is set to done and
                                // saved to the database, and the early return skips the error
                                // status below.
                                if (0 == retCode)
                                {
                                    mBk.setBookDownloadStatus(EmBookDownloadStatus.download_done, "");
                                    bp.updateDB_BookStatus(null, mBk);
                                    mDownloadBoolProc = null;
                                    Close();
                                    return;
                                }
 							}
							// Reached when decryption or registration failed. Execution falls
							// through to the common tail, which sets the same error status again
							// and closes.
							mBk.setBookDownloadStatus(EmBookDownloadStatus.download_error, "도서 등록 실패");
                        }
                        else
                        {
                            mResultCode = mDownloadBoolProc.mResultCode;
                        }

                        mDownloadBoolProc = null;
                    }
                    else
                    {
                        mResultOk = false;
                        // Progress control reported no result: the control's code is shown to the
                        // user and the job's code is kept in mResultCode.
                        MessageBox.Show("[에러코드 : " + ( (int)( mProgressCtrl.mResultCode ) ).ToString() + "]\n\n 전자책 다운로드에 실패했습니다.", " ::: 전자책 다운로드 실패 :::");

                        mResultCode = mDownloadBoolProc.mResultCode;
                    }
                }
                else
                {
                    mResultOk = false;
                }

                // Common tail for every non-success path: the book is marked as a download error
                // and the form closes.
                mBk.setBookDownloadStatus(EmBookDownloadStatus.download_error, "도서 등록 실패");

                Close();
            }
        }

        protected void UcProgressCtrl_JobEvent(object sender, JobEventEventArgs e)
        {
            // Only re-posts the event onto the UI thread. Once there, no work is done.
            if (this.InvokeRequired)
            {
                this.Invoke(new UcProgressCtrl.JobEventHandler(UcProgressCtrl_JobEvent), new object[] { sender, e });
            }
        }
        public void downloadBook_Ax()
        {
            if (null != mProgressCtrl)
            {
                mProgressCtrl.Start();
            }
        }
        /// <summary>
        /// Same flow as UcProgressCtrl_JobCompleted, with a wider key choice.
        /// </summary>
        protected void UcProgressCtrl_JobCompleted_Ax(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UcProgressCtrl.JobCompletedHandler(UcProgressCtrl_JobCompleted_Ax), new object[] { sender, e });
            }
            else
            {
                if (null != mDownloadBoolProc)
                {
                    if (mProgressCtrl.mIsResult)
                    {
                        if (mDownloadBoolProc.mIsDownloadDone == true)
                        {
                            string localFilePath = mDownloadBoolProc.mLocalFilePath;
                            ReaderManager rm = ReaderManager.getInstance();
                            BookPool bp = BookPool.getInstance();

                            string strBook = "";

                            // Every service type yields a key string here. ByUser and ByUserAx
                            // depend on login state, ByInternalTest uses ROKey directly, and
                            // ByAlphaTestAx always uses the owner's rights key. Any other type
                            // falls back to the same login-based choice.
                            if (( ConfigValue.getServiceAppType() == EmServiceAppType.ByUser ))
                            {
                                if (rm.isLogin())
                                {
                                    string rk = Calrorex.getRightsKey("", EmBookFileType.EPUB, mBk.getOwnerId());
                                    strBook = Calrorex.Decrypt(mBk.ROKey, rk);
                                } else {
                                    strBook = Calrorex.Decrypt(mBk.ROKey, "romanFreeXXXXXXXXXXXXXXXXXXXXXXX");
                                }
                            }
                            else if (( ConfigValue.getServiceAppType() == EmServiceAppType.ByUserAx ))
                            {
                                if (rm.isLogin())
                                {
                                    string rk = Calrorex.getRightsKey("", EmBookFileType.EPUB, mBk.getOwnerId());
                                    strBook = Calrorex.Decrypt(mBk.ROKey, rk);
                                } else {
                                    strBook = Calrorex.Decrypt(mBk.ROKey, "romanFreeXXXXXXXXXXXXXXXXXXXXXXX");
                                }

                            }
                            else if (( ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest ))
                            {
                                strBook = mBk.ROKey;
                            }
                            else if (( ConfigValue.getServiceAppType() == EmServiceAppType.ByAlphaTestAx ))
                            {
                                string rk = Calrorex.getRightsKey("", EmBookFileType.EPUB, mBk.getOwnerId());
                                strBook = Calrorex.Decrypt(mBk.ROKey, rk);
                            }
                            else if (rm.isLogin())
                            {
                                string rk = Calrorex.getRightsKey("", EmBookFileType.EPUB, mBk.getOwnerId());
                                strBook = Calrorex.Decrypt(mBk.ROKey, rk);
                            } else {
                                strBook = Calrorex.Decrypt(mBk.ROKey, "romanFreeXXXXXXXXXXXXXXXXXXXXXXX");
                            }
                            // Same sequence as in the plain handler: decrypt, register metadata,
                            // copy and delete the temp file, clear the read folder. Success is
                            // recorded only when retCode is 0.
                            if (Calrorex.DecryptFile(DownloadFilePath, mBk.getEpubFileSecurityFilePath(), strBook))
                            {
                                int retCode = ImportBook.regMetaFile(mBk, mBk.getEpubFileSecurityFilePath(), bp);
                                Utility.copyFile(DownloadFilePath, mBk.BkFilePath);
                                Utility.deleteFile(DownloadFilePath);
                                Utility.deleteFileAll(ConfigPath.AppBookReadPath + "\\" + mBk.getBookKey() + "\\");
                                if (0 == retCode)
                                {
                                    mBk.setBookDownloadStatus(EmBookDownloadStatus.download_done, "");
                                    //다운로드 완료후 다운로드상태를 완료로 바꿔준다.
                                    bp.updateDB_BookStatus(null, mBk);
                                    mDownloadBoolProc = null;
                                    Close();
                                    return;
                                }
                            }
							mBk.setBookDownloadStatus(EmBookDownloadStatus.download_error, "도서 등록 실패");
                        }
                        else
                        {
                            mResultCode = mDownloadBoolProc.mResultCode;
                        }

                        mDownloadBoolProc = null;
                    }
                    else
                    {
                        mResultOk = false;
                        MessageBox.Show("[에러코드 : " + ( (int)( mProgressCtrl.mResultCode ) ).ToString() + "]\n\n 전자책 다운로드에 실패했습니다.", " ::: 전자책 다운로드 실패 :::");

                        mResultCode = mDownloadBoolProc.mResultCode;
                    }
                }
                else
                {
                    mResultOk = false;
                }
                // All non-success outcomes end here with the error status and Close.
                mBk.setBookDownloadStatus(EmBookDownloadStatus.download_error, "도서 등록 실패");
                Close();
            }
        }

        /// <summary>
        /// Re-posts onto the UI thread by invoking UcProgressCtrl_JobEvent, which does nothing
        /// further.
        /// </summary>
        protected void UcProgressCtrl_JobEvent_Ax(object sender, JobEventEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UcProgressCtrl.JobEventHandler(UcProgressCtrl_JobEvent), new object[] { sender, e });
            }
        }

    }
}
