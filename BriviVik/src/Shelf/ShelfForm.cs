/*
 * Runs a borderless main window with three tabs: local shelves, a paged purchase list fetched
 * through a modal sync dialog, and an ad page built from a local JSON file. A tab click sets
 * TabType and calls initTabMenu, which shows the matching menus and panels and then loads data.
 * changeShelf, createBookItemViews and the shelf search all end in _createBookItemViews, which
 * turns book keys into BookView controls inside BookViewLat. Shelf editing shares BookKeyList,
 * SelectedShelfItem and the selection list. Dragging, corner resizing and the window buttons all
 * lead back to _initLayout and _resizedForm.
 */
namespace BriviVik.Shelf {
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Diagnostics;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;

    using BriviVik.Mgmt;
    using BriviVik.Mgmt.Books;
    using BriviVik.Mgmt.Shelf;
    using BriviVik.Protocol;
    using BriviVik.Libs.Allebex.DRM;
    using BriviVik.UI.ContextMenu;
    using BriviVik.Viewer;
    using BriviVik.UI;

    public partial class ShelfForm : Form {
        /// <summary>
        /// Chooses which tab the layout, loading and login code serve. _initLayout,
        /// _createBookItemViews and logIn all branch on it, and it starts on the shelf tab.
        /// </summary>
        private EmActivityType TabType = EmActivityType.ShelfAct;

        /// <summary>
        /// Preferences popup whose rows get click and hover handlers in _initContextMenu. The
        /// container below hosts it, so PrefBtn_MouseClick can show it under the button and each
        /// item handler can close it before opening a dialog.
        /// </summary>
        private BriviVik.Shelf.ContextMenu.AppPrefContextMenu mCtxMenu_AppPref;
        private ToolStripContainers mToolStripContainer_AppPrefMenu;

        private BookPool BkPool;
        private ReaderManager ReaderMgr;
        private ShelfManager ShelfMgr;

        /// <summary>
        /// Shelf whose books are shown. changeShelf sets it, and shelfLat_changeContent and the
        /// shelf search read its key, so both need changeShelf to have run at least once.
        /// </summary>
        private ShelfInfo SelectedShelfItem;
        private bool IsShelfEditMode;
        /// <summary>
        /// Number of books picked in edit mode. The delete, hide and move actions refuse to run
        /// while it is 0. addSelectedBook, setSelectedBook and the mode switches keep it in step
        /// with SelectedBkViewList.
        /// </summary>
        private int SelectedBookCnt;
        private List<BookView> SelectedBkViewList = new List<BookView>();
        public bool SelectAll;

        /// <summary>
        /// The BookView last clicked outside edit mode. doFileDownload repaints it after the
        /// download dialog closes, and openBook copies it into SelectedOpenBookView.
        /// </summary>
        private BookView SelectedBkView;
        private int TotalBookSize;

        /// <summary>
        /// True until Load finishes. OnPaint arms the login timer only while it is still set.
        /// </summary>
        private bool m_bFirstPainting = true;
        /// <summary>
        /// Current form size, starting at 1024x768. Load centres the form with it, the corner
        /// resize adds the drag distance to it, and OnResize copies the real size back.
        /// </summary>
        private int mScreenWidth = 1024;
        private int mScreenHeight = 768;

        /// <summary>
        /// Delays the login dialog until the form is on screen. _loadLoginTimer disables it on its
        /// first useful tick.
        /// </summary>
        private System.Windows.Forms.Timer mLoadLoginTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Page size passed to the sync dialog and used to count pages in _createBookItemViews.
        /// </summary>
        private int ItemSizePerPage = ConfigValue.gCallBuyListSizePerPage;
        /// <summary>
        /// A start index of 0 means no button block has been laid out yet, so calcPageNavi starts
        /// at page 1. The current index is 1-based.
        /// </summary>
        private int m_nStartPageNaviIndex = 0;
        private int m_nCurrPageNaviIndex = 1;
        private int m_nTotalPageNaviIndex = 1;
        /// <summary>
        /// How many numbered page buttons one navigation block shows. It must not exceed the ten
        /// numbered buttons declared below.
        /// </summary>
        private int m_nScreenMaxPageSize = 10;
        private List<Button> mPageOrderIdxList = new List<Button>();
        /// <summary>
        /// Fixed navigation buttons reused on every calcPageNavi call: first, previous, ten
        /// numbered slots, next and last. Each call only changes their page index, text, colour and
        /// position.
        /// </summary>
        private PageOrderIndexCtrl PageOrderFirstBtn, PageOrderPrevBtn, PageOrder1Btn, PageOrder2Btn, PageOrder3Btn, PageOrder4Btn, PageOrder5Btn, PageOrder6Btn, PageOrder7Btn, PageOrder8Btn, PageOrder9Btn, PageOrder10Btn, PageOrderNextBtn, PageOrderLastBtn;

        private List<Panel> m_listBookView = new List<Panel>();
        private List<BookView> BookViewPanelList = new List<BookView>();

        /// <summary>
        /// Sort and search state for the purchase list. SearchWord and IsSearchMode decide whether
        /// createBookItemViews reads the pool's search key list or its purchase key list.
        /// </summary>
        private EmBookSort BookSortType = EmBookSort.RecentDate;
        private string SearchWord = "";
        /// <summary>
        /// Shelf search text, kept apart from SearchWord so shelf reloads after edits reuse the
        /// current filter.
        /// </summary>
        private string BookSearchWord = "";
        private bool IsSearchMode;
        /// <summary>
        /// Order number of the selected shelf. It stays -1 until initTabMenu or a shelf click sets
        /// it.
        /// </summary>
        private int ShelfOrder = -1;
        /// <summary>
        /// Guards _loadLoginTimer so the login dialog opens only once, even if Tick has handlers
        /// from both Load and OnPaint.
        /// </summary>
        private bool IsStartLoginTimer;
        /// <summary>
        /// Outline last drawn by DrawReversibleFrame during a corner resize. Drawing it again
        /// erases it, so it must hold the rectangle now on screen, and the empty rectangle draws
        /// nothing.
        /// </summary>
        private Rectangle theRectangle = new Rectangle(new Point(0, 0), new Size(0, 0));

        /// <summary>
        /// Keys of the books on the current shelf, in the shelf's sort order. Edit actions walk
        /// this list and read each book's mUxSeletedStatus through the pool, not through the views.
        /// </summary>
        private List<string> BookKeyList = new List<string>();
        /// <summary>
        /// Row panels built by initShelfLayout. The click handler walks them to move the highlight
        /// to the chosen shelf.
        /// </summary>
        private List<BriviVik.Shelf.ShelfUI.ShelfItemPanel> ShelfItemPanelList = new List<BriviVik.Shelf.ShelfUI.ShelfItemPanel>();

        /// <summary>
        /// Viewer opened by this form. It is also registered with ReaderMgr, whose viewer count
        /// blocks opening a second book.
        /// </summary>
        private BriviVik.Viewer.EpubViewerForm mViewer;
        private BookView SelectedOpenBookView = null;

        /// <summary>
        /// Set while the title area is dragged. The corner-resize handlers also use it as their
        /// resize-in-progress flag.
        /// </summary>
        private bool m_bMoveViewerForm = false;
        private Point ptMouseCurrentPos = new Point();
        private Point ptFormCurrentPos = new Point();
        private bool m_bFullScreen = false;

        /// <summary>
        /// Screen point where a corner drag began. The new width and height are mScreenWidth and
        /// mScreenHeight plus the pointer's offset from it.
        /// </summary>
        private Point startPoint = new Point();

        /// <summary>
        /// Counts and arrays read from the ad JSON by getJsonForMainBannerAdControl and used by
        /// setMainUIAdControl. The counts stay 0 until the file has been read.
        /// </summary>
        int bannerTopCnt = 0;
        int rmNewCnt = 0;
        int rmOfferCnt = 0;
        int rmChoiceCnt = 0;
        JArray bannerTopArr, rmNewArr, rmOfferArr, rmChoiceArr;

        /// <summary>
        /// The designer sets a larger client size; here it is forced to 1024x768. User painting
        /// with double buffering is turned on so the borderless frame redraws fully on resize.
        /// </summary>
        public ShelfForm() {
            this.InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Normal;
            this.Size = new System.Drawing.Size(1024, 768);
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        private void ShelfForm_Load(object sender, EventArgs e) {
            // Centres the form on the screen that holds its top-left corner. Example: a 1920x1080
            // screen gives x = (1920-1024)/2 = 448 and y = (1080-768)/2 = 156.
            Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
            int x = (screen.Bounds.Width - mScreenWidth) / 2;
            int y = (screen.Bounds.Height - mScreenHeight) / 2;
      
            Location = new Point(x, y);

            // Limits maximising to the working area of the form's screen, so the borderless window
            // does not cover the taskbar.
            MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;

            // The managers are fetched before any _init call because the menu and layout code read
            // from them.
            BkPool = BookPool.getInstance();
            ReaderMgr = ReaderManager.getInstance();
            ShelfMgr = ShelfManager.getInstance();

            // _initCreate must run before any calcPageNavi call, because that method places the
            // buttons _initCreate builds.
            this._initCreate();
            this._initContextMenu();
            this._initLayout(mScreenWidth, mScreenHeight);

            this.ReaderMgr.isLogin();
            this.m_bFirstPainting = false;

            // With nobody logged in, the login dialog is opened from a 500 ms timer rather than
            // directly, so it appears after Load has returned and the form is visible.
            if (!ReaderManager.getInstance().isLogin()) {
                mLoadLoginTimer.Interval = 500;
                mLoadLoginTimer.Tick += new EventHandler(this._loadLoginTimer);
                mLoadLoginTimer.Enabled = true;
                this.IsStartLoginTimer = true;
            }
        }

        /// <summary>
        /// Builds the fourteen page buttons with one flat style. Each routes clicks to
        /// Navigation_MouseClick, which reads the page index that calcPageNavi sets, not the button
        /// text.
        /// </summary>
        private void _initCreate(){
            this.PageOrderFirstBtn = new PageOrderIndexCtrl();
            this.PageOrderFirstBtn.AutoSize = true;
            this.PageOrderFirstBtn.BackColor = Color.WhiteSmoke;
            this.PageOrderFirstBtn.ForeColor = Color.Black;
            this.PageOrderFirstBtn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrderFirstBtn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrderFirstBtn.FlatStyle = FlatStyle.Flat;
            this.PageOrderFirstBtn.Name = "FirstBtn";
            this.PageOrderFirstBtn.Size = new System.Drawing.Size(40, 20);
            this.PageOrderFirstBtn.TabIndex = 33;
            this.PageOrderFirstBtn.Text = "<<";
            this.PageOrderFirstBtn.UseVisualStyleBackColor = false;
            this.PageOrderFirstBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrderPrevBtn = new PageOrderIndexCtrl();
            this.PageOrderPrevBtn.AutoSize = true;
            this.PageOrderPrevBtn.BackColor = Color.WhiteSmoke;
            this.PageOrderPrevBtn.ForeColor = Color.Black;
            this.PageOrderPrevBtn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrderPrevBtn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrderPrevBtn.FlatStyle = FlatStyle.Flat;
            this.PageOrderPrevBtn.Name = "PrevBtn";
            this.PageOrderPrevBtn.Size = new System.Drawing.Size(40, 20);
            this.PageOrderPrevBtn.TabIndex = 33;
            this.PageOrderPrevBtn.Text = "<";
            this.PageOrderPrevBtn.UseVisualStyleBackColor = false;
            this.PageOrderPrevBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder1Btn = new PageOrderIndexCtrl();
            this.PageOrder1Btn.AutoSize = true;
            this.PageOrder1Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder1Btn.ForeColor = Color.Black;
            this.PageOrder1Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder1Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder1Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder1Btn.Name = "FirstBtn";
            this.PageOrder1Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder1Btn.TabIndex = 33;
            this.PageOrder1Btn.Text = "1";
            this.PageOrder1Btn.UseVisualStyleBackColor = false;
            this.PageOrder1Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder2Btn = new PageOrderIndexCtrl();
            this.PageOrder2Btn.AutoSize = true;
            this.PageOrder2Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder2Btn.ForeColor = Color.Black;
            this.PageOrder2Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder2Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder2Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder2Btn.Name = "FirstBtn";
            this.PageOrder2Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder2Btn.TabIndex = 33;
            this.PageOrder2Btn.Text = "2";
            this.PageOrder2Btn.UseVisualStyleBackColor = false;
            this.PageOrder2Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder3Btn = new PageOrderIndexCtrl();
            this.PageOrder3Btn.AutoSize = true;
            this.PageOrder3Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder3Btn.ForeColor = Color.Black;
            this.PageOrder3Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder3Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder3Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder3Btn.Name = "FirstBtn";
            this.PageOrder3Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder3Btn.TabIndex = 33;
            this.PageOrder3Btn.Text = "3";
            this.PageOrder3Btn.UseVisualStyleBackColor = false;
            this.PageOrder3Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder4Btn = new PageOrderIndexCtrl();
            this.PageOrder4Btn.AutoSize = true;
            this.PageOrder4Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder4Btn.ForeColor = Color.Black;
            this.PageOrder4Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder4Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder4Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder4Btn.Name = "FirstBtn";
            this.PageOrder4Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder4Btn.TabIndex = 33;
            this.PageOrder4Btn.Text = "4";
            this.PageOrder4Btn.UseVisualStyleBackColor = false;
            this.PageOrder4Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder5Btn = new PageOrderIndexCtrl();
            this.PageOrder5Btn.AutoSize = true;
            this.PageOrder5Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder5Btn.ForeColor = Color.Black;
            this.PageOrder5Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder5Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder5Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder5Btn.Name = "FirstBtn";
            this.PageOrder5Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder5Btn.TabIndex = 33;
            this.PageOrder5Btn.Text = "5";
            this.PageOrder5Btn.UseVisualStyleBackColor = false;
            this.PageOrder5Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder6Btn = new PageOrderIndexCtrl();
            this.PageOrder6Btn.AutoSize = true;
            this.PageOrder6Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder6Btn.ForeColor = Color.Black;
            this.PageOrder6Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder6Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder6Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder6Btn.Name = "FirstBtn";
            this.PageOrder6Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder6Btn.TabIndex = 33;
            this.PageOrder6Btn.Text = "6";
            this.PageOrder6Btn.UseVisualStyleBackColor = false;
            this.PageOrder6Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder7Btn = new PageOrderIndexCtrl();
            this.PageOrder7Btn.AutoSize = true;
            this.PageOrder7Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder7Btn.ForeColor = Color.Black;
            this.PageOrder7Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder7Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder7Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder7Btn.Name = "FirstBtn";
            this.PageOrder7Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder7Btn.TabIndex = 33;
            this.PageOrder7Btn.Text = "7";
            this.PageOrder7Btn.UseVisualStyleBackColor = false;
            this.PageOrder7Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder8Btn = new PageOrderIndexCtrl();
            this.PageOrder8Btn.AutoSize = true;
            this.PageOrder8Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder8Btn.ForeColor = Color.Black;
            this.PageOrder8Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder8Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder8Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder8Btn.Name = "FirstBtn";
            this.PageOrder8Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder8Btn.TabIndex = 33;
            this.PageOrder8Btn.Text = "8";
            this.PageOrder8Btn.UseVisualStyleBackColor = false;
            this.PageOrder8Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder9Btn = new PageOrderIndexCtrl();
            this.PageOrder9Btn.AutoSize = true;
            this.PageOrder9Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder9Btn.ForeColor = Color.Black;
            this.PageOrder9Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder9Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder9Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder9Btn.Name = "FirstBtn";
            this.PageOrder9Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder9Btn.TabIndex = 33;
            this.PageOrder9Btn.Text = "9";
            this.PageOrder9Btn.UseVisualStyleBackColor = false;
            this.PageOrder9Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrder10Btn = new PageOrderIndexCtrl();
            this.PageOrder10Btn.AutoSize = true;
            this.PageOrder10Btn.BackColor = Color.WhiteSmoke;
            this.PageOrder10Btn.ForeColor = Color.Black;
            this.PageOrder10Btn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrder10Btn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrder10Btn.FlatStyle = FlatStyle.Flat;
            this.PageOrder10Btn.Name = "FirstBtn";
            this.PageOrder10Btn.Size = new System.Drawing.Size(40, 20);
            this.PageOrder10Btn.TabIndex = 33;
            this.PageOrder10Btn.Text = "10";
            this.PageOrder10Btn.UseVisualStyleBackColor = false;
            this.PageOrder10Btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrderNextBtn = new PageOrderIndexCtrl();
            this.PageOrderNextBtn.AutoSize = true;
            this.PageOrderNextBtn.BackColor = Color.WhiteSmoke;
            this.PageOrderNextBtn.ForeColor = Color.Black;
            this.PageOrderNextBtn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrderNextBtn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrderNextBtn.FlatStyle = FlatStyle.Flat;
            this.PageOrderNextBtn.Name = "FirstBtn";
            this.PageOrderNextBtn.Size = new System.Drawing.Size(40, 20);
            this.PageOrderNextBtn.TabIndex = 33;
            this.PageOrderNextBtn.Text = ">";
            this.PageOrderNextBtn.UseVisualStyleBackColor = false;
            this.PageOrderNextBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);

            this.PageOrderLastBtn = new PageOrderIndexCtrl();
            this.PageOrderLastBtn.AutoSize = true;
            this.PageOrderLastBtn.BackColor = Color.WhiteSmoke;
            this.PageOrderLastBtn.ForeColor = Color.Black;
            this.PageOrderLastBtn.FlatAppearance.BorderColor = Color.FromArgb(222, 222, 222);
            this.PageOrderLastBtn.FlatAppearance.MouseOverBackColor = Color.White;
            this.PageOrderLastBtn.FlatStyle = FlatStyle.Flat;
            this.PageOrderLastBtn.Name = "FirstBtn";
            this.PageOrderLastBtn.Size = new System.Drawing.Size(40, 20);
            this.PageOrderLastBtn.TabIndex = 33;
            this.PageOrderLastBtn.Text = ">>";
            this.PageOrderLastBtn.UseVisualStyleBackColor = false;
            this.PageOrderLastBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Navigation_MouseClick);
        }
        /// <summary>
        /// Wires each preferences item on both its panel and its label, so a click or hover
        /// anywhere on the row reaches one handler. The hover pair paints the panel white, then
        /// back to transparent.
        /// </summary>
        private void _initContextMenu() {
            this.mCtxMenu_AppPref = new BriviVik.Shelf.ContextMenu.AppPrefContextMenu(this);
            this.mToolStripContainer_AppPrefMenu = new BriviVik.UI.ContextMenu.ToolStripContainers(this.mCtxMenu_AppPref);

            this.mCtxMenu_AppPref.LoginPanel.Click += new System.EventHandler(this.ContextAppPrefMenu_Login_Click);
            this.mCtxMenu_AppPref.LoginPanel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_Login_MouseEnter);
            this.mCtxMenu_AppPref.LoginPanel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_Login_MouseLeave);
            this.mCtxMenu_AppPref.LoginLabel.Click += new System.EventHandler(this.ContextAppPrefMenu_Login_Click);
            this.mCtxMenu_AppPref.LoginLabel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_Login_MouseEnter);
            this.mCtxMenu_AppPref.LoginLabel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_Login_MouseLeave);

            this.mCtxMenu_AppPref.VersionInfoPanel.Click += new System.EventHandler(this.ContextAppPrefMenu_VersionInfo_Click);
            this.mCtxMenu_AppPref.VersionInfoPanel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_VersionInfo_MouseEnter);
            this.mCtxMenu_AppPref.VersionInfoPanel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_VersionInfo_MouseLeave);
            this.mCtxMenu_AppPref.VersionInfoLabel.Click += new System.EventHandler(this.ContextAppPrefMenu_VersionInfo_Click);
            this.mCtxMenu_AppPref.VersionInfoLabel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_VersionInfo_MouseEnter);
            this.mCtxMenu_AppPref.VersionInfoLabel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_VersionInfo_MouseLeave);

            this.mCtxMenu_AppPref.AppUpdatePanel.Click += new System.EventHandler(this.ContextAppPrefMenu_AppUpdate_Click);
            this.mCtxMenu_AppPref.AppUpdatePanel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_AppUpdate_MouseEnter);
            this.mCtxMenu_AppPref.AppUpdatePanel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_AppUpdate_MouseLeave);
            this.mCtxMenu_AppPref.AppUpdateLabel.Click += new System.EventHandler(this.ContextAppPrefMenu_AppUpdate_Click);
            this.mCtxMenu_AppPref.AppUpdateLabel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_AppUpdate_MouseEnter);
            this.mCtxMenu_AppPref.AppUpdateLabel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_AppUpdate_MouseLeave);

            this.mCtxMenu_AppPref.CreateSecretPwdPanel.Click += new System.EventHandler(this.ContextAppPrefMenu_CreateSecretPwd_Click);
            this.mCtxMenu_AppPref.CreateSecretPwdPanel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_CreateSecretPwd_MouseEnter);
            this.mCtxMenu_AppPref.CreateSecretPwdPanel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_CreateSecretPwd_MouseLeave);
            this.mCtxMenu_AppPref.CreateSecretPwdLabel.Click += new System.EventHandler(this.ContextAppPrefMenu_CreateSecretPwd_Click);
            this.mCtxMenu_AppPref.CreateSecretPwdLabel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_CreateSecretPwd_MouseEnter);
            this.mCtxMenu_AppPref.CreateSecretPwdLabel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_CreateSecretPwd_MouseLeave);

            this.mCtxMenu_AppPref.ChangeSecretPwdPanel.Click += new System.EventHandler(this.ContextAppPrefMenu_ChangeSecretPwd_Click);
            this.mCtxMenu_AppPref.ChangeSecretPwdPanel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_ChangeSecretPwd_MouseEnter);
            this.mCtxMenu_AppPref.ChangeSecretPwdPanel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_ChangeSecretPwd_MouseLeave);
            this.mCtxMenu_AppPref.ChangeSecretPwdLabel.Click += new System.EventHandler(this.ContextAppPrefMenu_ChangeSecretPwd_Click);
            this.mCtxMenu_AppPref.ChangeSecretPwdLabel.MouseEnter += new System.EventHandler(this.ContextAppPrefMenu_ChangeSecretPwd_MouseEnter);
            this.mCtxMenu_AppPref.ChangeSecretPwdLabel.MouseLeave += new System.EventHandler(this.ContextAppPrefMenu_ChangeSecretPwd_MouseLeave);
        }

        /// <summary>
        /// Clears the purchase-list search so the buy-type filters start from the full list.
        /// </summary>
        private void _initSearchBookOnBuylist() {
            this.IsSearchMode = false;
            this.SearchBkCtrl_BuyList.Text = "";
            this.SearchWord = "";
        }

        public void AppPrefCtxMenuVisible(bool isVisible) {

        }

        // From mouse click app pref btn
        private void PrefBtn_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Every menu label is refreshed from current state each time the menu opens. The login
            // row shows the user id while logged in.
            if (this.ReaderMgr.isLogin()) {
                this.mCtxMenu_AppPref.LoginLabel.Text = "로그아웃( " + this.ReaderMgr.getUserId() + " )";
            } else {
                this.mCtxMenu_AppPref.LoginLabel.Text = "로그인하기";
            }
            this.mCtxMenu_AppPref.LoginLabel.Invalidate();

            // The forced and the normal server version give the same label. The text turns black
            // when the running version code is below either one. Example: running 12, forced 10,
            // server 13 falls into the second branch.
            if ( ConfigValue.gAppVersionCode < this.ReaderMgr.getAppForceVerCode()) {
                this.mCtxMenu_AppPref.AppUpdateLabel.Text = "최신 버전 설치하기(" + this.ReaderMgr.getAppSvrVerName() + ")";
                this.mCtxMenu_AppPref.AppUpdateLabel.ForeColor = Color.Black;
            }else if ( ConfigValue.gAppVersionCode < this.ReaderMgr.getAppSvrVerCode() ) {
                this.mCtxMenu_AppPref.AppUpdateLabel.Text = "최신 버전 설치하기(" + this.ReaderMgr.getAppSvrVerName() + ")";
                this.mCtxMenu_AppPref.AppUpdateLabel.ForeColor = Color.Black;
            } else {
                this.mCtxMenu_AppPref.AppUpdateLabel.Text = "최신 업데이트 없음";
                this.mCtxMenu_AppPref.AppUpdateLabel.ForeColor = Color.Gray;
            }
            this.mCtxMenu_AppPref.AppUpdateLabel.Invalidate();

            // An empty stored secret-shelf password enables "create" and greys "change"; a set
            // password does the reverse. The click handlers test the same condition, so greyed
            // items do nothing.
            if (this.ReaderMgr.getSecretPwd().Equals("")) {
                this.mCtxMenu_AppPref.CreateSecretPwdLabel.ForeColor = Color.Black;
                this.mCtxMenu_AppPref.ChangeSecretPwdLabel.ForeColor = Color.Gray;
            } else {
                this.mCtxMenu_AppPref.CreateSecretPwdLabel.ForeColor = Color.Gray;
                this.mCtxMenu_AppPref.ChangeSecretPwdLabel.ForeColor = Color.Black;
            }

            this.mToolStripContainer_AppPrefMenu.Show(this.PrefBtn);
        }

        // From  ContextAppPrefMenu_Login
        private void ContextAppPrefMenu_Login_Click(object sender, System.EventArgs e) {
            // The menu is closed before any dialog opens. When logged in, logOut runs and then
            // logIn, so the login dialog appears even if the logout prompt was cancelled.
            this.mToolStripContainer_AppPrefMenu.Close();
            this.preTranslateUserMsged();

            if ( this.ReaderMgr.isLogin() ) {
                this.logOut();
                this.logIn();
            } else {
                this.logIn();
            }
        }

        private void ContextAppPrefMenu_Login_MouseEnter(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.LoginPanel.BackColor = Color.White;
        }

        private void ContextAppPrefMenu_Login_MouseLeave(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.LoginPanel.BackColor = Color.Transparent;
        }

        // From  ContextAppPrefMenu_VersionInfo
        private void ContextAppPrefMenu_VersionInfo_Click(object sender, System.EventArgs e) {
            this.mToolStripContainer_AppPrefMenu.Close();
            this.preTranslateUserMsged();

            // The dialog gets this form's bounds, and ShowDialog blocks until it closes.
            BriviVik.Shelf.VersionInfo.VersionInfoForm f = new BriviVik.Shelf.VersionInfo.VersionInfoForm( this.Location.X, this.Location.Y,this.Width, this.Height);
            f.FormBorderStyle = FormBorderStyle.None;
            f.ShowDialog();
        }

        private void ContextAppPrefMenu_VersionInfo_MouseEnter(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.VersionInfoPanel.BackColor = Color.White;
        }

        private void ContextAppPrefMenu_VersionInfo_MouseLeave(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.VersionInfoPanel.BackColor = Color.Transparent;
        }

        // From  ContextAppPrefMenu_AppUpdate
        private void ContextAppPrefMenu_AppUpdate_Click(object sender, System.EventArgs e) {
            // update되지 않은 버전일 경우만 실행한다.
            if ( (ConfigValue.gAppVersionCode >= this.ReaderMgr.getAppForceVerCode()) &&
                (ConfigValue.gAppVersionCode >= this.ReaderMgr.getAppSvrVerCode()) ) {
                return;
            }

            this.mToolStripContainer_AppPrefMenu.Close();
            this.preTranslateUserMsged();

			int nLoc_X = this.Location.X;
			int nLoc_Y = this.Location.Y;


			// After the update dialog closes, this form closes whatever the dialog's outcome.
			BriviVik.Intro.AppUpdateForm f = new BriviVik.Intro.AppUpdateForm( nLoc_X, nLoc_Y, this.Width, this.Height);
            f.ShowDialog();

            Close();

        }

        private void ContextAppPrefMenu_AppUpdate_MouseEnter(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.AppUpdatePanel.BackColor = Color.White;
        }

        private void ContextAppPrefMenu_AppUpdate_MouseLeave(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.AppUpdatePanel.BackColor = Color.Transparent;
        }

        // From  ContextAppPrefMenu_CreateSecretPwd
        private void ContextAppPrefMenu_CreateSecretPwd_Click(object sender, System.EventArgs e) {
            // Only a logged-in user with no secret-shelf password reaches the create dialog.
            if ( !this.ReaderMgr.isLogin() ) {
                return;
            }
            if ( !this.ReaderMgr.getSecretPwd().Equals("") ) {
                return;
            }

            this.mToolStripContainer_AppPrefMenu.Close();
            this.preTranslateUserMsged();

            BriviVik.Shelf.ShelfUI.SecretShelfPwdForm f = new BriviVik.Shelf.ShelfUI.SecretShelfPwdForm(this.Location.X, this.Location.Y, this.Width, this.Height);
            f.Owner = this;
            f.ShowDialog();
            // The new password is kept only when the dialog reports IsRefreshShelfLayout. It is
            // stored in ReaderManager, then written to the user record.
            if ( f.IsRefreshShelfLayout ) {
                ReaderManager readerMgr = ReaderManager.getInstance();
                readerMgr.setSecretPwd(f.SecretShelfPwd);
                readerMgr.updateDB_UserInfo_SecretPwd(null);
            }

        }

        private void ContextAppPrefMenu_CreateSecretPwd_MouseEnter(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.CreateSecretPwdPanel.BackColor = Color.White;
        }

        private void ContextAppPrefMenu_CreateSecretPwd_MouseLeave(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.CreateSecretPwdPanel.BackColor = Color.Transparent;
        }

        // From  ContextAppPrefMenu_ChangeSecretPwd
        private void ContextAppPrefMenu_ChangeSecretPwd_Click(object sender, System.EventArgs e) {

            // Needs a login and an existing password. The change dialog is owned by this form, and
            // the password is not handled here.
            if (!this.ReaderMgr.isLogin()) {
                return;
            }
            if (this.ReaderMgr.getSecretPwd().Equals("")) {
                return;
            }

            this.mToolStripContainer_AppPrefMenu.Close();
            this.preTranslateUserMsged();

            BriviVik.Shelf.ShelfUI.SecretShelfChangePwdForm f = new BriviVik.Shelf.ShelfUI.SecretShelfChangePwdForm(this.Location.X, this.Location.Y, this.Width, this.Height);
            f.Owner = this;
            f.ShowDialog();

        }

        private void ContextAppPrefMenu_ChangeSecretPwd_MouseEnter(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.ChangeSecretPwdPanel.BackColor = Color.White;
        }

        private void ContextAppPrefMenu_ChangeSecretPwd_MouseLeave(object sender, System.EventArgs e) {
            this.mCtxMenu_AppPref.ChangeSecretPwdPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Places controls for a given form size and shows the panels for TabType. _resizedForm
        /// calls it on every resize. Example: at 1024 wide the corner grip sits at x 1013, PrefBtn
        /// at 984, and the system buttons end 20 px from the right edge.
        /// </summary>
        private void _initLayout(int nFormWidth, int nFormHeight) {

            this.ResizePanel_RB.Left = nFormWidth - 11;
            this.ResizePanel_RB.Top = nFormHeight - 11;

            this.FormFrame.Location = new Point(0, 0);
            this.FormFrame.Size = new Size(nFormWidth, nFormHeight);

            this.MainMenuPanel.Location = new Point(0, 0);
            this.MainMenuPanel.Size = new Size(nFormWidth, 74);

            this.MenuBarPanel_SystemMenu.Location = new Point(nFormWidth - this.MenuBarPanel_SystemMenu.Width - 20, 0);

            this.PrefBtn.Location = new Point(nFormWidth - 40, 40);

            // All three sub-menus share the 50 px strip at y 74, under the 74 px main menu. Only
            // the one for TabType stays visible.
            this.SubMenuPanel_Shelf.Location = new Point(0, 74);
            this.SubMenuPanel_Shelf.Size = new Size(nFormWidth, 50);

            this.SubMenuPanel_BuyList.Location = new Point(0, 74);
            this.SubMenuPanel_BuyList.Size = new Size(nFormWidth, 50);

            this.SubMenuPanel_PubInfo.Location = new Point(0, 74);
            this.SubMenuPanel_PubInfo.Size = new Size(nFormWidth, 50);

            if ( this.TabType == EmActivityType.ShelfAct ) {
                SubMenuPanel_Shelf.Show();
                SubMenuPanel_BuyList.Hide();
                SubMenuPanel_PubInfo.Hide();
            } else if (this.TabType == EmActivityType.BuylistAct) {
                SubMenuPanel_Shelf.Hide();
                SubMenuPanel_BuyList.Show();
                SubMenuPanel_PubInfo.Hide();
            } else {
                SubMenuPanel_Shelf.Hide();
                SubMenuPanel_BuyList.Hide();
                SubMenuPanel_PubInfo.Show();
            }

            if (this.TabType == EmActivityType.ShelfAct){
                this.ShelfNormalModeMenuLat.Location = new Point(SubMenuPanel_Shelf.Width - 500, 3);
                this.ShelfEditModeMenuLat.Location = new Point(SubMenuPanel_Shelf.Width - 370, 3);
                this.ShelfEditBtn.Location = new Point(SubMenuPanel_Shelf.Width - 60, 5);

                this.ShelfListFrameBorderLat.Show();
                // The shelf list takes a 220 px column from y 124 (74 + 50) to the bottom. The
                // book area takes the remaining width and is 10 px shorter than the frame.
                this.ShelfListFrameBorderLat.Location = new Point(0, 124);
                this.ShelfListFrameBorderLat.Size = new Size(220, FormFrame.Height - 124);

                this.ShelfListFrameLat.Location = new Point(0, 1);
                this.ShelfListFrameLat.Size = new Size(219, this.ShelfListFrameBorderLat.Height - 1);
                this.ShelfListLat.Size = new Size(218, ShelfListFrameLat.Height - 50);

                this.AdViewLat.Hide();

                this.BookViewLat.Location = new Point(220, 124);
                this.BookViewLat.Padding = new System.Windows.Forms.Padding(10);
                this.BookViewLat.Size = new Size(FormFrame.Width - 220, FormFrame.Height - 124 - 10);
            } else if (this.TabType == EmActivityType.BuylistAct) {
                // Laying out the purchase tab also resets BookSortType to recent date and both
                // menu highlights, so every resize returns those menus to their defaults.
                this.changeBuyTypeMenu_Buylist(EmBuyType.All);

                this.BuylistNormalModeMenuLat.Location = new Point(SubMenuPanel_BuyList.Width - 417, 14);
                this.SynchBtn_BuyList.Location = new Point(SubMenuPanel_BuyList.Width - 60, 20);

                this.BookSortType = EmBookSort.RecentDate;
                this.changeSortMenu_Buylist( this.BookSortType );

                ShelfListFrameBorderLat.Hide();

                this.AdViewLat.Hide();

                this.BookViewLat.Location = new Point(0, 124);
                this.BookViewLat.Padding = new System.Windows.Forms.Padding(10);
                // 70 px are left free at the bottom for NaviLat.
                this.BookViewLat.Size = new Size(nFormWidth, nFormHeight - 124 - 70);


            } else {
                // On the ad tab only the inner shelf list frame is hidden here.
                this.ShelfListFrameLat.Hide();
            }

            this.NaviLat.Location = new Point(10, nFormHeight - 70);
            this.NaviLat.Size = new Size(nFormWidth - 20, 70);
            // Centres the page-button strip horizontally inside NaviLat.
            this.Navigation.Location = new Point((this.NaviLat.Width - this.Navigation.Width)/2, 32);
        }

        protected override void DestroyHandle() {
            base.DestroyHandle();
        }

        /// <summary>
        /// Returns paging to page 1 and marks the start index 0, so the next calcPageNavi begins at
        /// the first block.
        /// </summary>
        private void _initValue() {
            this.m_nCurrPageNaviIndex = 1;
            this.m_nStartPageNaviIndex = 0;
        }

        /// <summary>
        /// Arms the login timer at 300 ms only if m_bFirstPainting is still true when a paint
        /// arrives; Load clears that flag.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            base.OnPaint(e);

            if (m_bFirstPainting) {
                this.m_bFirstPainting = false;

                if (!ReaderManager.getInstance().isLogin()) {
                    mLoadLoginTimer.Interval = 300;
                    mLoadLoginTimer.Tick += new EventHandler(this._loadLoginTimer);
                    mLoadLoginTimer.Enabled = true;
                    this.IsStartLoginTimer = true;
                }
            }
        }

        private void _loadLoginTimer(object sender, EventArgs e) {
            // The flag is cleared before logIn, so a second tick or a second Tick handler cannot
            // open another dialog while the first is modal.
            if ( this.IsStartLoginTimer ) {
                this.IsStartLoginTimer = false;
                this.mLoadLoginTimer.Enabled = false;
                this.logIn();
            }
        }

        /// <summary>
        /// Shows the login dialog modally at this form's bounds. On the purchase tab, success
        /// reloads the list, a user change calls syncUser, and the exit code closes the form. On
        /// the shelf tab, the shelf tab is re-entered whatever the result.
        /// </summary>
        private void logIn() {

            int nLoc_X = this.Location.X;
            int nLoc_Y = this.Location.Y;

            BriviVik.Login.LoginForm f = new BriviVik.Login.LoginForm(nLoc_X, nLoc_Y, this.Width, this.Height);

            f.Owner = this;
            f.ShowDialog();

            if ((TabType == EmActivityType.BuylistAct))
            {
                if (f.mResultCode == EM_ResultCode.RC_InitCode_Succ)
                {
                    this.syncPaper(true);
                    this.logInUI();
                }
                else if (f.mResultCode == EM_ResultCode.RC_Login_Succ_ChangeUser)
                {
                    this.syncUser(true);
                    this.logInUI();
                }
                else if (f.mResultCode == EM_ResultCode.RC_NotifyCode_ExitCode)
                {
                    this.Close();
                    return;
                }
            } else if (TabType == EmActivityType.ShelfAct) {
                _selectTab_Shelf();
            }
        }

        private void logInUI() {
        }

        /// <summary>
        /// After confirmation, BizMgr.login is called with the unknown owner id and empty
        /// credentials. The views of the current tab are then cleared so the previous user's books
        /// disappear.
        /// </summary>
        private void logOut() {

            if (System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show("로그아웃 하시겠습니까?", "로그아웃", System.Windows.Forms.MessageBoxButtons.OKCancel)) {
                return;
            }

            BizMgr.login(null, ReaderMgr, ShelfManager.getInstance(), false, ConfigValue.UnknownOwnerId, "", ReaderMgr.getUserLoginSveType());

            if (this.TabType == EmActivityType.ShelfAct) {
                this.ShelfListLat.Controls.Clear();
                this.BookViewPanelList.Clear();
                this.BookViewLat.Controls.Clear();
            } else if (this.TabType == EmActivityType.BuylistAct) {
                this.BookViewPanelList.Clear();
                this.BookViewLat.Controls.Clear();
            }
            this.Invalidate();
        }

        /// <summary>
        /// With isReload the book views are cleared and paging reset before the fetch. Without it,
        /// the page held in m_nCurrPageNaviIndex is fetched as is.
        /// </summary>
        private void syncPaper(bool isReload){
            if (isReload) {
                this.BookViewLat.Controls.Clear();
                this._initValue();
            }

            this.createBookItemViews();
        }

        /// <summary>
        /// SynchForm runs modally and fills the pool for the current search word, sort, page and
        /// page size. The totals and keys are read back only after it closes.
        /// </summary>
        private void createBookItemViews() {

            SynchForm synchForm = new SynchForm(true, this.Location.X, this.Location.Y, this.Width, this.Height);
            synchForm.Owner = this;
            synchForm.setParam(true, SearchWord, this.BookSortType, this.m_nCurrPageNaviIndex, this.ItemSizePerPage);
            synchForm.ShowDialog();

            List<string> bkList = null;
            int bkListSize;

            // Paging is driven by the total, not by the key list length, because the list holds
            // one page while the total counts every match.
            if ( IsSearchMode ) {
                bkListSize = BkPool.SearchBookTotalSize;
            } else {
                bkListSize = BkPool.BuyBookTotalSize;
            }

            if ( IsSearchMode ) {
                bkList = BkPool.getSearchBookKeyList();
            } else {
                bkList = BkPool.getBuyBookKeyList();
            }

            this._createBookItemViews(bkList, bkListSize);
        }

        /// <summary>
        /// ShelfOrder and SelectedShelfItem are updated first. BookKeyList is then refilled from
        /// the database with the manager's sort settings and no search word, and the views are
        /// rebuilt from it.
        /// </summary>
        private void changeShelf( int nShelfOrder ) { 
            ShelfOrder = nShelfOrder;
            SelectedShelfItem = ShelfMgr.getShelf(ShelfOrder);

            BookKeyList.Clear();
            string strSearchWord = "";
            BookPool.getInstance().selectDB_BookKey(BookKeyList, null, ReaderMgr.getUserId(), ShelfMgr.getShelf(ShelfOrder).getKey(), ShelfMgr.getShelfBookSortType(), ShelfMgr.getShelfBookSortOrderBy(), EmBuyType.All, ShelfMgr.getBookDisplayStyle(), strSearchWord);

            _createBookItemViews(BookKeyList, BookKeyList.Count);
        }

        /// <summary>
        /// Shared by both list tabs and the shelf search. On the purchase tab an empty list still
        /// redraws the navigation as page 1 of 1.
        /// </summary>
        private void _createBookItemViews(List<string> bkList, int nTotalBookSize) {
            // Layouting the bookList on the bookitem panel
            this.TotalBookSize = nTotalBookSize;

            if (bkList == null) {
                return;
            }

            int nGap = 0;
            if (TabType == EmActivityType.BuylistAct) {

                if (bkList.Count == 0) {
                    this.calcPageNavi(1, 1);
                    return;
                }

                // Page count is the total divided by the page size, rounded up. Example: 45 books
                // at 20 per page give 45/20 = 2 with remainder 5, so 3 pages.
                int totalPageCnt = TotalBookSize / this.ItemSizePerPage;
                if ((TotalBookSize % this.ItemSizePerPage) > 0)
                    totalPageCnt++;
                this.calcPageNavi(m_nCurrPageNaviIndex, totalPageCnt);

                // nGap spreads the leftover width of a row as extra side margin for each book.
                // Example: a 767 px usable width with 150 px per book gives hCnt 5, remainder 17,
                // and nGap 17/10 = 1.
                int screenWidth = this.BookViewLat.Width - 20 - ConfigValue.gUIScrollThumbWidth;
                int hCnt = screenWidth / ConfigValue.BkLatWidth;
                nGap = (screenWidth % ConfigValue.BkLatWidth) / (hCnt * 2);
            } else if (TabType == EmActivityType.ShelfAct) {

                int screenWidth = this.BookViewLat.Width - 20 - ConfigValue.gUIScrollThumbWidth;
                int hCnt = screenWidth / ConfigValue.BkLatWidth;
                nGap = (screenWidth % ConfigValue.BkLatWidth) / (hCnt * 2);
            } else if (TabType == EmActivityType.PublishingInfoAct) {
                return;
            }


            // Old views go before new ones are added. BookViewPanelList mirrors BookViewLat's
            // BookView children, and _resizedForm uses it to reset margins.
            this.BookViewLat.Controls.Clear();
            this.BookViewPanelList.Clear();

            foreach (string key in bkList) {
                Book bk = null;
                // A key whose lookup throws ends the whole pass at that point, keeping the views
                // already added.
                try {
                    bk = BkPool.getBook(key);
                } catch (Exception) {
                    bk = null;
                    return;
                }

                if (bk != null) {

                    BookView bkView = null;
                    // The second BookView argument is true only on the shelf tab.
                    if (TabType == EmActivityType.BuylistAct) {
                        bkView = new BookView(bk, false);
                    } else if (TabType == EmActivityType.ShelfAct) {
                        bkView = new BookView(bk, true);
                    }

                    BookViewPanelList.Add(bkView);

                    this.BookViewLat.Controls.Add(bkView);

                    bkView.calcTitle();
                    bkView.BackColor = System.Drawing.Color.Transparent;
                    bkView.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    bkView.Cursor = System.Windows.Forms.Cursors.Hand;
                    bkView.Name = "bookItemView";
                    bkView.Size = new System.Drawing.Size(ConfigValue.BkViewWidth, ConfigValue.BkViewHeight);
                    // Placement is left to BookViewLat; only the margin is set here, 20 px plus
                    // nGap on each side.
                    bkView.Margin = new System.Windows.Forms.Padding(20+nGap, 20, 20+nGap, 20);

                    bkView.MouseClick += new MouseEventHandler(this.onBookItemView_MouseClick);
                }
            }
        }

        /// <summary>
        /// Disposes and removes every selected view, then empties the selection list. When
        /// delBookList is given, each view's book is handed to it for later cleanup. Callers reset
        /// SelectedBookCnt themselves.
        /// </summary>
        private void _removeSelectedBookView(List<Book> delBookList) {
            foreach ( BookView view in SelectedBkViewList)
            {
                if ( delBookList != null ) {
                    delBookList.Add(view.Bk);
                }

                view.Dispose();
                this.BookViewLat.Controls.Remove(view);
                this.BookViewPanelList.Remove(view);
            }

            this.SelectedBkViewList.Clear();
        }

        private void syncUser(bool isReload) {
        }

        /// <summary>
        /// Redraws the buttons for the block holding the current page. The first call after
        /// _initValue always starts at page 1; later calls compute the block start. Example: page
        /// 23 of 30 gives (23-1)/10 = 2, so the block covers pages 21 to 30.
        /// </summary>
        private void calcPageNavi(int nCurrPageIndex, int nTotalPageIndex) {

            this.Navigation.Controls.Clear();

            int nStartPageIdx = 1;
            this.m_nTotalPageNaviIndex = nTotalPageIndex;

            if (this.m_nStartPageNaviIndex == 0) {
                this.m_nStartPageNaviIndex = 1;
            } else {
                nCurrPageIndex--;
                int divVvalue = nCurrPageIndex / this.m_nScreenMaxPageSize;
                nStartPageIdx = (m_nScreenMaxPageSize * divVvalue) + 1;
            }
            this.m_nStartPageNaviIndex = nStartPageIdx;

            int startBtnPosY = 0;
            int startBtnPosX = 0;

            // First always targets page 1.
            this.PageOrderFirstBtn.setPageOrderIdx(1);
            this.PageOrderFirstBtn.Location = new System.Drawing.Point(startBtnPosX, startBtnPosY);
            this.PageOrderFirstBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Navigation.Controls.Add(this.PageOrderFirstBtn);

            startBtnPosX = startBtnPosX + this.PageOrderFirstBtn.Width;
            startBtnPosX += 5;

            // Prev is disabled only in the first block. Otherwise it carries the last page of the
            // block before.
            if ( nStartPageIdx == 1 ) {
                this.PageOrderPrevBtn.setPageOrderIdx(0);
                this.PageOrderPrevBtn.Cursor = System.Windows.Forms.Cursors.Arrow;
            } else {
                this.PageOrderPrevBtn.setPageOrderIdx(nStartPageIdx - 1);
                this.PageOrderPrevBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            this.PageOrderPrevBtn.Location = new System.Drawing.Point(startBtnPosX, startBtnPosY);
            this.Navigation.Controls.Add(this.PageOrderPrevBtn);

            startBtnPosX = startBtnPosX + this.PageOrderPrevBtn.Width;
            startBtnPosX += 5;

            // Fills at most ten numbered slots and stops once the page number passes the total.
            // Slots not reached stay out of Navigation because its controls were cleared above.
            // Example: 3 pages show slots 1 to 3 only.
            for (int offsetNum = 1; offsetNum <= this.m_nScreenMaxPageSize; offsetNum++) {
                if ( nStartPageIdx > nTotalPageIndex ) {
                    break;
                }
                PageOrderIndexCtrl btn = null;

                switch ( offsetNum ) {
                    case 1 :
                        btn = this.PageOrder1Btn;
                        break;
                    case 2:
                        btn = this.PageOrder2Btn;
                        break;
                    case 3:
                        btn = this.PageOrder3Btn;
                        break;
                    case 4:
                        btn = this.PageOrder4Btn;
                        break;
                    case 5:
                        btn = this.PageOrder5Btn;
                        break;
                    case 6:
                        btn = this.PageOrder6Btn;
                        break;
                    case 7:
                        btn = this.PageOrder7Btn;
                        break;
                    case 8:
                        btn = this.PageOrder8Btn;
                        break;
                    case 9:
                        btn = this.PageOrder9Btn;
                        break;
                    case 10:
                        btn = this.PageOrder10Btn;
                        break;
                }

                btn.setPageOrderIdx(nStartPageIdx);
                btn.Text = nStartPageIdx.ToString();
                btn.Location = new System.Drawing.Point(startBtnPosX, 0);

                // The current page gets a white background; the others get light grey.
                if (this.m_nCurrPageNaviIndex == nStartPageIdx) {
                    btn.BackColor = Color.White;
                } else {
                    btn.BackColor = Color.FromArgb(245, 245, 245);
                }

                btn.Cursor = System.Windows.Forms.Cursors.Hand;

                this.Navigation.Controls.Add(btn);
                startBtnPosX = startBtnPosX + btn.Width;
                startBtnPosX += 5;

                nStartPageIdx++;
            }

            // Next carries the first page of the following block, or 0 when this block reaches the
            // last page. Navigation_MouseClick ignores an index of 0.
            if (nStartPageIdx > nTotalPageIndex) {
                this.PageOrderNextBtn.setPageOrderIdx(0);
                this.PageOrderNextBtn.Cursor = System.Windows.Forms.Cursors.Arrow;
            } else {
                this.PageOrderNextBtn.setPageOrderIdx(nStartPageIdx);
                this.PageOrderNextBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            this.PageOrderNextBtn.Location = new System.Drawing.Point(startBtnPosX, 0);
            this.Navigation.Controls.Add(this.PageOrderNextBtn);

            startBtnPosX = startBtnPosX + this.PageOrderNextBtn.Width;
            startBtnPosX += 5;

            // Last always targets the final page, even when that page is current.
            this.PageOrderLastBtn.setPageOrderIdx(nTotalPageIndex);
            this.PageOrderLastBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PageOrderLastBtn.Location = new System.Drawing.Point(startBtnPosX, startBtnPosY);
            this.Navigation.Controls.Add(this.PageOrderLastBtn);

            startBtnPosX = startBtnPosX + this.PageOrderLastBtn.Width;


            // The strip is sized to the exact width of the placed buttons and centred in NaviLat.
            this.Navigation.Size = new Size(startBtnPosX, 30);
            this.Navigation.Location = new Point((this.NaviLat.Width - startBtnPosX)/2, 20);
        }

        /// <summary>
        /// Toggles the login state: a logged-in user is asked to log out, anyone else gets the
        /// login dialog.
        /// </summary>
        private void BtnSynch_Click(object sender, EventArgs e) {
            this.preTranslateUserMsged();

            if ( this.ReaderMgr.isLogin() ) {
                this.logOut();
                return;
            }

            this.logIn();
        }



        /// <summary>
        /// Routes a book click. In edit mode it only toggles selection. Outside edit mode a right
        /// click does nothing, and otherwise the book is opened, downloaded or passed to the
        /// quick-buy path depending on its state.
        /// </summary>
        private void onBookItemView_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			
			
			preTranslateUserMsged();

            SelectedBkView = null;
            this.Select();

            // sender is the BookView whose MouseClick was subscribed in _createBookItemViews.
            BookView selectedBookView = (BookView)sender;
            if (selectedBookView == null) return;

            if (IsShelfEditMode) {
                // The selection flag lives on the Book, so it survives view rebuilds.
                // addSelectedBook keeps the count and the list in step with it.
                selectedBookView.Bk.mUxSeletedStatus = !selectedBookView.Bk.mUxSeletedStatus;

                addSelectedBook(selectedBookView.Bk.mUxSeletedStatus, selectedBookView);
                selectedBookView.Invalidate();
                return;
            }

            if (e.Button == MouseButtons.Right) {
                return;
            }

            Book bk = selectedBookView.Bk;

            // In internal-test builds, a book without an RO key can be neither opened nor
            // downloaded.
            if ( ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest ) {
                if ( bk.getROKey().Equals("")) {
                    MessageBox.Show("해당 도서가 업로드 되지 않았습니다.", "도서 다운로드 오류");
                    return;
                }
            }

            this.SelectedBkView = selectedBookView;

            // Serial goods are ignored here. An action type of 0 sends registered and downloadable
            // books to the quick-buy path.
            if (bk.getGoodsType() != EmGoodsType.SERIAL) {
                int actionType = bk.getActionType();

                // A registered book file opens directly. A failed or not-yet-started download is
                // downloaded first. Other statuses do nothing.
                if ( EmBookStatus.Book_File_Reged == bk.getBookStatus() ) {
                    if (actionType == 0) {
                        this.showLatQuickBuyEbook(true, bk);
                        return;
                    }
                    this.openBook(bk);

                }
                else if (EmBookDownloadStatus.download_error == bk.getBookDownloadStatus() ||
                         EmBookDownloadStatus.download_ready == bk.getBookDownloadStatus())
                {

                    if (actionType == 0)
                    {
                        this.showLatQuickBuyEbook(true, bk);
                        return;
                    }
                    this.doFileDownload(this.BkPool, bk);
                }
            }

        }

        /// <summary>
        /// The casts to int rely on EmBookStatus being declared in progress order. Below
        /// Book_Metadata_Reg_Done, the book's metadata is registered, its thumbnail is copied from the
        /// temp path and the status is saved. Otherwise the RO data is requested again and saved.
        /// Either way the modal DownloadBookForm follows, and the clicked item is repainted after
        /// it closes.
        /// </summary>
        private void doFileDownload(BookPool bkPool, Book book) {
            if ( (int)book.getBookStatus() < (int)EmBookStatus.Book_Metadata_Reg_Done ) {
                book.setBookStatus(EmBookStatus.Book_Metadata_Reg_Ready);
                ImportBook.regMetaBookItem(null, book, ReaderMgr.StorageType, Utility.getTimeByCurrent(), BookPool.getInstance(), ReaderMgr.getUserId());

                book.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);

                bkPool.updateDB_BookStatus(null, book);

                book.setBookDownloadStatus(EmBookDownloadStatus.download_start);

                Utility.copyFile(book.BkThumbTempPath, book.BkThumbPath);
                book.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);

                bkPool.updateDB_BookStatus(null, book);
            } else {
                book.setBookDownloadStatus(EmBookDownloadStatus.download_start);

                RequestBookInfoPrcl tReqMsg = new RequestBookInfoPrcl(book, book.getOwnerId(), book.getBookCode());
                tReqMsg.action();

                BkPool.updateDB_BookRO(null, book);
            }

            DownloadBookForm f = new DownloadBookForm(book, this.Location.X, this.Location.Y, this.Width, this.Height);
            f.Owner = this;
            f.ShowDialog();

            // The click handler sets SelectedBkView before calling this method, so repainting it
            // shows the book's new state.
            SelectedBkView.Invalidate();
            
        }

        /// <summary>
        /// Opening is refused while ReaderMgr holds any viewer; the first registered viewer is
        /// brought forward instead.
        /// </summary>
        private void openBook(Book openBk) {
            if (ReaderMgr.getViewerFormSize() > 0) {
                MessageBox.Show("이미 열려진 도서가 있습니다.", "::: 도서 열기 :::");

                setFrontViewer(ReaderMgr, openBk);

                return;
            }

            // The selected book, the opened flag, the cover and the stored book data are set or
            // loaded before decryption, so the viewer built below finds them ready.
            BkPool.setSelectedBook( openBk );

            openBk.IsOpendBook = true;
            openBk.loadCover();
            BkPool.selectDB_BookDatas( null, openBk );

				string strCyberRightKey = "";
				// The decryption key depends on the build type. User builds derive a rights key
				// from the owner id when logged in, or use a built-in constant otherwise, and
				// decrypt the RO key with it. Internal-test builds use the RO key unchanged.
				if (ConfigValue.getServiceAppType() == EmServiceAppType.ByUser) {
					if ( this.ReaderMgr.isLogin() ) {
						strCyberRightKey = global::BriviVik.Libs.Allebex.DRM.Calrorex.getRightsKey("", EmBookFileType.EPUB, openBk.getOwnerId());
						strCyberRightKey = BriviVik.Libs.Allebex.DRM.Calrorex.Decrypt(openBk.ROKey, strCyberRightKey);

					} else {
						strCyberRightKey = Calrorex.Decrypt(openBk.ROKey, "romanFreeXXXXXXXXXXXXXXXXXXXXXXX");
					}
				} else if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest ) {
					strCyberRightKey = openBk.ROKey;
				}

				// The EPUB is decrypted into a separate security file and unzipped into its
				// folder. Only on success is the viewer created, registered and shown modelessly;
				// the registration blocks later opens.
				if (global::BriviVik.Libs.Allebex.DRM.Calrorex.DecryptFile(openBk.getEpubFileLocalPath(), openBk.getEpubFileSecurityFilePath(), strCyberRightKey) ) {
                    ImportBook.unzipFolder(openBk.getEpubFileSecurityFilePath(), openBk.getEpubFileSecurityLocation(), "", false);

                    this.SelectedOpenBookView = SelectedBkView;

                    mViewer = new EpubViewerForm( this, openBk );
                    ReaderMgr.addViewerForm( mViewer );
                    mViewer.Show();
                }
                else {
                    MessageBox.Show("해당 도서의 DRM에 문제가 발생했습니다.\n\n" + "도서를 삭제 후 다시 이용해 주세요.", "::: 도서 열기 :::");
                }
        }

        /// <summary>
        /// Public so other forms can repaint the opened book's item. A missing view, or an
        /// Invalidate that throws, is ignored.
        /// </summary>
        public void invalidateOpenBookView() { 
            if ( this.SelectedOpenBookView == null) {
                return;
            }
            try {
                this.SelectedOpenBookView.Invalidate();
            } catch ( System.Exception ) {
                return;
            }
        }

        /// <summary>
        /// Only the first form in the viewer list is brought to the front.
        /// </summary>
        private void setFrontViewer(ReaderManager mgr, Book book) {
            foreach (Form viewer in mgr.mViewerFormList) {
                viewer.BringToFront();
                break;
            }
        }

        private delegate void openBooksCallback(Book childBook, bool isAdult, bool isBuy);

        /// <summary>
        /// Called off the UI thread, it marshals itself onto that thread with the same arguments;
        /// Invoke blocks until the call finishes.
        /// </summary>
        public void openBooks(Book childBook, bool isAdult, bool isBuy){
            // thread invoke
            if (this.InvokeRequired) {
                openBooksCallback d = new openBooksCallback( this.openBooks );
                this.Invoke(d, new object[] { childBook, isAdult, isBuy });
            }
        }

        private void MenuItemDelBook_Click(object sender, EventArgs e) {
        }

        public void hideGroupBookCtrl() {
        }

        private bool showGroupBookInfo(BookItemView bookItemView, int mouseX, int mouseY) {
            return true;
        }

        private void _deleteBook(List<BookItemView> listDelView) {

        }

        private void _deleteBook(BookItemView delView) {

        }


        private void addBookView() {
        }

        private void showLatQuickBuyEbook( bool iss, Book bk ) {
        }

        /// <summary>
        /// Buttons carry their target in a page index. Index 0 marks a disabled Prev or Next, and
        /// the current page is skipped. Only a real change refetches through createBookItemViews,
        /// which also rebuilds the button block.
        /// </summary>
        private void Navigation_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {

            this.preTranslateUserMsged();

            int pageIdx = ((PageOrderIndexCtrl)sender).getPageOrderIdx();

            if (pageIdx == 0)
                return;

            if ( pageIdx == this.m_nCurrPageNaviIndex) {
                return;
            }

            this.m_nCurrPageNaviIndex = pageIdx;

            createBookItemViews();
        }

        /// <summary>
        /// Both return false, so the mouse handlers that test them never stop a drag.
        /// </summary>
        public bool preTranslateUserMsging() {
            return false;
        }

        public bool preTranslateUserMsged() {
            return false;
        }

        /// <summary>
        /// The form surface and MainMenuPanel drive the same drag helpers, so either one moves the
        /// borderless window.
        /// </summary>
        private void ShelfForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (this.preTranslateUserMsging()) {
                return;
            }

            this._MoveFormStart();
        }

        private void ShelfForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            this._MoveForm();
        }

        private void ShelfForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (this.preTranslateUserMsged()) {
                return;
            }

            this._MoveFormEnd();
        }

        private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (this.preTranslateUserMsging()) {
                return;
            }

            this._MoveFormStart();
        }

        private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            this._MoveForm();
        }

        private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (this.preTranslateUserMsged()) {
                return;
            }

            this._MoveFormEnd();
        }

        /// <summary>
        /// Records the screen positions of the pointer and the form at mouse down.
        /// </summary>
        private void _MoveFormStart() {
            this.m_bMoveViewerForm = true;
            this.ptMouseCurrentPos = MousePosition;
            this.ptFormCurrentPos = this.Location;
        }

        /// <summary>
        /// Moves the form by the pointer's change since the last move, then stores both new
        /// positions as the next baseline. Example: with the form at (100,100), a pointer move from
        /// (300,20) to (310,25) puts the form at (110,105).
        /// </summary>
        private void _MoveForm() {
            if (this.m_bMoveViewerForm) {
                Point ptMouseCurrent = MousePosition;
                Point ptForm = new Point(0, 0);

                ptForm.X = ptMouseCurrent.X - this.ptMouseCurrentPos.X + this.ptFormCurrentPos.X;
                ptForm.Y = ptMouseCurrent.Y - this.ptMouseCurrentPos.Y + this.ptFormCurrentPos.Y;

                this.Location = ptForm;

                this.ptFormCurrentPos = ptForm;
                this.ptMouseCurrentPos = ptMouseCurrent;

            }
        }

        private void _MoveFormEnd() {
            this.m_bMoveViewerForm = false;
        }

        private void MenuWindowClose_Click( object sender, EventArgs e ) {
            this.Close();
        }

        /// <summary>
        /// Enter runs the purchase-list search, as the search icon does.
        /// </summary>
        private void SearchBkCtrl_BuyList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (Keys.Return == e.KeyCode) {
                this._searchBookOnBuylist();
            }
        }

        private void SearchBkBtn_BuyList_Click(object sender, EventArgs e) {
            this.preTranslateUserMsged();
            this._searchBookOnBuylist();
        }

        /// <summary>
        /// An empty trimmed word drops both cached key lists and returns to the unfiltered purchase
        /// list. Any other word enters search mode and reloads through syncPaper, which also clears
        /// the views. Both paths reset paging to page 1.
        /// </summary>
        private void _searchBookOnBuylist() {
            string searchWord = SearchBkCtrl_BuyList.Text.ToString().Trim();

            if (searchWord.Equals("")) {
                this.preTranslateUserMsged();

                this.SearchBkCtrl_BuyList.Text = "";
                this.BkPool.deleteBuyBookKeyList();
                BookPool.getInstance().deleteSearchBookKeyList();
                this.IsSearchMode = false;
                this.SearchWord = "";
                this._initValue();
                this.createBookItemViews();
            } else {
                BookPool.getInstance().deleteSearchBookKeyList();
                this.IsSearchMode = true;
                this.SearchWord = searchWord;
                this.BkPool.deleteBuyBookKeyList();
                this._initValue();
                this.syncPaper(true);
            }
        }

        /// <summary>
        /// Performs the same reset as an empty search word.
        /// </summary>
        private void SearchBkCloseBtn_BuyList_Click( object sender, EventArgs e ) {
            this.preTranslateUserMsged();

            this.SearchBkCtrl_BuyList.Text = "";
            this.BkPool.deleteBuyBookKeyList();
            BookPool.getInstance().deleteSearchBookKeyList();
            this.IsSearchMode = false;
            this.SearchWord = "";
            this._initValue();
            this.createBookItemViews();
        }

        private void ResizePanel_RB_MouseDown( object sender, MouseEventArgs e ) {
            this._resizeFormStart( sender, e );
        }

        private void ResizePanel_RB_MouseMove( object sender, MouseEventArgs e ) {
            this._resizeFormRBMove( sender, e );
        }

        private void ResizePanel_RB_MouseUp( object sender, MouseEventArgs e ) {
            this._resizeFormRBEnd( sender, e );
        }

        /// <summary>
        /// The resize cursor is offered only outside full screen; every resize step checks
        /// m_bFullScreen as well.
        /// </summary>
        private void ResizePanel_RB_MouseEnter( object sender, EventArgs e ) {
            if ( m_bFullScreen ) {
                this.ResizePanel_RB.Cursor = Cursors.Default;
                return;
            }

            this.ResizePanel_RB.Cursor = Cursors.SizeNWSE;
        }

        private void ResizePanel_RB_MouseLeave( object sender, EventArgs e ) {
            this.ResizePanel_RB.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only the left button starts a resize, but the start point is recorded for any button.
        /// </summary>
        private void _resizeFormStart( object sender, MouseEventArgs e ) {
            if ( m_bFullScreen ) {
                return;
            }
            
            if ( e.Button == System.Windows.Forms.MouseButtons.Left ) {
                m_bMoveViewerForm = true;
            }
            Control c = (Control)sender;
            startPoint = c.PointToScreen( new Point( e.X, e.Y ) );
        }

        /// <summary>
        /// Shows a dashed preview instead of resizing live. The previous rectangle is drawn once
        /// more first to erase it, because reversible frames invert the pixels they cover.
        /// </summary>
        private void _resizeFormRBMove( object sender, MouseEventArgs e ) {
            if ( m_bFullScreen ) {
                return;
            }
            if (!m_bMoveViewerForm ) {
                return;
            }

            // Hide the previous box.
            ControlPaint.DrawReversibleFrame( theRectangle, this.BackColor, FrameStyle.Dashed );

            // Create a rectangle using the new location.
            Point btnPos = ((Control)sender).PointToScreen( new Point( e.X, e.Y ) );

            // The new size is the stored size plus the pointer's travel. Example: from 1024x768, a
            // drag of (+200, +100) previews 1224x868.
            int nTtempScreenWidth = mScreenWidth + (btnPos.X - startPoint.X );
            int nTtempScreenHeight = mScreenHeight + (btnPos.Y - startPoint.Y );

            // When both sides exceed the minimum, the outline is drawn as computed. Otherwise a
            // width at or below 1024 is drawn as 1024 and a height at or below 550 as 768; a
            // height from 551 to 768 is drawn unchanged.
            if ( nTtempScreenWidth > 1024 && nTtempScreenHeight > 768 ) {
            
                ptMouseCurrentPos.X = btnPos.X;
                ptMouseCurrentPos.Y = btnPos.Y;

                theRectangle = new Rectangle(this.Left, this.Top, nTtempScreenWidth, nTtempScreenHeight );
                
                // Draw the new horizontal rule, save current x and y
                ControlPaint.DrawReversibleFrame( 
                    theRectangle, 
                    this.BackColor , 
                    FrameStyle.Dashed );
            } else {
                if ( nTtempScreenWidth <= 1024 ) {
                    ptMouseCurrentPos.X = this.Left + 1024;
                    nTtempScreenWidth = 1024;
                }
                if ( nTtempScreenHeight <= 550 ) {
                    ptMouseCurrentPos.Y = this.Top + 768;
                    nTtempScreenHeight = 768;
                }
                theRectangle = new Rectangle( this.Left, this.Top, nTtempScreenWidth, nTtempScreenHeight );
                // Draw the new horizontal rule, save current x and y
                ControlPaint.DrawReversibleFrame( 
                    theRectangle, 
                    this.BackColor , 
                    FrameStyle.Dashed );
            }
            
        }

        /// <summary>
        /// Erases the last outline, applies the final size clamped to at least 1024x768, stores it
        /// and relays out. Resetting theRectangle stops the next drag from erasing a frame that is
        /// no longer drawn.
        /// </summary>
        private void _resizeFormRBEnd( object sender, MouseEventArgs e ) {
            if ( m_bFullScreen ) {
                return;
            }

            m_bMoveViewerForm = false;

            // Hide the previous box.
            ControlPaint.DrawReversibleFrame( theRectangle, this.BackColor, FrameStyle.Dashed );

            Point btnPos = ((Control)sender).PointToScreen( new Point( e.X, e.Y ) );

            int newWidth = mScreenWidth + ( btnPos.X -  startPoint.X );
            int newHeight = mScreenHeight + ( btnPos.Y -  startPoint.Y );

            if ( newWidth <= 1024 ) {
                newWidth = 1024;
            }
            if ( newHeight <= 768 ) {
                newHeight = 768;
            }

            theRectangle = new Rectangle( 0, 0, 0, 0 );
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Normal;
            // In Normal state, setting Size also raises OnResize, which copies the size into
            // mScreenWidth and mScreenHeight.
            this.Size = new Size( newWidth, newHeight );

            mScreenWidth = newWidth;
            mScreenHeight = newHeight;

            this._resizedForm( mScreenWidth, mScreenHeight ); 
        }

        /// <summary>
        /// Re-runs _initLayout, then recomputes the side margin from the new BookViewLat width with
        /// the same formula as _createBookItemViews. Existing views reflow without being rebuilt.
        /// </summary>
        private void _resizedForm(int nFormWidth, int nFormHeight){
            _initLayout(nFormWidth, nFormHeight);

            if (TabType == EmActivityType.ShelfAct) {
                int nGap = 0;
                int screenWidth = this.BookViewLat.Width - 20 - ConfigValue.gUIScrollThumbWidth;
                int hCnt = screenWidth / ConfigValue.BkLatWidth;
                nGap = (screenWidth % ConfigValue.BkLatWidth) / (hCnt * 2);
                foreach (BookView view in BookViewPanelList) {
                    view.Margin = new System.Windows.Forms.Padding(20 + nGap, 20, 20 + nGap, 20);
                }
            } else if (TabType == EmActivityType.BuylistAct) {
                int nGap = 0;
                int screenWidth = this.BookViewLat.Width - 20 - ConfigValue.gUIScrollThumbWidth;
                int hCnt = screenWidth / ConfigValue.BkLatWidth;
                nGap = (screenWidth % ConfigValue.BkLatWidth) / (hCnt * 2);
                foreach (BookView view in BookViewPanelList) {
                    view.Margin = new System.Windows.Forms.Padding(20 + nGap, 20, 20 + nGap, 20);
                }

            }
        }

        /// <summary>
        /// Performs the same login toggle as BtnSynch_Click.
        /// </summary>
        private void LoginBtn_Click( object sender, EventArgs e ) {
            this.preTranslateUserMsged();

            if ( this.ReaderMgr.isLogin() ) {
                this.logOut();
                return;
            }

            this.logIn();

        }

        /// <summary>
        /// A reload needs a login; otherwise the click does nothing.
        /// </summary>
        private void SynchBtn_BuyList_Click( object sender, EventArgs e ) {
            this.preTranslateUserMsged();

            if ( this.ReaderMgr.isLogin() ) {
                this.syncPaper(true);
            }
        }

        private void LogoBtn_Click( object sender, EventArgs e ) {
        }

        /// <summary>
        /// Builds an in-memory book with fixed test metadata and registers it like a first
        /// download. It then attaches test.epub from the program folder and opens it without
        /// decryption.
        /// </summary>
        internal void openTestBook() {
            Book openBk = new Book();
            openBk.setOwnerId( ReaderMgr.getUserId() );
            openBk.setGoodsType(EmGoodsType.ONE_VOLUME);
            openBk.setBookKey( "00" );
            
            openBk.setTitle("테스트용 도서");
            openBk.setAuthor( "테스트 저자" );
            openBk.setPublisher( "테스트 출판사" );
            openBk.setBookCode("01");
            openBk.setROKey("");

            // Follows the same single-viewer rule as openBook.
            if (ReaderMgr.getViewerFormSize() > 0) {
                MessageBox.Show("이미 열려진 도서가 있습니다.", "::: 도서 열기 :::");
                setFrontViewer(ReaderMgr, openBk);

                return;
            }

            openBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Ready);
            ImportBook.regMetaBookItem(null, openBk, ReaderMgr.StorageType, Utility.getTimeByCurrent(), BookPool.getInstance(), ReaderMgr.getUserId());
            openBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);

            BkPool.updateDB_BookStatus(null, openBk);

            openBk.setBookDownloadStatus(EmBookDownloadStatus.download_start);

            openBk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);

            BkPool.updateDB_BookStatus(null, openBk);

            string filePath = ConfigPath.m_defProcExePath + "\\test.epub";
            ImportBook.regMetaFileByTest(openBk, filePath, BkPool);

            BkPool.updateDB_Pref_Book( null, openBk);

            BkPool.setSelectedBook(openBk);

            openBk.IsOpendBook = true;
            openBk.loadCover();
            BkPool.selectDB_BookDatas(null, openBk);

            // The test file is unzipped as it is, with no DRM step.
            ImportBook.unzipFolder(filePath, openBk.getEpubFileSecurityLocation(), "", false);

            this.SelectedOpenBookView = SelectedBkView;

            mViewer = new EpubViewerForm(this, openBk);
            ReaderMgr.addViewerForm(mViewer);
            mViewer.Show();
        }

        private void StoreTabBtn_Click(object sender, EventArgs e)
        {
            // Opens the service domain with the browser executable named in the call; the form
            // itself is unchanged.
            Process.Start("iexplore", NetPath.ServiceDomain);
        }

        /// <summary>
        /// The ad tab needs a login and a successful ad info request. Internal-test builds stop
        /// after the request.
        /// </summary>
        private void PubInfoTabBtn_Click(object sender, EventArgs e)
        {

            if (!ReaderMgr.isLogin())
            {
                return;
            }
            AdInfoPrcl tReqMsg = new AdInfoPrcl(ReaderMgr.getUserId());
            if (!tReqMsg.action())
            {
                MessageBox.Show("지속적으로 같은 현상이 나타나면 관리자에게 문의 바랍니다.");
                return;
            }

            if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest) {
                return;
            }

            TabType = EmActivityType.PublishingInfoAct;
            this.initTabMenu();

        }

        private void ShelfTabBtn_Click(object sender, EventArgs e) {
            _selectTab_Shelf();
        }

        /// <summary>
        /// Internal-test builds cannot switch to the shelf tab. logIn also enters the shelf tab
        /// through this method.
        /// </summary>
        private void _selectTab_Shelf() {
            if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest) {
                return;
            }

            TabType = EmActivityType.ShelfAct;
            this.initTabMenu();
        }

        /// <summary>
        /// The purchase tab has no build-type check.
        /// </summary>
        private void BuyListTabBtn_Click(object sender, EventArgs e) {
            TabType = EmActivityType.BuylistAct;
            this.initTabMenu();
        }

        /// <summary>
        /// Common entry for every tab. It leaves edit mode, resets to page 1 and restyles the three
        /// tab labels so only the active one is bold and white. It then lays out and loads the
        /// active tab.
        /// </summary>
        private void initTabMenu() {

            IsShelfEditMode = false;
            ReaderMgr.setEditMode( IsShelfEditMode );

            m_nCurrPageNaviIndex = 1;
            ShelfItemPanelList.Clear();

            if (this.TabType == EmActivityType.PublishingInfoAct) {
                PubInfoTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                PubInfoTabBtn.ForeColor = System.Drawing.Color.White;
            } else {
                PubInfoTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                PubInfoTabBtn.ForeColor = System.Drawing.Color.FromArgb(209, 198, 228);
            }

            if (this.TabType == EmActivityType.ShelfAct) {
                ShelfTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                ShelfTabBtn.ForeColor = System.Drawing.Color.White;
            } else {
                ShelfTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                ShelfTabBtn.ForeColor = System.Drawing.Color.FromArgb(209, 198, 228);
            }

            if (this.TabType == EmActivityType.BuylistAct) {
                BuyListTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                BuyListTabBtn.ForeColor = System.Drawing.Color.White;
            } else {
                BuyListTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                BuyListTabBtn.ForeColor = System.Drawing.Color.FromArgb(209, 198, 228);
            }


            if (this.TabType == EmActivityType.ShelfAct) {

                // On the shelf tab, a missing login triggers an automatic login from the stored
                // reader info before any shelf is read.
                if (!ReaderMgr.isLogin()) {
                    ReaderMgr.selectDB_ReaderUsedInfo( null );
                    BizMgr.autoLogin(null, BriviVik.Mgmt.ReaderManager.getInstance(), BriviVik.Mgmt.Shelf.ShelfManager.getInstance(), true, ReaderMgr.getUserId(), "", EmLoginSvcType.Evneren);
                }

                SubMenuPanel_Shelf.Show();
                SubMenuPanel_BuyList.Hide();
                SubMenuPanel_PubInfo.Hide();

                this.ShelfNormalModeMenuLat.Location = new Point(SubMenuPanel_Shelf.Width - 500, 14);
                this.ShelfNormalModeMenuLat.Show();
                this.changeSortMenu( ShelfMgr.getShelfBookSortType() );

                this.ShelfEditModeMenuLat.Location = new Point(SubMenuPanel_Shelf.Width - 370, 14);
                this.ShelfEditModeMenuLat.Hide();

                this.ShelfEditBtn.Location = new Point(SubMenuPanel_Shelf.Width - 60, 16);
                this.ShelfEditBtn.Text = "편집";
                this.ShelfEditBtn.ForeColor = Color.White;

                this.ShelfListFrameBorderLat.Show();
                this.ShelfListFrameBorderLat.Location = new Point(0, 124);
                this.ShelfListFrameBorderLat.Size = new Size(220, FormFrame.Height - 124);

                this.ShelfListFrameLat.Location = new Point(0, 1);
                this.ShelfListFrameLat.Size = new Size(219, this.ShelfListFrameBorderLat.Height - 1);
                this.ShelfListLat.Size = new Size(218, ShelfListFrameLat.Height - 50);

                this.AdViewLat.Hide();

                this.BookViewLat.Show();
                this.BookViewLat.Location = new Point(220, 124);
                this.BookViewLat.Padding = new System.Windows.Forms.Padding(10);
                this.BookViewLat.Size = new Size(FormFrame.Width - 220, FormFrame.Height - 124 - 10);

                this.NaviLat.Hide();

                // The default shelf is loaded first, then initShelfLayout highlights its row.
                // ShelfOrder must be set before both, because both read it.
                this.ShelfOrder = ShelfMgr.getDefShelfOrder();
                this.changeShelf( this.ShelfOrder );

                this.initShelfLayout( this.ShelfOrder );

            } else if (TabType == EmActivityType.BuylistAct) {
                SubMenuPanel_Shelf.Hide();
                SubMenuPanel_BuyList.Show();
                SubMenuPanel_PubInfo.Hide();

                // Entering the purchase tab resets the buy type to all and the sort to recent date
                // before fetching.
                ReaderMgr.setBuyType( EmBuyType.All );
                this.changeBuyTypeMenu_Buylist(EmBuyType.All);

                this.BuylistNormalModeMenuLat.Location = new Point(SubMenuPanel_BuyList.Width - 417, 14);
                this.SynchBtn_BuyList.Location = new Point(SubMenuPanel_BuyList.Width - 60, 14);

                this.BookSortType = EmBookSort.RecentDate;
                this.changeSortMenu_Buylist( this.BookSortType );

                this.AdViewLat.Hide();

                this.ShelfListFrameBorderLat.Hide();

                this.BookViewLat.Show();
                this.BookViewLat.Location = new Point(0, 124);
                this.BookViewLat.Padding = new System.Windows.Forms.Padding(10);
                this.BookViewLat.Size = new Size(FormFrame.Width, FormFrame.Height - 124 - 70);

                this.NaviLat.Show();
                this.NaviLat.Location = new Point(0, this.FormFrame.Height - 70);
                // NaviLat keeps this size and position until _initLayout runs again on a resize.
                this.NaviLat.Size = new Size( this.FormFrame.Width - 30, 70);
                this.Navigation.Location = new Point((this.NaviLat.Width - this.Navigation.Width)/2, 32);

                this.ShelfListLat.Controls.Clear();

                // The views appear only after the modal sync dialog has closed.
                createBookItemViews();
            } else {
                SubMenuPanel_Shelf.Hide();
                SubMenuPanel_BuyList.Hide();
                SubMenuPanel_PubInfo.Show();

                this.AdViewLat.Show();
                this.AdViewLat.Location = new Point(0, 124);
                this.AdViewLat.Padding = new System.Windows.Forms.Padding(10);
                this.AdViewLat.Size = new Size(FormFrame.Width, FormFrame.Height - 124 - 70);
                // Ad layout order: fonts and colours, then centring from the designer heights,
                // then reading the JSON and filling the sections, which re-stacks them by their
                // new heights.
                this.setDefaultAdControl();
                this.setCenterAdControl();
                getJsonForMainBannerAdControl();
                this.setMainUIAdControl();


                this.ShelfListLat.Controls.Clear();

                this.ShelfListFrameBorderLat.Hide();

                this.BookViewLat.Controls.Clear();
                this.BookViewLat.Hide();
                this.NaviLat.Hide();
            }
        }

        /// <summary>
        /// Fills the ad sections from the values read by getJsonForMainBannerAdControl and stacks
        /// them top to bottom with 30 px gaps. A section whose count is 0 keeps its designer size
        /// and gets no content control.
        /// </summary>
        public void setMainUIAdControl() {
            BriviVik.Shelf.AdInfo.bannerTOPUC bannerTOP = new BriviVik.Shelf.AdInfo.bannerTOPUC();
            BriviVik.Shelf.AdInfo.rmNewUC rmNew = new BriviVik.Shelf.AdInfo.rmNewUC();
            BriviVik.Shelf.AdInfo.rmNewUC rmChoice = new BriviVik.Shelf.AdInfo.rmNewUC();
            BriviVik.Shelf.AdInfo.rmOfferUC rmOffer = new BriviVik.Shelf.AdInfo.rmOfferUC();

            this.bannerTopPanel.Controls.Add( bannerTOP );
            if ( bannerTopCnt == 0) {
            } else {
                    bannerTOP.setBTUC(bannerTopCnt, bannerTopArr);
            }
            
            if (rmNewCnt > 0) {
                // Height is 370 px for every five items, rounded up. Example: 7 new items give
                // ceil(7/5) = 2 rows, so 740 px.
                int rmNewHeigth = Convert.ToInt32( Math.Ceiling( (Convert.ToDouble(rmNewCnt) / 5)) * 370 );
                this.rmNewPanel.Controls.Add(rmNew);
                this.rmNewPanel.Height = rmNewHeigth;

                rmNew.setrmNewUC(rmNewHeigth, rmNewCnt, rmNewArr);
            }

            if (rmOfferCnt > 0) {
                this.romanOfferPanel.Controls.Add(rmOffer);

                rmOffer.setRomanOffer(rmOfferArr);
            }

            if (rmChoiceCnt > 0) {
                int rmChoiceHeigth = Convert.ToInt32(Math.Ceiling((Convert.ToDouble(rmChoiceCnt) / 5)) * 370);
                this.rmChoicePanel.Controls.Add(rmChoice);
                this.rmChoicePanel.Height = rmChoiceHeigth;

                rmChoice.setrmNewUC(rmChoiceHeigth, rmChoiceCnt, rmChoiceArr);
            }

            // Each section starts 30 px below the previous one, so a taller new-book panel pushes
            // every later section down.
            rmOfferLabel.Location = new Point(rmNewLabel1.Location.X, rmNewPanel.Location.Y + rmNewPanel.Height + 30);
            romanOfferPanel.Location = new Point(rmNewLabel1.Location.X, rmOfferLabel.Location.Y + rmOfferLabel.Height + 30);
            rmTodayLabel1.Location = new Point(rmNewLabel1.Location.X, romanOfferPanel.Location.Y + romanOfferPanel.Height + 30);
            rmTodayLabel2.Location = new Point(rmTodayLabel1.Location.X + rmTodayLabel1.Width, romanOfferPanel.Location.Y + romanOfferPanel.Height + 30);
            rmChoicePanel.Location = new Point(rmNewLabel1.Location.X, rmTodayLabel1.Location.Y + rmTodayLabel1.Height + 30);
        
        }

        /// <summary>
        /// Reads the ad file and keeps four count and array pairs. All eight keys must be present
        /// and each count must parse as an integer, or this method throws.
        /// </summary>
        public void getJsonForMainBannerAdControl() { 
            string jsonText = File.ReadAllText(ConfigPath.AppBookAdFilePath);
            JObject jsonObj = JObject.Parse(jsonText);

            bannerTopCnt = int.Parse(jsonObj["bannerCnt"].ToString());
            bannerTopArr = JArray.Parse(jsonObj["banner"].ToString());

            rmNewCnt = int.Parse(jsonObj["ebookNewCnt"].ToString());
            rmNewArr = JArray.Parse(jsonObj["ebookNew"].ToString());

            rmOfferCnt = int.Parse(jsonObj["bannerOfferCnt"].ToString());
            rmOfferArr = JArray.Parse(jsonObj["bannerOffer"].ToString());

            rmChoiceCnt = int.Parse(jsonObj["ebookChoiceCnt"].ToString());
            rmChoiceArr = JArray.Parse(jsonObj["ebookChoice"].ToString());
        }

        /// <summary>
        /// Sets fonts and colours for the ad headings. The second part of each two-part heading
        /// gets a second colour.
        /// </summary>
        public void setDefaultAdControl() {

            this.BackColor = Color.FromArgb(250, 249, 250);
            this.rmNewLabel1.Font = new Font("NanumBarunGothic.ttf", 23f, FontStyle.Bold);
            this.rmNewLabel2.Font = new Font("NanumBarunGothic.ttf", 23f, FontStyle.Bold);
            this.rmNewLabel1.ForeColor = ColorTranslator.FromHtml("#1A232A");
            this.rmNewLabel2.ForeColor = ColorTranslator.FromHtml("#876CB8");
            rmOfferLabel.Font = new Font("NanumBarunGothic.ttf", 23f, FontStyle.Bold);
            rmOfferLabel.ForeColor = ColorTranslator.FromHtml("#1A232A");
            rmTodayLabel1.Font = new Font("NanumBarunGothic.ttf", 23f, FontStyle.Bold);
            rmTodayLabel2.Font = new Font("NanumBarunGothic.ttf", 23f, FontStyle.Bold);
            rmTodayLabel1.ForeColor = ColorTranslator.FromHtml("#1A232A");
            rmTodayLabel2.ForeColor = ColorTranslator.FromHtml("#876CB8");
        }
        /// <summary>
        /// Centres the top banner in AdViewLat and aligns every section 32 px right of the banner's
        /// left edge. Sections are stacked from their current heights with 30 px gaps.
        /// </summary>
        public void setCenterAdControl() {
            this.bannerTopPanel.Location = new Point((this.AdViewLat.Width - this.bannerTopPanel.Width) / 2, this.bannerTopPanel.Location.Y);
            this.rmNewLabel1.Location = new Point(this.bannerTopPanel.Location.X + 32, this.rmNewLabel1.Location.Y);
            this.rmNewLabel2.Location = new Point(this.rmNewLabel1.Location.X +this.rmNewLabel1.Width, this.rmNewLabel1.Location.Y);
            this.rmNewPanel.Location = new Point(this.rmNewLabel1.Location.X, this.rmNewPanel.Location.Y);


            this.rmOfferLabel.Location = new Point(this.rmNewLabel1.Location.X, this.rmNewPanel.Location.Y + this.rmNewPanel.Height + 30);
            this.romanOfferPanel.Location = new Point(this.rmNewLabel1.Location.X, this.rmOfferLabel.Location.Y + this.rmOfferLabel.Height + 30);


            rmTodayLabel1.Location = new Point(this.rmNewLabel1.Location.X, this.romanOfferPanel.Location.Y + this.romanOfferPanel.Height + 30);
            rmTodayLabel2.Location = new Point(this.rmTodayLabel1.Location.X + this.rmTodayLabel1.Width, this.romanOfferPanel.Location.Y + this.romanOfferPanel.Height + 30);
            rmChoicePanel.Location = new Point(this.rmNewLabel1.Location.X, this.rmTodayLabel1.Location.Y + this.rmTodayLabel1.Height + 30);
        }

        /// <summary>
        /// Rebuilds the shelf list. Each shelf gets a 30 px row with its name, edit and delete
        /// icons for user shelves only, and a 1 px divider. The row whose order matches the
        /// argument is highlighted.
        /// </summary>
        private void initShelfLayout( int nSelectedBkShelfOrderIndex ){
            this.ShelfListLat.Controls.Clear();
            ShelfItemPanelList.Clear();

            foreach (ShelfInfo shelfInfo in ShelfManager.getInstance().getShelfList()) {
                BriviVik.Shelf.ShelfUI.ShelfItemPanel shelffItemPanel = new BriviVik.Shelf.ShelfUI.ShelfItemPanel(shelfInfo);
                shelffItemPanel.Margin = new Padding(0);
                shelffItemPanel.Padding = new Padding(0);

				if ( nSelectedBkShelfOrderIndex == shelfInfo.getOrder() ) {
					shelffItemPanel.BackColor = Color.FromArgb(234, 238, 241);
				} else {
					shelffItemPanel.BackColor = Color.Transparent;
				}

				shelffItemPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
				shelffItemPanel.Cursor = System.Windows.Forms.Cursors.Arrow;
				shelffItemPanel.Name = "bookItemView";
				shelffItemPanel.Size = new System.Drawing.Size(218, 30);


                Label label = new Label();

                label.Margin = new System.Windows.Forms.Padding(0);
                label.Padding = new Padding(0);

                label.Font = new System.Drawing.Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                label.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
                label.Location = new System.Drawing.Point(0, 0);
                // The name label stops at 170 px so it does not cover the icons at x 170 and 195.
                // Click and hover handlers are bound to the label, whose Parent is the row panel.
                label.Size = new System.Drawing.Size(170, 30);
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.AutoSize = false;
                label.Text = shelfInfo.getName();
                label.MouseClick += new MouseEventHandler(this.onShelfItemView_MouseClick);
                label.MouseEnter += new EventHandler(this.onShelfItemView_MouseEnter); 
                label.MouseLeave += new EventHandler(this.onShelfItemView_MouseLeave); 

                shelffItemPanel.Controls.Add(label);

                if ( shelfInfo.getShelfType() == EmShelfType.User ) {
                    System.Windows.Forms.PictureBox btn_BookType = new System.Windows.Forms.PictureBox();
                    btn_BookType.BackgroundImage = global::BriviVik.Properties.Resources.bookshelf_modify;
                    btn_BookType.Location = new System.Drawing.Point(170, 7);
                    btn_BookType.Name = "btnNoteType";
                    btn_BookType.Size = new System.Drawing.Size(16, 16);
                    btn_BookType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    btn_BookType.TabIndex = 35;
                    btn_BookType.TabStop = false;
                    btn_BookType.Cursor = System.Windows.Forms.Cursors.Hand;

                    btn_BookType.MouseClick += new MouseEventHandler(this.EditShelfItemBtn_Click);
                    shelffItemPanel.Controls.Add(btn_BookType);
                }

                if ( shelfInfo.getShelfType() == EmShelfType.User ) {
                    System.Windows.Forms.PictureBox btn_Delete = new System.Windows.Forms.PictureBox();
                    btn_Delete.BackgroundImage = global::BriviVik.Properties.Resources.bookshelf_delete;
                    btn_Delete.Location = new System.Drawing.Point(195, 6);
                    btn_Delete.Name = "btn_Delete";
                    btn_Delete.Size = new System.Drawing.Size(16, 18);
                    btn_Delete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    btn_Delete.TabIndex = 35;
                    btn_Delete.TabStop = false;
                    btn_Delete.Cursor = System.Windows.Forms.Cursors.Hand;

                    btn_Delete.MouseClick += new MouseEventHandler(this.DelShelfItemBtn_Click);
                    shelffItemPanel.Controls.Add(btn_Delete);

                }

                this.ShelfListLat.Controls.Add(shelffItemPanel);
                ShelfItemPanelList.Add( shelffItemPanel );
                
                // for border line
                Panel borderLine = new Panel();
                borderLine.Margin = new Padding(0);
                borderLine.Padding = new Padding(0);

                borderLine.BackColor = System.Drawing.Color.FromArgb(207, 218, 229);
                borderLine.BorderStyle = System.Windows.Forms.BorderStyle.None;
                borderLine.Name = "bookItemView";
                borderLine.Size = new System.Drawing.Size(218, 1);

                this.ShelfListLat.Controls.Add(borderLine);
            }
        }
        /// <summary>
        /// The hover handlers reach the row through the label's parent. Leaving keeps the highlight
        /// on the row of the current ShelfOrder.
        /// </summary>
        private void onShelfItemView_MouseEnter(object sender, EventArgs e) {
            Panel target = (Panel)((Label)sender).Parent;
            target.BackColor = System.Drawing.Color.FromArgb( 234, 238, 241);
        }
        private void onShelfItemView_MouseLeave( object sender, EventArgs e ) {
            Panel target = (Panel)((Label)sender).Parent;
            if ( !(((BriviVik.Shelf.ShelfUI.ShelfItemPanel)target).ShelfItem.getOrder() == this.ShelfOrder)) {
                target.BackColor = System.Drawing.Color.Transparent;
            }
        }

        /// <summary>
        /// Switching shelves cancels edit mode and ignores a click on the current shelf. For a
        /// secret shelf it asks for the password and stays put if it differs from the stored one.
        /// </summary>
        private void onShelfItemView_MouseClick( object sender, EventArgs e ) {
            if ( this.IsShelfEditMode ) {
                this.closeEditModeLat(false);
            }

            int nShelfOrder = -1;
            BriviVik.Shelf.ShelfUI.ShelfItemPanel shelffItemPanel = (BriviVik.Shelf.ShelfUI.ShelfItemPanel)((Label)sender).Parent;

            if (this.SelectedShelfItem != null && this.SelectedShelfItem.getKey() == ((BriviVik.Shelf.ShelfUI.ShelfItemPanel)shelffItemPanel).ShelfItem.getKey() ) {
                return;
            }
            // check password; changeShelf makes the shelf the selected one only after it
            if ( ((BriviVik.Shelf.ShelfUI.ShelfItemPanel)shelffItemPanel).ShelfItem.getShelfType() == EmShelfType.Secret ) {
                BriviVik.Shelf.ShelfUI.SecretShelfPwdForm f = new BriviVik.Shelf.ShelfUI.SecretShelfPwdForm(false, this.Location.X, this.Location.Y, this.Width, this.Height);
                f.Owner = this;
                f.ShowDialog();

                if (!ReaderMgr.getSecretPwd().Equals(f.SecretShelfPwd)) {
                    MessageBox.Show("보안번호(비밀번호)가 일치하지 않아 비밀서재로 이동할 수 없습니다.", "책꽂이 이동");
        
                    return;
                }
            }

            // changeShelf reloads the books; the loop below then moves the highlight to the chosen
            // row.
            nShelfOrder = ((BriviVik.Shelf.ShelfUI.ShelfItemPanel)shelffItemPanel).ShelfItem.getOrder();
            this.changeShelf( nShelfOrder );

            foreach (BriviVik.Shelf.ShelfUI.ShelfItemPanel shelfItemPanel in ShelfItemPanelList) {
                if ( nShelfOrder == shelfItemPanel.ShelfItem.getOrder() ) {
					shelfItemPanel.BackColor = Color.FromArgb(234, 238, 241);
				} else {
					shelfItemPanel.BackColor = Color.Transparent;
				}
            }
        }



        /// <summary>
        /// The edit button toggles: in edit mode it cancels, otherwise it enters edit mode.
        /// </summary>
        private void ShelfEditBtn_Click(object sender, EventArgs e) {
            if ( this.IsShelfEditMode ) {
                this.closeEditModeLat(false);
                return;
            }

            this.showEditModeLat(true);
        }

        /// <summary>
        /// Enters edit mode with an empty selection and clears every book's selected flag through
        /// shelfLat_setEditMode(false). On a secret shelf the move and hide buttons are hidden.
        /// </summary>
        public void showEditModeLat(bool isEditMode) {
            this.IsShelfEditMode = isEditMode;
            ReaderMgr.setEditMode( IsShelfEditMode );

            SelectedBkViewList.Clear();
            SelectedBookCnt = 0;
            this.ShelfEditBtn.Text = "취소";
            this.ShelfEditBtn.ForeColor = Color.Red;

            this.ShelfNormalModeMenuLat.Hide();
            this.ShelfEditModeMenuLat.Show();
            this.IsShelfEditMode = true;
            SelectAll = false;

            if ( ShelfMgr.getShelf(ShelfOrder).getShelfType() == EmShelfType.Secret ) {
                ShelfMoveBookBtn.Hide();
                ShelfHiddenBookBtn.Hide();
            } else {
                ShelfMoveBookBtn.Show();
                ShelfHiddenBookBtn.Show();
            }

            SelectedBookCnt = 0;

            shelfLat_setEditMode(false);
            shelfLat_changeContent( this.BookSearchWord );

        }

        /// <summary>
        /// Leaves edit mode with the same selection reset and shows the sort menu again.
        /// </summary>
        public void closeEditModeLat(bool isEditMode) {
            this.IsShelfEditMode = isEditMode;
            ReaderMgr.setEditMode( IsShelfEditMode );

            SelectedBkViewList.Clear();
            SelectedBookCnt = 0;
            this.ShelfEditBtn.Text = "편집";
            this.ShelfEditBtn.ForeColor = Color.White;

            ShelfNormalModeMenuLat.Show();
            ShelfEditModeMenuLat.Hide();
            shelfLat_setEditMode(false);
            shelfLat_changeContent(this.BookSearchWord);
        }

        /// <summary>
        /// The list is rebuilt only when the add dialog reports a change.
        /// </summary>
        private void AddShelfItemBtn_Click(object sender, EventArgs e) {

            BriviVik.Shelf.ShelfUI.AddShelfForm f = new BriviVik.Shelf.ShelfUI.AddShelfForm(this.Location.X, this.Location.Y, this.Width, this.Height);
            f.Owner = this;
            f.ShowDialog();

            if (f.IsRefreshShelfLayout) {
                this.initShelfLayout(ShelfOrder);
            }
        }

        /// <summary>
        /// The icon's parent row supplies the key and name to edit.
        /// </summary>
        private void EditShelfItemBtn_Click(object sender, EventArgs e) {
            BriviVik.Shelf.ShelfUI.ShelfItemPanel target = (BriviVik.Shelf.ShelfUI.ShelfItemPanel)((PictureBox)sender).Parent;
            BriviVik.Shelf.ShelfUI.EditShelfForm f = new BriviVik.Shelf.ShelfUI.EditShelfForm( target.ShelfItem.getKey(), target.ShelfItem.getName(), this.Location.X, this.Location.Y, this.Width, this.Height);
            f.Owner = this;
            f.ShowDialog();

            if (f.IsRefreshShelfLayout) {
                initShelfLayout(ShelfOrder);
            }

        }

        /// <summary>
        /// Confirms with a message chosen by shelf type, then deletes. A secret shelf loses its
        /// books; for any other shelf, its book count is first added to the default shelf.
        /// Afterwards the default shelf is selected and the list rebuilt.
        /// </summary>
        private void DelShelfItemBtn_Click(object sender, EventArgs e) {
            BriviVik.Shelf.ShelfUI.ShelfItemPanel target = (BriviVik.Shelf.ShelfUI.ShelfItemPanel)((PictureBox)sender).Parent;

            string msg = "";
            if ( target.ShelfItem.getShelfType() == EmShelfType.Secret ) {
                msg = "비밀서재를 삭제하시겠습니까?\n\n비밀서재 삭제시 비밀서재 내의 모든 도서가 삭제됩니다.";
            } else {
                msg = "서재를 삭제하시겠습니까?\n\n삭제하신 서재의 모든 도서는 기본서재로 이동됩니다.";
            }

            if (DialogResult.No == MessageBox.Show(msg, "책꽂이 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ) {
                return;
            }

            int nDelShelfKey = target.ShelfItem.getKey();

            ShelfInfo orgItem = null;
            ShelfInfo currItem = null;
            // One pass finds both the default shelf and the shelf being deleted.
            foreach (ShelfInfo shelfInfo in ShelfManager.getInstance().getShelfList()) {
                if ( shelfInfo.getShelfType() == EmShelfType.Default ) {
                    orgItem = shelfInfo;
                }
                if ( shelfInfo.getKey() == nDelShelfKey ) {
                    currItem = shelfInfo;
                }
            }

            if ( currItem.getShelfType() == EmShelfType.Secret ) {
                this._deleteShelf( nDelShelfKey );
            } else {
                orgItem.setBookSize(orgItem.getBookSize() + currItem.getBookSize());
                this._deleteShelf( nDelShelfKey );
            }

            this.ShelfListLat.Controls.Remove( target );
            ShelfItemPanelList.Remove( target );

            this.ShelfOrder = ShelfManager.getInstance().getDefShelfOrder();
            this.changeShelf(ShelfOrder);
            this.initShelfLayout( ShelfOrder );
        }

        /// <summary>
        /// Removes the shelf from the manager, then from the database. Deleting the secret shelf
        /// also clears the stored password and deletes each of its books and their rows.
        /// deleteDB_Shelf always receives the default shelf key.
        /// </summary>
        private void _deleteShelf(int nShelfKey) {
            ShelfInfo nDelShelf = ShelfMgr.delShelfByKey(nShelfKey);

            if ( nDelShelf.getShelfType() == EmShelfType.Secret ) {
                ReaderMgr.setSecretPwd( "" );
                ReaderMgr.updateDB_UserInfo_SecretPwd(null);

                // Delete Book in Secret shelf
                bool bDeleted = true;
                
                List<string> listBkKeys = new List<string>();
                BkPool.selectDB_BookKey(listBkKeys, null, ReaderMgr.getUserId(), nDelShelf.getKey(), ShelfMgr.getShelfBookSortType(), ShelfMgr.getShelfBookSortOrderBy(), EmBuyType.All, ShelfMgr.getBookDisplayStyle(), "");

                // Builds a quoted, comma-separated key list for the delete. Example: keys a and b
                // give "'a', 'b'".
                string strKeys = "";
                bool isFirstKey = true;
                foreach (string key in listBkKeys) {
                    Book bk = null;
                    try {
                        bk = BkPool.getBook(key);
                    } catch (Exception) {
                        bk = null;
                    }

                    if ( bk != null ) {
                        if (isFirstKey) {
                            strKeys += "'";
                            strKeys += key;
                            strKeys += "'";
                            isFirstKey = false;
                        } else {
                            strKeys += ", '";
                            strKeys += key;
                            strKeys += "'";
                        }

                        if (bDeleted) {
                            // The reading position is reset before deleteBook.
                            bk.m_nParaIndex = 0;
                            bk.m_nEleIndex = 0;
                            bk.m_nCharIndex = 0;
                            bk.deleteBook();
                        }
                    }
                }
                BkPool.deleteDB_Book( null,  ReaderMgr.getUserId(), strKeys );
                ShelfMgr.deleteDB_Shelf( null,  ReaderMgr.getUserId(), nDelShelf.getShelfType(), nShelfKey, ShelfMgr.getDefShelf().getKey() );
                ShelfMgr.updateDB_AllShelf( null,  ReaderMgr.getUserId() );

            } else {
                ShelfMgr.deleteDB_Shelf( null,  ReaderMgr.getUserId(), nDelShelf.getShelfType(), nShelfKey, ShelfMgr.getDefShelf().getKey() );
                ShelfMgr.updateDB_AllShelf( null,  ReaderMgr.getUserId() );
            }

        }

        private void ShelfSelectedAllBookBtn_Click(object sender, EventArgs e) {
            doSelectAllBook();
        }

        private void ShelfDelBookBtn_Click(object sender, EventArgs e) {
            doDeleteBook();
        }

        private void ShelfHiddenBookBtn_Click(object sender, EventArgs e) {
            doMoveBookToSecretShelf();
        }

        private void ShelfMoveBookBtn_Click(object sender, EventArgs e) {
            showPopupShelfLayout_ByMoveBook();
        }

        /// <summary>
        /// Toggles select-all. Every view's book gets the new flag, and the count becomes the
        /// shelf's key count or 0.
        /// </summary>
        public void doSelectAllBook() {

            SelectAll = !SelectAll;
            this.setSelectedBook(this._setEditMode(SelectAll));

            shelfLat_changeContent("");
        }

        /// <summary>
        /// Sets every view's book flag and, when selecting, fills SelectedBkViewList with every
        /// view. Returns BookKeyList.Count for a full selection, 0 otherwise.
        /// </summary>
        public int _setEditMode(bool bSelectedAll) {
            this.SelectedBkViewList.Clear();
            foreach (BookView view in BookViewPanelList) {
                Book book = null;
                try {
                    book = view.Bk;
                } catch (Exception) {
                    book = null;
                }
                if (book != null) {
                    book.mUxSeletedStatus = bSelectedAll;
                }
                if (bSelectedAll) {
                    this.SelectedBkViewList.Add(view);
                }
            }

            if (!bSelectedAll) {
                return 0;
            }

            return BookKeyList.Count;
        }

        /// <summary>
        /// Moves the count by one and adds or removes the view. Count and list stay consistent
        /// because the click handler toggles the flag before each call.
        /// </summary>
        public void addSelectedBook(bool isAdd, BookView selectedBkView) {
            if (isAdd) {
                SelectedBookCnt++;
                this.SelectedBkViewList.Add(selectedBkView);
            } else {
                SelectedBookCnt--;
                this.SelectedBkViewList.Remove( selectedBkView );
            }
        }

        public void setSelectedBook(int nCntSelectedBook) {
            this.SelectedBookCnt = nCntSelectedBook;
        }


        /// <summary>
        /// Needs at least one selected book and a confirmation before deleting.
        /// </summary>
        public void doDeleteBook() {

            if ( this.SelectedBookCnt == 0) {
                MessageBox.Show("선택된 도서가 없습니다.");
                return;
            }

            if (DialogResult.No == MessageBox.Show("도서를 삭제하시겠습니까?", "도서삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ) {
                return;
            }

            this._deleteBook();
        }

        /// <summary>
        /// Order: collect keys, resetting and deleting the selected books; delete their rows; mark
        /// them not downloaded; drop their views and pool entries; reload the shelf. Each book is
        /// disposed and its files deleted only at the end.
        /// </summary>
        private void _deleteBook() {
            List<string> listSelectedBkKey = new List<string>();

            string strKeys = this.shelfLat_getSelectedBookKeys(true, listSelectedBkKey);
            BkPool.deleteDB_Book(null, ReaderMgr.getUserId(), strKeys);

            foreach (string key in listSelectedBkKey) {
                Book book = BkPool.getBook(key);

                if (book != null) {
                    book.setBookDownloadStatus(EmBookDownloadStatus.download_ready);
                    book.setBookStatus(EmBookStatus.Book_Metadata);
                }
            }

            List<Book> delBookList = new List<Book>();
            _removeSelectedBookView(delBookList);
            foreach (Book book in delBookList) {
                BkPool.deleteBook( book.getBookKey() );
            }

            setSelectedBook( 0 );
            // An emptied secret shelf is removed and replaced by the default shelf. Any emptied
            // shelf leaves edit mode.
            int cnt = shelfLat_changeContent(BookSearchWord);

            ShelfInfo orgItem = ShelfMgr.getShelf(ShelfOrder);

            if ( cnt == 0 ) {
                if (orgItem.getShelfType() == EmShelfType.Secret ) {
                    ShelfMgr.delShelfByKey( orgItem.getKey() );
                    ShelfInfo replaceShelf = ShelfMgr.getDefShelf();
                
                    ShelfMgr.deleteDB_Shelf( null, ReaderMgr.getUserId(), orgItem.getShelfType(), orgItem.getKey(), replaceShelf.getKey() );
                    ShelfMgr.updateDB_AllShelf( null, ReaderMgr.getUserId() );
                    this.ShelfOrder = ShelfMgr.getDefShelfOrder();
                    this.changeShelf( this.ShelfOrder );

                    this.initShelfLayout( this.ShelfOrder );
                    this.closeEditModeLat(false);
                } else {
                    this.closeEditModeLat(false);
                }
            }

            foreach (Book book in delBookList) {
                book.Dispose();
                book.deleteFiles();
            }
            delBookList.Clear();

        }

        /// <summary>
        /// Moves the selected books into the secret shelf. With no password the user is asked to
        /// create one, and the method runs again once it is stored. A secret shelf is created on
        /// first use.
        /// </summary>
        public void doMoveBookToSecretShelf() {
            if ( this.SelectedBookCnt == 0) {
                MessageBox.Show("선택된 도서가 없습니다.", "도서숨김");
                return;
            }

            // Check pwd
            if (ReaderMgr.getSecretPwd().Equals("") ) {
                BriviVik.Shelf.ShelfUI.SecretShelfPwdForm f = new BriviVik.Shelf.ShelfUI.SecretShelfPwdForm(this.Location.X, this.Location.Y, this.Width, this.Height);
                f.Owner = this;
                f.ShowDialog();

                if ( f.IsRefreshShelfLayout ) {
                    // set Pwd
                    ReaderManager readerMgr = ReaderManager.getInstance();
                    readerMgr.setSecretPwd(f.SecretShelfPwd);
                    readerMgr.updateDB_UserInfo_SecretPwd(null);

                    doMoveBookToSecretShelf();
                    return;
                } else {
                    MessageBox.Show("보안번호(비밀번호)를 입력하지 않아 도서를 이동할 수 없습니다.", "도서숨김");
                    return;
                }

            }

            // 비밀서재가 없을 경우 생성
            if (ShelfMgr.getSecretShelf() == null) {
                ShelfMgr.createSecretShelf(null, ReaderMgr.getUserId());
                this.shelfLat_moveBookToShelf(ShelfMgr.getSecretShelf().getKey());
                ShelfMgr.updateDB_AllShelf( null, ReaderMgr.getUserId() );

                // After a new secret shelf is created, ShelfOrder is raised by one before
                // initShelfLayout uses it to highlight a row.
                ShelfOrder++;

            } else {
                this.shelfLat_moveBookToShelf(ShelfMgr.getSecretShelf().getKey());
            }
            // The moved books' views are removed; passing null keeps their Book objects.
            this._removeSelectedBookView(null);
            this.initShelfLayout( this.ShelfOrder );
        }

        /// <summary>
        /// Counts non-secret shelves whose list position differs from ShelfOrder, since a move
        /// needs another target. Example: shelves [default, user, secret] with ShelfOrder 0 give
        /// one target.
        /// </summary>
        public void showPopupShelfLayout_ByMoveBook() {
            if ( this.SelectedBookCnt == 0) {
                MessageBox.Show("선택된 도서가 없습니다.", "도서숨김");
                return;
            }

            List<BriviVik.Mgmt.Shelf.ShelfInfo> shelfList = ShelfMgr.getShelfList();
            int idx = 0;
            int nCnt = 0;


            foreach (Mgmt.Shelf.ShelfInfo shelfInfo in shelfList) {
                if ( shelfInfo.getShelfType() != EmShelfType.Secret ) {
                    if ( idx != ShelfOrder ) {
                        nCnt++;
                    }
                }
                idx++;
            }

            if (nCnt == 0) {
                MessageBox.Show("이동 가능한 서재가 없습니다.", "도서이동");
                return;
            }
            BriviVik.Shelf.ShelfUI.ShelfListForm f = new BriviVik.Shelf.ShelfUI.ShelfListForm(true, ShelfOrder, this.Location.X , this.Location.Y, this.Width, this.Height);
            f.Owner = this;
            f.ShowDialog();

            // Only a confirmed choice moves the books and drops their views.
            if (f.IsRefreshShelfLayout) {
                {
                    doMoveBookToShelf(f.SelectedShelfItem.getKey());
                    this._removeSelectedBookView(null);
                }
            }
        }

        public void doMoveBookToShelf(int shelfKey) {
            if ( this.SelectedBookCnt == 0) {
                MessageBox.Show("선택된 도서가 없습니다.", "도서이동");
                return;
            }

            this.shelfLat_moveBookToShelf(shelfKey);
        }

        /// <summary>
        /// Walks BookKeyList and joins the keys of selected books into a quoted list. With
        /// isDeleteBook, each key is also recorded and its book reset and deleted.
        /// </summary>
        public string shelfLat_getSelectedBookKeys(bool isDeleteBook, List<string> listSelectedBkKey) {
            BookPool bkPool = BookPool.getInstance();

            string selectedBookKeys = "";
            bool bflag = true;
            for (int i = 0; i < BookKeyList.Count; i++) {
                string key = BookKeyList[i];

                Book book = null;
                try {
                    book = bkPool.getBook(key);
                } catch (Exception) {
                    book = null;
                }

                if ( book != null ) {
                    if ( book.mUxSeletedStatus ) {
                        if (bflag) {
                            selectedBookKeys += "'";
                            selectedBookKeys += key;
                            selectedBookKeys += "'";
                            bflag = false;
                        } else {
                            selectedBookKeys += ", '";
                            selectedBookKeys += key;
                            selectedBookKeys += "'";
                        }

                        if ( isDeleteBook) {
                            listSelectedBkKey.Add( key );
                            book.m_nParaIndex = 0;
                            book.m_nEleIndex = 0;
                            book.m_nCharIndex = 0;
                            book.deleteBook();
                        }
                    }
                }
            }
            return selectedBookKeys;
        }

        /// <summary>
        /// Refills BookKeyList for the selected shelf with the current sort and the given word,
        /// repaints BookViewLat and returns the key count. It neither creates nor removes BookView
        /// controls.
        /// </summary>
        public int shelfLat_changeContent(string strSearchWord) {

            BookKeyList.Clear();
            BookPool.getInstance().selectDB_BookKey(BookKeyList, null, ReaderMgr.getUserId(), this.SelectedShelfItem.getKey(), ShelfMgr.getShelfBookSortType(), ShelfMgr.getShelfBookSortOrderBy(), EmBuyType.All, ShelfMgr.getBookDisplayStyle(), strSearchWord);

            shelfLat_notifyDataSetChanged();

            return BookKeyList.Count;

        }

        /// <summary>
        /// An empty word leaves BookKeyList empty. Otherwise the search covers shelves according to
        /// isAllShelf, with the secret shelf key passed separately.
        /// </summary>
        public void shelfLat_changeContent_SearchBook(EmShelfType emShelfType, bool isAllShelf, int secretShelfKey, string strSearchWord) {
            BookKeyList.Clear();
            if ( !strSearchWord.Equals("")) {
                
                BookPool.getInstance().selectDB_BookKey_BySearch(BookKeyList, null, ReaderMgr.getUserId(), emShelfType, isAllShelf, secretShelfKey, this.SelectedShelfItem.getKey(), ShelfMgr.getShelfBookSortType(), ShelfMgr.getShelfBookSortOrderBy(), EmBuyType.All, ShelfMgr.getBookDisplayStyle(), strSearchWord) ;
            }
            
            shelfLat_notifyDataSetChanged();

        }

        /// <summary>
        /// Sends the selected keys to the database move, clears the count and reloads the current
        /// shelf's keys.
        /// </summary>
        public void shelfLat_moveBookToShelf(int shelfKey) {
            BookPool bkPool = BookPool.getInstance();

            string selectedBookKeys = "";
            bool bflag = true;
            foreach (string key in this.BookKeyList) {
                Book book = null;
                try {
                    book = bkPool.getBook(key);
                } catch (Exception) {
                    book = null;
                }

                if (book != null) {
                    if ( book.mUxSeletedStatus ) {
                        if ( bflag ) {
                            selectedBookKeys += "'";
                            selectedBookKeys += key;
                            selectedBookKeys += "'";
                            bflag = false;
                        } else {
                            selectedBookKeys += ", '";
                            selectedBookKeys += key;
                            selectedBookKeys += "'";
                        }
                    }
                }
            }
            bkPool.updateDB_MoveBookToShelf(null, ReaderMgr.getUserId(), selectedBookKeys, shelfKey);

            this.setSelectedBook(0);
            this.shelfLat_changeContent(this.BookSearchWord);

        }

        /// <summary>
        /// Sets the selected flag of every book on the current shelf. Returns the key count when
        /// selecting, 0 otherwise.
        /// </summary>
        public int shelfLat_setEditMode(bool bSelectedAll) {
            BookPool bkPool = BookPool.getInstance();

            foreach (string key in this.BookKeyList) {
                Book book = null;
                try {
                    book = bkPool.getBook(key);
                } catch (Exception) {
                    book = null;
                }
                if ( book != null) {
                    book.mUxSeletedStatus = bSelectedAll;
                }
            }

            if (!bSelectedAll) {
                return 0;
            }

            return BookKeyList.Count;
        }

        private void shelfLat_notifyDataSetChanged(){
            this.BookViewLat.Invalidate(true);
        }

        /// <summary>
        /// The date sorts run newest first; author and title sort ascending.
        /// </summary>
        private void SortRegBtn_Click(object sender, EventArgs e) {
            onMenu_changeBookSort(EmBookSort.Shelf_RegDate, EmBookSort_OrderBy.Desc);
        }

        private void SortBuyBtn_Click(object sender, EventArgs e) {
            onMenu_changeBookSort(EmBookSort.Shelf_BuyDate, EmBookSort_OrderBy.Desc);
        }

        private void SortAuthorBtn_Click(object sender, EventArgs e) {
            onMenu_changeBookSort(EmBookSort.Shelf_Author, EmBookSort_OrderBy.Asc);
        }

        private void SortBkTitleBtn_Click(object sender, EventArgs e) {
            onMenu_changeBookSort(EmBookSort.Shelf_Title, EmBookSort_OrderBy.Asc);
        }

        /// <summary>
        /// Only the active shelf sort label is bold.
        /// </summary>
        private void changeSortMenu( EmBookSort bookSort) {
            if (bookSort == EmBookSort.Shelf_RegDate) {
                SortRegBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            } else {
                SortRegBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            if (bookSort == EmBookSort.Shelf_BuyDate) {
                SortBuyBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            } else {
                SortBuyBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            if (bookSort == EmBookSort.Shelf_Author) {
                SortAuthorBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            } else {
                SortAuthorBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            if (bookSort == EmBookSort.Shelf_Title) {
                SortBkTitleBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            } else {
                SortBkTitleBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
        }

        /// <summary>
        /// Highlights the choice, stores the sort type and order in the shelf manager and saves
        /// them. The current shelf is then reloaded so its views are rebuilt in the new order.
        /// </summary>
        private void onMenu_changeBookSort( EmBookSort bookSort, EmBookSort_OrderBy sortOrderBy ){

            this.changeSortMenu( bookSort );
            ShelfMgr.setShelfBookSortType(bookSort, sortOrderBy);
            ShelfMgr.setShelfBookSortOrderBy(sortOrderBy);
            ShelfMgr.updateDB_ReaderUsedInfo_OrderStyle( null );
            shelfLat_changeContent(this.BookSearchWord);
            this.changeShelf(ShelfOrder);
        }

        private void BookSearchTxtBox_Shelf_KeyDown( object sender, KeyEventArgs e ) {
            if (Keys.Return == e.KeyCode) {
                this._searchBookOnBookshelf();
            }
        }

        private void BookSearchBtn_Shelf_Click( object sender, EventArgs e ) {
            this._searchBookOnBookshelf();
        }

        /// <summary>
        /// The shelf search covers all shelves and passes -1 when no secret shelf exists. Its
        /// results replace the current views.
        /// </summary>
        private void _searchBookOnBookshelf() {
            string str = BookSearchTxtBox_Shelf.Text.Trim();
            this.BookSearchWord = str;
            int secretShelfKey = -1;
            if (ShelfMgr.getSecretShelf() == null)
                secretShelfKey = -1;
            else
                secretShelfKey = ShelfMgr.getSecretShelf().getKey();

            bool bAllShelf = true;
            this.shelfLat_changeContent_SearchBook( this.SelectedShelfItem.getShelfType(), bAllShelf, secretShelfKey, this.BookSearchWord );

            this._createBookItemViews(this.BookKeyList, this.BookKeyList.Count);
        }

        /// <summary>
        /// Clears both search states and reloads the current shelf.
        /// </summary>
        private void BookSearchCloseBtn_Shelf_Click(object sender, EventArgs e) {
            this.BookSearchTxtBox_Shelf.Text = "";
            this.BookSearchWord = "";
            this.IsSearchMode = false;
            this.SearchWord = "";
            this.changeShelf(ShelfOrder);
        }

        /// <summary>
        /// Each purchase-list sort drops the cached keys, records the sort and reloads from page 1
        /// through the sync dialog.
        /// </summary>
        private void BuylistSortBuyBtn_Click( object sender, EventArgs e ) {
            this.BkPool.deleteBuyBookKeyList();

            this.BookSortType = EmBookSort.RecentDate;
            this.changeSortMenu_Buylist( this.BookSortType );

            this.syncPaper( true );
        }

        private void BuylistSortAuthorBtn_Click( object sender, EventArgs e ) {
            this.BkPool.deleteBuyBookKeyList();

            this.BookSortType = EmBookSort.Author;
            this.changeSortMenu_Buylist( this.BookSortType );

            this.syncPaper( true );
        }

        private void BuylistSortBkTitleBtn_Click( object sender, EventArgs e ) {
            this.BkPool.deleteBuyBookKeyList();

            this.BookSortType = EmBookSort.Title;
            this.changeSortMenu_Buylist( this.BookSortType );

            this.syncPaper( true );
        }

        private void changeSortMenu_Buylist( EmBookSort bookSort ) {

            if (bookSort == EmBookSort.RecentDate) {
                BuylistSortBuyBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            else {
                BuylistSortBuyBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            if (bookSort == EmBookSort.Author) {
                BuylistSortAuthorBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            else {
                BuylistSortAuthorBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            if (bookSort == EmBookSort.Title) {
                BuylistSortBkTitleBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            else {
                BuylistSortBkTitleBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
        }        
        
        /// <summary>
        /// The buy-type filters also clear any purchase search, then store the type in ReaderMgr
        /// and reload.
        /// </summary>
        private void BuylistBuytypeBtn_All_Click( object sender, EventArgs e ) {
            this._initSearchBookOnBuylist();

            this.BkPool.deleteBuyBookKeyList();

            ReaderMgr.setBuyType( EmBuyType.All );
            this.changeBuyTypeMenu_Buylist(EmBuyType.All);

            this.syncPaper(true);
        }

        private void BuylistBuytypeBtn_Buy_Click( object sender, EventArgs e ) {
            this._initSearchBookOnBuylist();

            this.BkPool.deleteBuyBookKeyList();

            ReaderMgr.setBuyType( EmBuyType.Own );
            this.changeBuyTypeMenu_Buylist( EmBuyType.Own );

            this.syncPaper( true );
        }

        private void BuylistBuytypeBtn_Lending_Click( object sender, EventArgs e ) {
            this._initSearchBookOnBuylist();

            this.BkPool.deleteBuyBookKeyList();

            ReaderMgr.setBuyType( EmBuyType.Lending);
            this.changeBuyTypeMenu_Buylist( EmBuyType.Lending );

            this.syncPaper( true );
        }

        /// <summary>
        /// Only the active buy-type label is bold.
        /// </summary>
        private void changeBuyTypeMenu_Buylist( EmBuyType buyType ) {
            if (buyType == EmBuyType.All) {
                BuylistBuytypeBtn_All.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            } else {
                BuylistBuytypeBtn_All.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            if (buyType == EmBuyType.Own) {
                BuylistBuytypeBtn_Buy.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            } else {
                BuylistBuytypeBtn_Buy.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
            if (buyType == EmBuyType.Lending) {
                BuylistBuytypeBtn_Lending.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            } else {
                BuylistBuytypeBtn_Lending.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
        }

        private void MenuWindowHide_Click(object sender, EventArgs e) {
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }
        /// <summary>
        /// Toggles between normal and maximised; OnResize then relays out.
        /// </summary>
        private void MenuWindowMaxmize_Click(object sender, EventArgs e) {
            if ( this.WindowState == FormWindowState.Normal ) {
                this.WindowState = FormWindowState.Maximized;
            } else {
                this.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Previous window state. Its default value is Normal, which matches the state at start.
        /// </summary>
        private FormWindowState PrevFormWindowState;
        /// <summary>
        /// Relays out only on a change between Normal and Maximized. Coming back from minimised
        /// keeps the old layout, and a Normal-to-Normal resize leaves layout to _resizeFormRBEnd.
        /// </summary>
        protected override void OnResize(EventArgs e) {

            // Minimum..
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized) {

                PrevFormWindowState = FormWindowState.Minimized;
                return;
            }

            // Both states copy the current size.
            if ( WindowState == FormWindowState.Maximized ) {
                mScreenWidth = Size.Width;
                mScreenHeight = Size.Height;
            } else {
                mScreenWidth = Size.Width;
                mScreenHeight = Size.Height;
            }

            // The maximise icon is swapped to match the new state.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Normal) {
                this.MenuWindowMaxmize.BackgroundImage = global::BriviVik.Properties.Resources.WindowMax;
            } else if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized) {
                this.MenuWindowMaxmize.BackgroundImage = global::BriviVik.Properties.Resources.WindowNormal;
            }

            // Wake from the state of minimizing the window.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Normal &&
                PrevFormWindowState == FormWindowState.Minimized)
            {
                PrevFormWindowState = FormWindowState.Normal;
                return;
            }

            // 최대화 -> 최소화 -> 최대화..
            if (WindowState == FormWindowState.Maximized && PrevFormWindowState == FormWindowState.Minimized) {
                PrevFormWindowState = FormWindowState.Maximized;
                return;
            }

            // Normal -> Maximized..
            if ( WindowState == FormWindowState.Maximized  && (PrevFormWindowState == FormWindowState.Normal) ) {
                PrevFormWindowState = FormWindowState.Maximized;
                this._resizedForm(mScreenWidth, mScreenHeight);
                return;
            }

            if ( WindowState == FormWindowState.Normal && PrevFormWindowState == FormWindowState.Maximized ) {
                PrevFormWindowState = FormWindowState.Normal;
                this._resizedForm(mScreenWidth, mScreenHeight);
                return;
            }
        }
        
    }
}
