/*
 * Hosts the reading view for one open book: the constructor builds three popup context menus and a
 * keyboard hook, and Load reads the book's preferences, lays out the panels and starts background
 * paging. When a paging job completes, the form maps the reading position stored on the book to a
 * page order index and draws it. Later page turns, jumps and re-paging all go through
 * CurPageOrderIdx and end by redrawing, refreshing the bookmark icons and, except for plain
 * refreshes, saving the position. IsPaging blocks most user actions while a paging job runs.
 * IsShowContextMenu and IsShowSystemMenu make the next click or key dismiss what is shown instead
 * of acting on the page.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Shelf;

using BriviVik.Html;
using BriviVik.Protocol;
using BriviVik.Html.Rendering;
using BriviVik.Html.Rendering.Search;
using BriviVik.Html.Core;
using System.Drawing.Drawing2D;
using ICSharpCode.SharpZipLib.Zip;
using BriviVik.Viewer.ContextMenu;
using BriviVik.UI.ContextMenu;



namespace BriviVik.Viewer
{
    public partial class EpubViewerForm : System.Windows.Forms.Form
    {
        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        

        #region 미리 선언 및 초기값 지정

        private const int WM_CHAR = 0x0105;

        ///////
        private ContextMenu.BaseContextMenu mCtxMenu_Base = null;
        /// <summary>
        /// Wraps the selection menu control so it can be shown as a popup at a point on this form;
        /// every base-menu click handler closes it before doing its own work, so dialogs and
        /// redraws happen with the popup gone.
        /// </summary>
        private BriviVik.UI.ContextMenu.ToolStripContainers mToolStripContainer_BaseMenu = null;

        /// <summary>
        /// Menu shown by a right-click on a highlight note; its handlers act on SelectedNote.
        /// </summary>
        private ContextMenu.HighlightContextMenu mCtxMenu_Highlight = null;
        /// <summary>
        /// Popup wrapper for the highlight menu, shown by showMenu_Highlight and closed first in
        /// each of its click handlers.
        /// </summary>
        private BriviVik.UI.ContextMenu.ToolStripContainers mToolStripContainer_HighlightMenu = null;

        /// <summary>
        /// Menu shown by a right-click on a memo note; its handlers also act on SelectedNote.
        /// </summary>
        private ContextMenu.MemoContextMenu mCtxMenu_Memo = null;
        /// <summary>
        /// Popup wrapper for the memo menu, shown by showMenu_Memo.
        /// </summary>
        private BriviVik.UI.ContextMenu.ToolStripContainers mToolStripContainer_MemoMenu = null;

        ///////

        private ParaManager                ParaMgr = null;
        /// <summary>
        /// Set in Load from the BookPool singleton; every handler that inserts, updates or deletes
        /// notes goes through it, so those handlers depend on Load having run first.
        /// </summary>
        private BookPool                   BkPool = null;

        /// <summary>
        /// Created by initAddControl only when it is still null, with a first argument of true, for
        /// the first paging; rePagingStart always replaces it with a new process built with false
        /// and the current page mode and form size.
        /// </summary>
        private UCPagingProcess            mPagingProcess;
        /// <summary>
        /// Runs the paging job and raises JobCompleted and JobEvent. It is added to ViewerPanel's
        /// controls so it draws over the page, and initRemoveControl only hides it. rePagingStart
        /// creates a new one on each call.
        /// </summary>
        private UCPagingCtrl               mProgressCtrl;

        /// <summary>
        /// Width and height of the whole form, copied from Size in OnResize and set again at the
        /// end of a corner resize. Layout, paging size, bookmark icon positions and the
        /// click-gesture thirds are all computed from these two values.
        /// </summary>
        private int                        FormWidth;
        private int                        FormHeight; 

        /// <summary>
        /// When true, the corner-resize handlers return at once and the grip keeps the default
        /// cursor.
        /// </summary>
        private bool                       m_bFullScreen;

        /// <summary>
        /// The book's preferences, read in Load and passed to every draw and every paging process;
        /// the same object is reached again through OpenBk.getPref() in several places.
        /// </summary>
        private PrefBook                   PfBk;

        /// <summary>
        /// Starts true, so until the first paging job completes the window buttons, page turns,
        /// dialogs and corner resize are all ignored. initRemoveControl clears it when a job
        /// completes, and pagingStart and rePagingStart set it again.
        /// </summary>
        private bool                       IsPaging = true;
        /// <summary>
        /// Overwritten in Load from the preferences and flipped by SinglePageBtn_Click. In two-page
        /// mode CurPageOrderIdx is kept on the left page and the right page is that index plus one.
        /// </summary>
        private bool                       IsSinglePage = true;

        /// <summary>
        /// Zero-based page order index of the page shown, or of the left page in two-page mode; the
        /// slider and label show it plus one.
        /// </summary>
        private int                        CurPageOrderIdx;

        /// <summary>
        /// X and Y of the last mouse-down on ViewerPanel, in ViewerPanel coordinates; the mouse-up
        /// gesture check compares against them so a press that moved 2 pixels or more is not taken
        /// as a click.
        /// </summary>
        private int                        MLBtnDown_PosX;
        private int                        MLBtnDown_PosY;

        /// <summary>
        /// IsSelectedDrag holds what Cursor_MouseLButtonDown returned. Move and up events only go
        /// to the selection code while it is true, and it is reset at the end of every left
        /// mouse-up.
        /// </summary>
        private bool                       IsMouseDown;
        private bool                       IsSelectedDrag;


        /// <summary>
        /// The note under the last right-click, set in ViewerPanel_MouseUp. The highlight and memo
        /// menu handlers act on it and then clear it, and any mouse-down on the page clears it too.
        /// </summary>
        private NoteAnnotation             SelectedNote;

        /// <summary>
        /// True while a selection popup is up or while a context menu has reported itself visible.
        /// While true, the next mouse-down, arrow or page key only dismisses the selection, and the
        /// following mouse-up clears the flag instead of turning a page.
        /// </summary>
        private bool IsShowContextMenu;
        /// <summary>
        /// True while the expanded title panel and the bottom page slider are shown; set by
        /// showSystemMenu from a middle-third click.
        /// </summary>
        private bool IsShowSystemMenu;

        /// <summary>
        /// Bookmark state of the single page, or the left page in two-page mode, and of the right
        /// page; loadBookmarkInfo fills them and drawBookmark turns them into icons.
        /// </summary>
        private bool                       IsBkmarkLeft;
        private bool                       IsBkmarkRight;

        private Book                       OpenBk;

        /// <summary>
        /// This private field hides the inherited Form.ParentForm inside this class; DestroyHandle
        /// uses it to tell the shelf the book view closed.
        /// </summary>
        private ShelfForm                  ParentForm;

        /// <summary>
        /// Window state seen at the previous resize. OnResize compares it with the current state to
        /// choose between a plain redraw, after restoring from minimized, and a full re-paging,
        /// when switching between Normal and Maximized.
        /// </summary>
        private FormWindowState            PrevFormWindowState;

        /// <summary>
        /// Memo note built from the selection before the memo dialog opens; showMemoForm adds and
        /// stores it only when the dialog returns an action status of -1.
        /// </summary>
        private NoteAnnotation             TempMemoNote;


        /// <summary>
        /// Keyboard hook used only for the Snapshot key; configured in initHooking.
        /// </summary>
        private globalKeyboardHook         gkh = new globalKeyboardHook();

        private BriviVik.Viewer.Search.SearchForm mSearchForm;

        /// <summary>
        /// True between mouse-down and mouse-up of a title-panel drag or a corner resize; _MoveForm
        /// and _resizeFormRBMove only act while it is set.
        /// </summary>
        private bool                       m_bMoveViewerForm;
        /// <summary>
        /// Screen position of the mouse and form location at the last drag step; _MoveForm moves
        /// the form by the mouse delta since that step and then updates both.
        /// </summary>
        private Point                      ptMouseCurrentPos;
        private Point                      ptFormCurrentPos;
        /// <summary>
        /// Set true when a corner resize finishes.
        /// </summary>
        private bool                       m_bUserMode;
        /// <summary>
        /// Screen point where the corner-resize drag began; the target size is the form size plus
        /// the mouse offset from this point.
        /// </summary>
        private Point                      startPoint;
        /// <summary>
        /// The dashed frame currently drawn on screen during a corner resize. DrawReversibleFrame
        /// inverts pixels, so drawing the same rectangle again erases it; each step redraws the old
        /// one before drawing the new one, and the end step erases it and resets it to empty.
        /// </summary>
        private Rectangle                  theRectangle = new Rectangle(new Point(0, 0), new Size(0, 0));

        #endregion

        //////////////////////////////////////////////////////////////////
        // 생성자

        public EpubViewerForm(ShelfForm shForm, Book openbk)
        {
            // OnResize reads OpenBk's preferences through changeViewerPageSize, so the shelf form
            // and book are stored before InitializeComponent and the Size assignment below can
            // raise a resize.
            this.ParentForm = shForm;
            this.OpenBk = openbk;

            InitializeComponent();

            // Borderless fixed-size start: the custom title panel, window buttons and corner grip
            // take the place of the system frame and its sizing.
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Normal;
            this.Size = new System.Drawing.Size(1024, 768);

            this.SetStyle(

                  //코드로 그리기 허용
                  System.Windows.Forms.ControlStyles.UserPaint

                  //  ResizeRedraw
                  // | When this value is set to true, the control redraws itself when resized. The WM_PAINT message is sent when the control is resized.
                  // 이 스타일을 정의하면 컨트롤 사이즈가 조절이 될때 WM_PAINT 메시지가 발생하고 컨트롤이 다시 그려짐.
                  // 기본값은 false
                  | System.Windows.Forms.ControlStyles.ResizeRedraw

                     //  AllPaintingInWmPaint
                     // | When this value is set to true and DoubleBuffer is also set to true, the control ignores the WM_ERASEBKGND message to reduce flicker.
                     // DoubleBuffer와 함께 true로 지정하면 흔들림 방지하기 위해 WM_ERASEBKGND 메시지 무시한다.
                     // 기본값은 false
                  | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint

                     //  DoubleBuffer
                     // | When this value is set to true, painting is performed in a buffer, and the output to the screen is displayed in a single
                     // 이 스타일이 true로 설정하면 버퍼에 그림을 그리고 화면으로 표시되 한번에 단일(더블)버퍼
                     // 기본값은 false
                     | System.Windows.Forms.ControlStyles.DoubleBuffer, true);

            //Form의 컨트롤을 다시 그린다
            this.UpdateStyles();


            //init Context Menu
            this._initContextMenu();

            // ViewerPanel receives this form and the book before the hook is installed; paging
            // itself does not start until Load.
            this.ViewerPanel.init(this, openbk);
            this.initHooking();

            return;
        }        

        //////////////////////////////////////////////////////////////////
        private void _initContextMenu()
        {
            /// Selection Context Menu를 화면에 표시한다.
            /// 하일라이트색 변경, 메모, 본문검색, 사전검색 순으로 보이게 한다.
        #region [A] contextMenu on Selected

            this.mCtxMenu_Base = new ContextMenu.BaseContextMenu(this);
            // Wrapping the menu control lets it be shown and closed as a popup at a point on this
            // form.
            this.mToolStripContainer_BaseMenu = new BriviVik.UI.ContextMenu.ToolStripContainers(this.mCtxMenu_Base);

            // Each menu row is made of a row panel, a color or icon panel and a label; all three
            // get the same handlers so a click anywhere on the row acts, and the hover handlers
            // always recolor the row panel whichever part raised the event.
            this.mCtxMenu_Base.HighlightPanel.Click        += new EventHandler(this.ContextBaseMenu_HighlightPanel_Click);
            this.mCtxMenu_Base.HighlightPanel.MouseEnter   += new EventHandler(this.ContextBaseMenu_HighlightPanel_MouseEnter);
            this.mCtxMenu_Base.HighlightPanel.MouseLeave   += new EventHandler(this.ContextBaseMenu_HighlightPanel_MouseLeave);

            this.mCtxMenu_Base.HighlightColorPanel.Click      += new EventHandler(this.ContextBaseMenu_HighlightPanel_Click);
            this.mCtxMenu_Base.HighlightColorPanel.MouseEnter += new EventHandler(this.ContextBaseMenu_HighlightPanel_MouseEnter);
            this.mCtxMenu_Base.HighlightColorPanel.MouseLeave += new EventHandler(this.ContextBaseMenu_HighlightPanel_MouseLeave);

            this.mCtxMenu_Base.HighlightLabel.Click      += new EventHandler(this.ContextBaseMenu_HighlightPanel_Click);
            this.mCtxMenu_Base.HighlightLabel.MouseEnter += new EventHandler(this.ContextBaseMenu_HighlightPanel_MouseEnter);
            this.mCtxMenu_Base.HighlightLabel.MouseLeave += new EventHandler(this.ContextBaseMenu_HighlightPanel_MouseLeave);


            // Memo row of the selection menu, wired the same way across its panel, color panel and
            // label.
            this.mCtxMenu_Base.MemoPanel.Click        += new EventHandler(this.ContextBaseMenu_MemoPanel_Click);
            this.mCtxMenu_Base.MemoPanel.MouseEnter   += new EventHandler(this.ContextBaseMenu_MemoPanel_MouseEnter);
            this.mCtxMenu_Base.MemoPanel.MouseLeave   += new EventHandler(this.ContextBaseMenu_MemoPanel_MouseLeave);

            this.mCtxMenu_Base.MemoColorPanel.Click      += new EventHandler(this.ContextBaseMenu_MemoPanel_Click);
            this.mCtxMenu_Base.MemoColorPanel.MouseEnter += new EventHandler(this.ContextBaseMenu_MemoPanel_MouseEnter);
            this.mCtxMenu_Base.MemoColorPanel.MouseLeave += new EventHandler(this.ContextBaseMenu_MemoPanel_MouseLeave);

            this.mCtxMenu_Base.MemoLabel.Click      += new EventHandler(this.ContextBaseMenu_MemoPanel_Click);
            this.mCtxMenu_Base.MemoLabel.MouseEnter += new EventHandler(this.ContextBaseMenu_MemoPanel_MouseEnter);
            this.mCtxMenu_Base.MemoLabel.MouseLeave += new EventHandler(this.ContextBaseMenu_MemoPanel_MouseLeave);


            // Search-in-book row; its handlers pass true for a search inside the book.
            this.mCtxMenu_Base.SearchOnBkPanel.Click        += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_Click);
            this.mCtxMenu_Base.SearchOnBkPanel.MouseEnter   += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_MouseEnter);
            this.mCtxMenu_Base.SearchOnBkPanel.MouseLeave   += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_MouseLeave);

            this.mCtxMenu_Base.SearchOnBkImgPanel.Click      += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_Click);
            this.mCtxMenu_Base.SearchOnBkImgPanel.MouseEnter += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_MouseEnter);
            this.mCtxMenu_Base.SearchOnBkImgPanel.MouseLeave += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_MouseLeave);

            this.mCtxMenu_Base.SearchOnBkLabel.Click      += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_Click);
            this.mCtxMenu_Base.SearchOnBkLabel.MouseEnter += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_MouseEnter);
            this.mCtxMenu_Base.SearchOnBkLabel.MouseLeave += new EventHandler(this.ContextBaseMenu_SearchOnBkPanel_MouseLeave);


            // Dictionary row; its handlers pass false to the same search helper.
            this.mCtxMenu_Base.SearchOnDicPanel.Click        += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_Click);
            this.mCtxMenu_Base.SearchOnDicPanel.MouseEnter   += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_MouseEnter);
            this.mCtxMenu_Base.SearchOnDicPanel.MouseLeave   += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_MouseLeave);

            this.mCtxMenu_Base.SearchOnDicImgPanel.Click      += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_Click);
            this.mCtxMenu_Base.SearchOnDicImgPanel.MouseEnter += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_MouseEnter);
            this.mCtxMenu_Base.SearchOnDicImgPanel.MouseLeave += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_MouseLeave);

            this.mCtxMenu_Base.SearchOnDicLabel.Click      += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_Click);
            this.mCtxMenu_Base.SearchOnDicLabel.MouseEnter += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_MouseEnter);
            this.mCtxMenu_Base.SearchOnDicLabel.MouseLeave += new EventHandler(this.ContextBaseMenu_SearchOnDicPanel_MouseLeave);

        #endregion

            /// Highlight Note ContextMenu를 화면에 표시한다.
            /// 형광펜 색변경, 형광펜 삭제 순으로 보이게 한다.
        #region [B] contextMenu on Highlight

            this.mCtxMenu_Highlight = new ContextMenu.HighlightContextMenu(this);
            // Popup wrapper for the highlight menu.
            this.mToolStripContainer_HighlightMenu = new BriviVik.UI.ContextMenu.ToolStripContainers(this.mCtxMenu_Highlight);
                    
            // Delete row of the highlight menu, wired across its panel, icon panel and label.
            this.mCtxMenu_Highlight.DelHighlightPanel.Click        += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_Click);
            this.mCtxMenu_Highlight.DelHighlightPanel.MouseEnter   += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_MouseEnter);
            this.mCtxMenu_Highlight.DelHighlightPanel.MouseLeave   += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_MouseLeave);

            this.mCtxMenu_Highlight.DelHighlightImgPanel.Click      += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_Click);
            this.mCtxMenu_Highlight.DelHighlightImgPanel.MouseEnter += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_MouseEnter);
            this.mCtxMenu_Highlight.DelHighlightImgPanel.MouseLeave += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_MouseLeave);


            this.mCtxMenu_Highlight.DelHighlightLabel.Click        += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_Click);
            this.mCtxMenu_Highlight.DelHighlightLabel.MouseEnter   += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_MouseEnter);
            this.mCtxMenu_Highlight.DelHighlightLabel.MouseLeave   += new EventHandler(this.ContextHighlightMenu_DelHighlightPanel_MouseLeave);


            // Color-change row of the highlight menu; clicking opens a color dialog for
            // SelectedNote.
            this.mCtxMenu_Highlight.HighlightPanel.Click        += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_Click);
            this.mCtxMenu_Highlight.HighlightPanel.MouseEnter   += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_MouseEnter);
            this.mCtxMenu_Highlight.HighlightPanel.MouseLeave   += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_MouseLeave);

            this.mCtxMenu_Highlight.HighlightColorPanel.Click      += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_Click);
            this.mCtxMenu_Highlight.HighlightColorPanel.MouseEnter += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_MouseEnter);
            this.mCtxMenu_Highlight.HighlightColorPanel.MouseLeave += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_MouseLeave);

            this.mCtxMenu_Highlight.HighlightLabel.Click      += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_Click);
            this.mCtxMenu_Highlight.HighlightLabel.MouseEnter += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_MouseEnter);
            this.mCtxMenu_Highlight.HighlightLabel.MouseLeave += new EventHandler(this.ContextHighlightMenu_ChangeColorPanel_MouseLeave);

        #endregion

            /// Memo Note ContextMenu를 화면에 표시한다.
            /// 메모수정, 메모삭제, 형광펜 색변경 순으로 보이게 한다.
        #region [B] contextMenu on Memo

            this.mCtxMenu_Memo = new ContextMenu.MemoContextMenu(this);
            // Popup wrapper for the memo menu.
            this.mToolStripContainer_MemoMenu = new BriviVik.UI.ContextMenu.ToolStripContainers(this.mCtxMenu_Memo);

            // Delete row of the memo menu, wired across its three parts.
            this.mCtxMenu_Memo.DelMemoPanel.Click        += new EventHandler(this.ContextMemoMenu_DelMemoPanel_Click);
            this.mCtxMenu_Memo.DelMemoPanel.MouseEnter   += new EventHandler(this.ContextMemoMenu_DelMemoPanel_MouseEnter);
            this.mCtxMenu_Memo.DelMemoPanel.MouseLeave   += new EventHandler(this.ContextMemoMenu_DelMemoPanel_MouseLeave);

            this.mCtxMenu_Memo.DelMemoImgPanel.Click        += new EventHandler(this.ContextMemoMenu_DelMemoPanel_Click);
            this.mCtxMenu_Memo.DelMemoImgPanel.MouseEnter   += new EventHandler(this.ContextMemoMenu_DelMemoPanel_MouseEnter);
            this.mCtxMenu_Memo.DelMemoImgPanel.MouseLeave   += new EventHandler(this.ContextMemoMenu_DelMemoPanel_MouseLeave);

            this.mCtxMenu_Memo.DelMemoLabel.Click        += new EventHandler(this.ContextMemoMenu_DelMemoPanel_Click);
            this.mCtxMenu_Memo.DelMemoLabel.MouseEnter   += new EventHandler(this.ContextMemoMenu_DelMemoPanel_MouseEnter);
            this.mCtxMenu_Memo.DelMemoLabel.MouseLeave   += new EventHandler(this.ContextMemoMenu_DelMemoPanel_MouseLeave);




            // Edit row of the memo menu, wired across its three parts.
            this.mCtxMenu_Memo.EditMemoPanel.Click        += new EventHandler(this.ContextMemoMenu_EditMemoPanel_Click);
            this.mCtxMenu_Memo.EditMemoPanel.MouseEnter   += new EventHandler(this.ContextMemoMenu_EditMemoPanel_MouseEnter);
            this.mCtxMenu_Memo.EditMemoPanel.MouseLeave   += new EventHandler(this.ContextMemoMenu_EditMemoPanel_MouseLeave);

            this.mCtxMenu_Memo.EditMemoImgPanel.Click      += new EventHandler(this.ContextMemoMenu_EditMemoPanel_Click);
            this.mCtxMenu_Memo.EditMemoImgPanel.MouseEnter += new EventHandler(this.ContextMemoMenu_EditMemoPanel_MouseEnter);
            this.mCtxMenu_Memo.EditMemoImgPanel.MouseLeave += new EventHandler(this.ContextMemoMenu_EditMemoPanel_MouseLeave);

            this.mCtxMenu_Memo.EditMemoLabel.Click      += new EventHandler(this.ContextMemoMenu_EditMemoPanel_Click);
            this.mCtxMenu_Memo.EditMemoLabel.MouseEnter += new EventHandler(this.ContextMemoMenu_EditMemoPanel_MouseEnter);
            this.mCtxMenu_Memo.EditMemoLabel.MouseLeave += new EventHandler(this.ContextMemoMenu_EditMemoPanel_MouseLeave);



            // Color-change row of the memo menu, with the same behavior as the highlight one.
            this.mCtxMenu_Memo.MemoPanel.Click        += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_Click);
            this.mCtxMenu_Memo.MemoPanel.MouseEnter   += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_MouseEnter);
            this.mCtxMenu_Memo.MemoPanel.MouseLeave   += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_MouseLeave);

            this.mCtxMenu_Memo.MemoColorPanel.Click      += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_Click);
            this.mCtxMenu_Memo.MemoColorPanel.MouseEnter += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_MouseEnter);
            this.mCtxMenu_Memo.MemoColorPanel.MouseLeave += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_MouseLeave);

            this.mCtxMenu_Memo.MemoLabel.Click      += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_Click);
            this.mCtxMenu_Memo.MemoLabel.MouseEnter += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_MouseEnter);
            this.mCtxMenu_Memo.MemoLabel.MouseLeave += new EventHandler(this.ContextMemoMenu_ChangeColorPanel_MouseLeave);

        #endregion
        }

        /// <summary>
        /// Public so the menu objects given this form can report when they show or hide. The
        /// console lines are traces only; the flag is what the page mouse and key handlers read to
        /// decide whether the next input only dismisses the menu.
        /// </summary>
        public void BaseCtxMenuVisible(bool isVisible)
        {
            if (isVisible == true)
            {
                Console.WriteLine("0 ===== BaseCtx true");
            }
            else
            {
                Console.WriteLine("0 ===== BaseCtx false");
            }

            // All three CtxMenuVisible methods write this same flag, so whichever menu reported
            // last decides its value.
            this.IsShowContextMenu = isVisible;
        }

        #region 컨텍스트메뉴 - Base메뉴 이벤트 처리

        private void ContextBaseMenu_HighlightPanel_MouseEnter(object sender, EventArgs e)
        {
            // Hover feedback: the row turns white on enter and transparent on leave.
            this.mCtxMenu_Base.HighlightPanel.BackColor = Color.White;
        }

        private void ContextBaseMenu_HighlightPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Base.HighlightPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Turns the current text selection into a stored highlight. The popup is closed first, and
        /// the selection outline is cloned so that later selection changes do not alter the saved
        /// shape.
        /// </summary>
        private void ContextBaseMenu_HighlightPanel_Click(object sender, EventArgs e)
        {
            this.mToolStripContainer_BaseMenu.Close();

            NoteAnnotation noteHighlight = new NoteAnnotation(AnnotationType.Highlight);
            noteHighlight.BkKey = OpenBk.getBookKey();            
            noteHighlight.SelectedGPath = (GraphicsPath)this.ViewerPanel.SelectedGPath.Clone();

            // Start and end are ordered by PosValue because the user may drag backwards. Example:
            // a press at position 120 and a drag to position 80 give StartPos 80 and EndPos 120.
            if(this.ViewerPanel.CursorDownPosition.PosValue <= this.ViewerPanel.CursorMovePosition.PosValue)
            {
                this.ViewerPanel.CursorDownPosition.copyPosition(noteHighlight.StartPos);
                this.ViewerPanel.CursorMovePosition.copyPosition(noteHighlight.EndPos);
            }
            else
            {
                this.ViewerPanel.CursorDownPosition.copyPosition(noteHighlight.EndPos);
                this.ViewerPanel.CursorMovePosition.copyPosition(noteHighlight.StartPos);
            }

            // Page order indexes come from the current paging; _recalcPageOrderIndexByNotes
            // recomputes them from StartPos and EndPos after every re-paging.
            noteHighlight.StartPageOrderIndex = ParaManager.getInstance().getPageOrderIndex(noteHighlight.StartPos.PosValue);
            noteHighlight.EndPageOrderIndex   = ParaManager.getInstance().getPageOrderIndex(noteHighlight.EndPos  .PosValue);

            // The table-of-contents entry is looked up from the start page; with no entry the note
            // gets an empty title and index -1.
            BookToc toc = OpenBk.getNcxTocItemByPageOrderIndex(noteHighlight.StartPageOrderIndex);
            if (toc == null)
            {
                noteHighlight.mTocTitle    = "";
                noteHighlight.NcxTocIndex = -1;
            }
            else
            {
                noteHighlight.mTocTitle    = toc.m_strTitle;
                noteHighlight.NcxTocIndex = toc.TocOrderIndex;
            }

            noteHighlight.SelectedText = this.ViewerPanel.SelectedText;
            noteHighlight.RegDate      = BriviVik.Mgmt.Utility.getTimeByCurrent();

            // Added to the view first, then the selection text is cleared, the note is inserted
            // into storage and the page is redrawn so the new highlight shows.
            this.ViewerPanel.addAnnotation(noteHighlight);
            this.ViewerPanel.SelectedText = "";

            this.BkPool.insertDB_Note(null, this.OpenBk, noteHighlight);

            this.ViewerPanel.redrawPage();
        }

        private void ContextBaseMenu_MemoPanel_MouseEnter(object sender, EventArgs e)
        {
            this.mCtxMenu_Base.MemoPanel.BackColor = Color.White;
        }

        private void ContextBaseMenu_MemoPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Base.MemoPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Same steps as the highlight handler, plus the thin outline, but the memo is only kept in
        /// TempMemoNote; showMemoForm adds and stores it after the dialog.
        /// </summary>
        private void ContextBaseMenu_MemoPanel_Click(object sender, EventArgs e)
        {
            this.mToolStripContainer_BaseMenu.Close();

            this.TempMemoNote = new NoteAnnotation(AnnotationType.Memo);
            this.TempMemoNote.BkKey = OpenBk.getBookKey();
            this.TempMemoNote.SelectedGPath      = (GraphicsPath)this.ViewerPanel.SelectedGPath.Clone();
            this.TempMemoNote.SelectedGPath_Thin = (GraphicsPath)this.ViewerPanel.SelectedGPath_Thin.Clone();

            if (this.ViewerPanel.CursorDownPosition.PosValue <= this.ViewerPanel.CursorMovePosition.PosValue)
            {
                this.ViewerPanel.CursorDownPosition.copyPosition(this.TempMemoNote.StartPos);
                this.ViewerPanel.CursorMovePosition.copyPosition(this.TempMemoNote.EndPos);
            }
            else
            {
                this.ViewerPanel.CursorDownPosition.copyPosition(this.TempMemoNote.EndPos);
                this.ViewerPanel.CursorMovePosition.copyPosition(this.TempMemoNote.StartPos);
            }

            this.TempMemoNote.StartPageOrderIndex = ParaManager.getInstance().getPageOrderIndex(this.TempMemoNote.StartPos.PosValue);
            this.TempMemoNote.EndPageOrderIndex = ParaManager.getInstance().getPageOrderIndex(this.TempMemoNote.EndPos.PosValue);

            BookToc toc = OpenBk.getNcxTocItemByPageOrderIndex(this.TempMemoNote.StartPageOrderIndex);
            if (toc == null)
            {
                this.TempMemoNote.mTocTitle = "";
                this.TempMemoNote.NcxTocIndex = -1;
            }
            else
            {
                this.TempMemoNote.mTocTitle = toc.m_strTitle;
                this.TempMemoNote.NcxTocIndex = toc.TocOrderIndex;
            }

            this.TempMemoNote.SelectedText = this.ViewerPanel.SelectedText;
            this.TempMemoNote.RegDate      = BriviVik.Mgmt.Utility.getTimeByCurrent();

            // The selection text is cleared before the modal memo dialog opens; the note already
            // holds its own copy.
            this.ViewerPanel.SelectedText = "";

            this.showMemoForm(true);
        }

        private void ContextBaseMenu_SearchOnBkPanel_MouseEnter(object sender, EventArgs e)
        {
            this.mCtxMenu_Base.SearchOnBkPanel.BackColor = Color.White;
        }

        private void ContextBaseMenu_SearchOnBkPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Base.SearchOnBkPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// The selected text is read before SelectedText is cleared and then passed as the search
        /// word; true asks for a search inside the book.
        /// </summary>
        private void ContextBaseMenu_SearchOnBkPanel_Click(object sender, EventArgs e)
        {
            this.mToolStripContainer_BaseMenu.Close();

            string strSelectedText = this.ViewerPanel.SelectedText;
            this.ViewerPanel.SelectedText = "";
            this._showSearchWordForm(sender, e, true, strSelectedText);       
        }

        private void ContextBaseMenu_SearchOnDicPanel_MouseEnter(object sender, EventArgs e)
        {
            this.mCtxMenu_Base.SearchOnDicPanel.BackColor = Color.White;
        }

        private void ContextBaseMenu_SearchOnDicPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Base.SearchOnDicPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Same as the book search, but false asks for a dictionary search.
        /// </summary>
        private void ContextBaseMenu_SearchOnDicPanel_Click(object sender, EventArgs e)
        {
            this.mToolStripContainer_BaseMenu.Close();

            string strSelectedText = this.ViewerPanel.SelectedText;
            this.ViewerPanel.SelectedText = "";
            this._showSearchWordForm(sender, e, false, strSelectedText);
        }
        #endregion

        #region 컨텍스트메뉴 - 하일라이트메뉴 이벤트 처리
        /// <summary>
        /// Writes the same IsShowContextMenu flag as the other two visibility callbacks; the
        /// console lines are traces.
        /// </summary>
        public void HighlightCtxMenuVisible(bool isVisible)
        {
            if (isVisible == true)
            {
                Console.WriteLine("0 ===== HighlightCtx true");
            }
            else
            {
                Console.WriteLine("0 ===== HighlightCtx false");
            }

            this.IsShowContextMenu = isVisible;
        }


        /// <summary>
        /// 형광펜 삭제
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextHighlightMenu_DelHighlightPanel_MouseEnter(object sender, EventArgs e)
        {
            this.mCtxMenu_Highlight.DelHighlightPanel.BackColor = Color.White;
        }

        private void ContextHighlightMenu_DelHighlightPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Highlight.DelHighlightPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Removes the right-clicked highlight through deleteNote, which also redraws, and then
        /// clears the selection so a later menu cannot reuse it.
        /// </summary>
        private void ContextHighlightMenu_DelHighlightPanel_Click(object sender, EventArgs e)
        {
            mToolStripContainer_HighlightMenu.Close();

            if (this.SelectedNote != null)
            {
                this.deleteNote(this.SelectedNote);
                this.SelectedNote = null;
            }
        }

        private void ContextHighlightMenu_ChangeColorPanel_MouseEnter(object sender, EventArgs e)
        {
            this.mCtxMenu_Highlight.HighlightPanel.BackColor = Color.White;
        }

        private void ContextHighlightMenu_ChangeColorPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Highlight.HighlightPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Lets the user pick a new color for the right-clicked highlight. Storage is updated and
        /// the page redrawn only when the dialog returns OK, and SelectedNote is cleared in both
        /// cases.
        /// </summary>
        private void ContextHighlightMenu_ChangeColorPanel_Click(object sender, EventArgs e)
        {
            mToolStripContainer_HighlightMenu.Close();

            if (this.SelectedNote == null)
            {
                return;
            }
            bool bIsChange = false;
            // The dialog is disposed by the using block; only its chosen color is kept.
            using (ColorDialog dlg = new ColorDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.SelectedNote.SelectedColor = dlg.Color;
                    bIsChange = true;
                }
            }

            if(bIsChange == true)
            {
                this.BkPool.updateDB_Note(null, this.SelectedNote);
                this.ViewerPanel.redrawPage();
            }

            this.SelectedNote = null;
        }
        #endregion

        #region 컨텍스트메뉴 - 메모메뉴 이벤트 처리

        /// <summary>
        /// Memo-menu counterpart of BaseCtxMenuVisible, writing the same flag.
        /// </summary>
        public void MemoCtxMenuVisible(bool isVisible)
        {
            if (isVisible == true)
            {
                Console.WriteLine("0 ===== MemoCtx true");
            }
            else
            {
                Console.WriteLine("0 ===== MemoCtx false");
            }

            this.IsShowContextMenu = isVisible;
        }

        private void ContextMemoMenu_DelMemoPanel_MouseEnter(object sender, EventArgs e)
        {
            this.mCtxMenu_Memo.DelMemoPanel.BackColor = Color.White;
        }

        private void ContextMemoMenu_DelMemoPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Memo.DelMemoPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Removes the right-clicked memo the same way the highlight delete does.
        /// </summary>
        private void ContextMemoMenu_DelMemoPanel_Click(object sender, EventArgs e)
        {
            mToolStripContainer_MemoMenu.Close();
            if (this.SelectedNote != null)
            {
                this.deleteNote(this.SelectedNote);
                this.SelectedNote = null;
            }
        }

        private void ContextMemoMenu_EditMemoPanel_MouseEnter(object sender, EventArgs e)
        {
            this.mCtxMenu_Memo.EditMemoPanel.BackColor = Color.White;
        }

        private void ContextMemoMenu_EditMemoPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Memo.EditMemoPanel.BackColor = Color.Transparent;
        }

        private void ContextMemoMenu_EditMemoPanel_Click(object sender, EventArgs e)
        {
            mToolStripContainer_MemoMenu.Close();

            MessageBox.Show("메모편집 눌렀어....");
        }

        private void ContextMemoMenu_ChangeColorPanel_MouseEnter(object sender, EventArgs e)
        {
            this.mCtxMenu_Memo.MemoPanel.BackColor = Color.White;
        }

        private void ContextMemoMenu_ChangeColorPanel_MouseLeave(object sender, EventArgs e)
        {
            this.mCtxMenu_Memo.MemoPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Same color-change steps as the highlight menu, applied to the right-clicked memo.
        /// </summary>
        private void ContextMemoMenu_ChangeColorPanel_Click(object sender, EventArgs e)
        {
            mToolStripContainer_MemoMenu.Close();

            if (this.SelectedNote == null)
            {
                return;
            }
            bool bIsChange = false;
            using (ColorDialog dlg = new ColorDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.SelectedNote.SelectedColor = dlg.Color;
                    bIsChange = true;
                }
            }

            if (bIsChange == true)
            {
                this.BkPool.updateDB_Note(null, this.SelectedNote);
                this.ViewerPanel.redrawPage();
            }

            this.SelectedNote = null;
        }
        #endregion

        #region UI 관련 처리

        /// <summary>
        /// Prepares the first paging job and shows its progress control centered over the page.
        /// Example: a 1024 × 768 form places the control at ((1024 − 220) / 2, (768 − 60) / 2) =
        /// (402, 354).
        /// </summary>
        private void initAddControl()
        {
            if (this.mPagingProcess == null)
            {
                // First argument true marks the initial paging; rePagingStart builds its process
                // with false.
                this.mPagingProcess = new UCPagingProcess(true, this.ViewerPanel, this.PfBk, this.IsSinglePage, FormWidth, FormHeight, 26);
            }

            this.mProgressCtrl = new UCPagingCtrl(true, this.mPagingProcess, "Thread 01", 220, 15);

            this.mProgressCtrl.Location = new System.Drawing.Point((FormWidth - 220) / 2, (FormHeight - 60) /2);
            this.mProgressCtrl.Name = "threadContainer1";
            this.mProgressCtrl.Size = new System.Drawing.Size(240, 60);
            this.mProgressCtrl.MaxSleepTime = 100;
            // The first job reports to paging_JobCompleted, which restores the stored reading
            // position; later jobs use the RePaging handlers.
            this.mProgressCtrl.JobCompleted += new UCPagingCtrl.JobCompletedHandler(this.paging_JobCompleted);
            this.mProgressCtrl.JobEvent     += new UCPagingCtrl.JobEventHandler(this.paging_JobEvent);
            this.ViewerPanel.Controls.Add(this.mProgressCtrl);
        }

        /// <summary>
        /// Called on the UI thread when a job completes. It hides the progress control and clears
        /// IsPaging, which re-enables the window buttons, page turns, dialogs and resize.
        /// </summary>
        private void initRemoveControl()
        {
            if (this.mProgressCtrl != null)
            {
                this.mProgressCtrl.Hide();
            }

            this.IsPaging   = false;
        }
        #endregion

        //////////////////////////////////////////
        // 화면 관련 이벤트 처리

        private void EpubViewerForm_Load(object sender, EventArgs e)
        {
            /// Maximized모드로 Form창 표시시 작업표시줄에 가리지 않게하기 위해 처리한다.
            this.MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;

            // Both managers are singletons; ParaManager holds the paging result that navigation
            // and note positions are read from.
            this.ParaMgr  = ParaManager.getInstance();
            this.BkPool   = BookPool.getInstance();

            this.BkTitleLabel.Text = this.OpenBk.getTitle();

            this.BringToFront();
            this.Focus();
            // With KeyPreview the form's KeyDown sees keys before the focused child control, so
            // arrow and page keys turn pages wherever focus is.
            this.KeyPreview = true;             
            
            this.IsBkmarkLeft  = false;
            this.IsBkmarkRight = false;

            // Page mode comes from the book's saved preferences and overrides the field's default
            // of true.
            this.PfBk = this.OpenBk.getPref();
            this.IsSinglePage = this.PfBk.getValueIsSinglePage();

            // In single-page mode one bookmark icon sits at the top right and the right icon is
            // hidden; in two-page mode the left icon sits at x 10 and the right one at the right
            // edge. Example: FormWidth 1024 puts the right-edge icon at 974.
            if (this.IsSinglePage)
            {
                this.BkPanel_Left.Left = this.FormWidth - 50;
                this.BkPanel_Left.Top  = 0;
                this.BkPanel_Left.Size = new Size(40, 60);
                this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
                this.BkPanel_Right.Hide();
            }
            else
            {
                this.BkPanel_Left.Left = 10;
                this.BkPanel_Left.Top  = 0;
                this.BkPanel_Left.Size = new Size(40, 60);
                this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;

                this.BkPanel_Right.Show();
                this.BkPanel_Right.Left = this.FormWidth - 50;
                this.BkPanel_Right.Top  = 0;
                this.BkPanel_Right.Size = new Size(40, 60);
                this.BkPanel_Right.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
            }

            // The 10-pixel resize grip sits 11 pixels in from the bottom-right corner, e.g. at
            // (1013, 757) for a 1024 × 768 form.
            this.ResizePanel_RB.Left = this.FormWidth - 11;
            this.ResizePanel_RB.Top = this.FormHeight - 11;

            // The progress control must exist before pagingStart, which only starts a non-null
            // control.
            this.initAddControl();

            this.pagingStart();
        }        

        /// <summary>
        /// Runs as the window handle is destroyed. It tells the shelf, marks the book closed,
        /// removes this form from ReaderManager and clears the shared paging, whitespace and image
        /// singletons, then deletes the extracted files under the book's location before the base
        /// call.
        /// </summary>
        protected override void DestroyHandle()
        {
            if(this.ParentForm != null)
            {
                this.ParentForm.invalidateOpenBookView();            
            }

            this.OpenBk.IsOpendBook = false;

            ReaderManager.getInstance().removeViewerForm(this);
            ParaManager.getInstance().clear();
            WhiteSpaceSizeMgr.getInstance().clear();
            ImgManager.getInstance().clear();

            /// 임시파일 삭제
            Utility.deleteFileAll(this.OpenBk.getEpubFileSecurityLocation() + @"\");

            base.DestroyHandle();
        }

        /// <summary>
        /// Recomputes the position and size of every panel from FormWidth and FormHeight; called
        /// from every non-minimized resize.
        /// </summary>
        private void changeViewerPageSize()
        {
            /// SystemMenuPanel 이동
            this.SystemMenuPanel.Location          = new System.Drawing.Point(0, 0);
            // The title panel spans the full width at its configured height; the window buttons
            // and toolbar are anchored from the right. Example: width 1024 gives buttons at x 934
            // and toolbar at x 573.
            this.SystemMenuPanel.Size              = new System.Drawing.Size(this.FormWidth, ConfigValue.gSystemMenu_Height);            
            this.MenuBarPanel_SystemMenu.Location  = new System.Drawing.Point(this.FormWidth - 90, 10);
            this.TopMenuPanel_ViewerMenu.Location  = new System.Drawing.Point(this.FormWidth - 451, 40);

            /// BodyPanel
            this.ViewerPanel.Location              = new System.Drawing.Point(0, ConfigValue.gSystemMenu_Height);
            // ViewerPanel fills everything below the title panel, and resetViewSize passes it the
            // same size and the background color.
            this.ViewerPanel.Size                  = new System.Drawing.Size(this.FormWidth, this.FormHeight - ConfigValue.gSystemMenu_Height);
            this.ViewerPanel.resetViewSize(this.FormWidth, this.FormHeight - ConfigValue.gSystemMenu_Height, this.OpenBk.getPref().getValueBgColor());

            /// Bottom 메뉴 처리
            this.BottomMenuPanel.Location  = new System.Drawing.Point(10, this.FormHeight - ConfigValue.gSystemMenu_Height - 80 - 20);
            this.BottomMenuPanel.Size      = new System.Drawing.Size(this.FormWidth - 20, 80);
            this.BottomMenuPanel.Hide();

            this.PageOrderIndexLabel.Size  = new System.Drawing.Size(this.FormWidth - 20, 26);

            this.PageMoveTrackBar.Location = new System.Drawing.Point(20, 30);
            // The slider is inset 20 pixels inside a panel that is already 20 pixels narrower, so
            // its width is FormWidth − 60.
            this.PageMoveTrackBar.Size     = new System.Drawing.Size(this.FormWidth - 20 - 40, 48);

            // Same bookmark icon layout as in Load, recomputed for the new width.
            if (this.IsSinglePage)
            {
                this.BkPanel_Left.Left = this.FormWidth - 50;
                this.BkPanel_Left.Top  = 0;
                this.BkPanel_Left.Size = new Size(40, 60);
                this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
                this.BkPanel_Right.Hide();
            }
            else
            {
                this.BkPanel_Left.Left = 10;
                this.BkPanel_Left.Top  = 0;
                this.BkPanel_Left.Size = new Size(40, 60);
                this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;

                this.BkPanel_Right.Show();
                this.BkPanel_Right.Left = this.FormWidth - 50;
                this.BkPanel_Right.Top  = 0;
                this.BkPanel_Right.Size = new Size(40, 60);
                this.BkPanel_Right.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
            }

            this.ResizePanel_RB.Left = this.FormWidth  - 11;
            this.ResizePanel_RB.Top  = this.FormHeight - 11;
            // The grip takes the page background color so it does not stand out on the page.
            this.ResizePanel_RB.BackColor = this.OpenBk.getPref().getValueBgColor();

        }

        /// <summary>
        /// Minimizing only records the state and returns, so no layout or paging runs at the
        /// minimized size. Any other resize copies the size, redoes the layout and swaps the
        /// maximize button image.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                this.PrevFormWindowState = FormWindowState.Minimized;
                return;
            }

            this.FormWidth  = this.Size.Width;
            this.FormHeight = this.Size.Height;

            this.changeViewerPageSize();

            if (this.WindowState == FormWindowState.Normal)
            {
                this.MenuWindowMaxmize.BackgroundImage = BriviVik.Properties.Resources.WindowViewerMax;
            }
            else if (WindowState == FormWindowState.Maximized)
            {                
                this.MenuWindowMaxmize.BackgroundImage = BriviVik.Properties.Resources.WindowViewerNormal;
            }            

            // From minimized back to Normal or Maximized, the size is the same as before, so a
            // redraw is enough. Switching between Normal and Maximized changes the page area, so
            // the book is paged again. A Normal-to-Normal resize, as after a corner drag, does
            // neither here; ResizePanel_RB_MouseUp starts that re-paging itself.
            if ((this.WindowState == FormWindowState.Normal) && (this.PrevFormWindowState == FormWindowState.Minimized))
            {
                this.PrevFormWindowState = FormWindowState.Normal;
                this.refreshPage();
            }
            else if ((this.WindowState == FormWindowState.Maximized) && (this.PrevFormWindowState == FormWindowState.Minimized))
            {
                this.PrevFormWindowState = FormWindowState.Maximized;
                this.refreshPage();
            }
            else if ((this.WindowState == FormWindowState.Maximized) && (this.PrevFormWindowState == FormWindowState.Normal))
            {
                this.PrevFormWindowState = FormWindowState.Maximized;
                this.rePagingStart();
            }
            else if ((this.WindowState == FormWindowState.Normal) && (this.PrevFormWindowState == FormWindowState.Maximized))
            {
                this.PrevFormWindowState = FormWindowState.Normal;
                this.rePagingStart();
            }
        }

        /// <summary>
        /// Closing is refused while a paging job runs.
        /// </summary>
        private void MenuWindowClose_Click(object sender, EventArgs e)
        {
            if (this.IsPaging == true)
            {
                return;
            }            

            Close();
        }

        private void MenuWindowHide_Click(object sender, EventArgs e)
        {
            if (this.IsPaging == true)
            {
                return;
            }

            this.preTranslateUserMsged();
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Toggles between Normal and Maximized. The resulting OnResize sees the state change and
        /// starts re-paging.
        /// </summary>
        private void MenuWindowMaxmize_Click(object sender, EventArgs e)
        {
            if (this.IsPaging == true)
            {
                return;
            }

            this.preTranslateUserMsged();
            if(this.WindowState == FormWindowState.Normal)
                WindowState = FormWindowState.Maximized;
            else
                WindowState = FormWindowState.Normal;
        }
        


        /// <summary>
        /// Gives the resize grip the page background color, then draws the page. drawPage's result
        /// is returned, but the callers in this form do not use it.
        /// </summary>
        private bool drawViewer(int nPageOrderIndex, PrefBook pfBk)
        {
            this.ResizePanel_RB.BackColor = pfBk.getValueBgColor();
            return this.ViewerPanel.drawPage(nPageOrderIndex, pfBk);
        }

        /// <summary>
        /// Advances one page in single mode or two pages in two-page mode, refusing past the end.
        /// Example with 10 pages: in two-page mode, index 6 moves to 8, which shows pages 8 and 9,
        /// while index 8 stops because 10 &gt; 9.
        /// </summary>
        public void nextPage()
        {
            int nPageTotalSize = ParaManager.getInstance().getRenderPageTotalSize();
            if (this.IsSinglePage == true)
            {
                if (this.CurPageOrderIdx == nPageTotalSize - 1)
                {
                    MessageBox.Show("도서의 마지막 페이지입니다.", "도서이동");
                    return;
                }

                this.CurPageOrderIdx++;
            }
            else
            {
                if (this.CurPageOrderIdx + 2 > nPageTotalSize - 1) // PageTotalSize Starts 1 
                {
                    MessageBox.Show("도서의 마지막 페이지입니다.", "도서이동");
                    return;
                }

                this.CurPageOrderIdx += 2;
            }

            // Common tail of every page move: draw, invalidate, reload the bookmark flags for the
            // new page(s), repaint their icons and save the reading position.
            drawViewer(this.CurPageOrderIdx, this.PfBk);
            this.ViewerPanel.resetInvalidate();

            this.loadBookmarkInfo();

            this.drawBookmark();

            _savePageInfo();
        }

        /// <summary>
        /// Refuses at index 0; otherwise steps back one page, or two in two-page mode. Because
        /// two-page indexes are kept even, index 2 steps to 0.
        /// </summary>
        public void prevPage()
        {
            if (this.CurPageOrderIdx == 0)
            {
                MessageBox.Show("도서의 첫 페이지입니다.", "도서이동");
                return;
            }
            if (this.IsSinglePage == true)
            {
                this.CurPageOrderIdx--;
            }
            else
            {
                this.CurPageOrderIdx -= 2;
            }

            drawViewer(this.CurPageOrderIdx, this.PfBk);
            this.ViewerPanel.resetInvalidate();

            this.loadBookmarkInfo();

            this.drawBookmark();

            _savePageInfo();
        }

        /// <summary>
        /// Jumps to a zero-based page index. In two-page mode an odd index is snapped to the even
        /// left page, e.g. 7 becomes 6 and 6 stays 6. It then runs the same tail as nextPage,
        /// including saving the position.
        /// </summary>
        public void movePage(int nPgOrderIndex)
        {
            if (this.IsSinglePage == true)
            {
                this.CurPageOrderIdx = nPgOrderIndex;
            }
            else
            {
                this.CurPageOrderIdx = nPgOrderIndex % 2 == 0 ? nPgOrderIndex : nPgOrderIndex - 1;
            }
            
            drawViewer(this.CurPageOrderIdx, this.PfBk);
            this.ViewerPanel.resetInvalidate();

            this.loadBookmarkInfo();

            this.drawBookmark();

            _savePageInfo();
        }        

        public void setSearchedWord(SearchResultItem srcWord)
        {
            this.ViewerPanel.setSearchedWord(srcWord);
        }

        public void clearSearchedWord()
        {
            this.ViewerPanel.clearSearchedWord();
        }


        /// <summary>
        /// Saves the current reading position on the book. The start paragraph, element and data
        /// position of the current page come from ParaManager, and when that page has no info
        /// nothing is saved.
        /// </summary>
        private void _savePageInfo()
        {
            BookPool bkPool = BookPool.getInstance();
            ParaManager paraMgr = ParaManager.getInstance();
            PageInfo pgInfo = paraMgr.getPageInfo(this.CurPageOrderIdx);
            if (pgInfo == null)
            {
                return;
            }
            int nPgNo = 0;
            // The saved page number is 1-based and in two-page mode refers to the right page.
            // Example: index 4 saves 5 in single mode and 6 in two-page mode.
            if (this.IsSinglePage == true)
            {
                nPgNo = this.CurPageOrderIdx;
            }
            else
            {
                nPgNo = this.CurPageOrderIdx + 1;
            }
            nPgNo += 1; // PageIndex at 1 

            int nUpdateCount = this.OpenBk.setRecentPageInfo(bkPool, pgInfo.StartParaIdx, pgInfo.StartEleIdx, 
                                                             pgInfo.StartDataPos, paraMgr.getRenderPageTotalSize(), nPgNo);
            // When setRecentPageInfo returns -1 and the app runs in ByUser mode, an open-book log
            // message is sent for this owner and book.
            if (nUpdateCount == -1 && ConfigValue.getServiceAppType() == EmServiceAppType.ByUser)
            {
                // 서버에 로그를 남기고 업로드 완료됨..                                
                SendOpenBookLogPrcl onl = new SendOpenBookLogPrcl(this.OpenBk.getOwnerId(), this.OpenBk.getBookKey());
                onl.action();
            }
        }

        /// <summary>
        /// Redraws the current page(s) and bookmark icons without changing the index or saving the
        /// position; used after deletions and after restoring from minimized.
        /// </summary>
        public void refreshPage()
        {
            drawViewer(this.CurPageOrderIdx, this.PfBk);
            this.ViewerPanel.resetInvalidate();

            this.loadBookmarkInfo();

            this.drawBookmark();
        }

        /// <summary>
        /// Draws the current page with the supplied preferences instead of PfBk, at the current
        /// form size, without changing the index or saving.
        /// </summary>
        public void virtualDraw(PrefBook pfBk)
        {
            this.ViewerPanel.virtualDrawPage(this.CurPageOrderIdx, pfBk, this.FormWidth, this.FormHeight);
            this.ViewerPanel.resetInvalidate();
        }

        /// <summary>
        /// Single mode only refreshes the left flag; the right flag may keep an old value but
        /// drawBookmark ignores it in that mode. Two-page mode checks the left index and the index
        /// plus one.
        /// </summary>
        private void loadBookmarkInfo()
        {
            if (this.IsSinglePage == true)
            {
                int pgOrderIndex = CurPageOrderIdx;
                this.IsBkmarkLeft = _hasBkmarkInfo(pgOrderIndex);
            }
            else
            {
                int pgOrderIndex = this.CurPageOrderIdx;
                this.IsBkmarkLeft = _hasBkmarkInfo(pgOrderIndex);

                pgOrderIndex += 1;
                this.IsBkmarkRight = _hasBkmarkInfo(pgOrderIndex);
            }
        }

        /// <summary>
        /// Linear scan of the book's notes for a Bookmark whose start page matches. It relies on
        /// StartPageOrderIndex being current, which _recalcPageOrderIndexByNotes keeps true after
        /// each paging.
        /// </summary>
        private bool _hasBkmarkInfo(int nPgOrderIndex)
        {
            foreach (NoteAnnotation note in this.OpenBk.getNoteList())
            {
                int pgOrderIndex = note.StartPageOrderIndex;
                AnnotationType nType = note.NoteType;

                if ((nType == AnnotationType.Bookmark) && (nPgOrderIndex == pgOrderIndex))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the bookmark flags into on/off icons; only the left icon is used in single-page
        /// mode.
        /// </summary>
        private void drawBookmark()
        {
            if (this.IsSinglePage == true)
            {
                if (this.IsBkmarkLeft == true)
                {
                    this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_On;
                }
                else 
                {
                    this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
                }
            }
            else
            {
                if (this.IsBkmarkLeft == true)
                {
                    this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_On;
                }
                else
                {
                    this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
                }

                if (this.IsBkmarkRight == true)
                {
                    this.BkPanel_Right.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_On;
                }
                else
                {
                    this.BkPanel_Right.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
                }
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BkPanel_Left_Click(object sender, EventArgs e)
        {
            // Toggles the bookmark of the single or left page. The flag and icon change first;
            // turning off deletes the first Bookmark note on this page, and turning on builds and
            // stores a new one.
            int pgOrderIndex = CurPageOrderIdx;
            
            this.IsBkmarkLeft = !this.IsBkmarkLeft;
            drawBookmark();

            if(this.IsBkmarkLeft == false)
            {
                #region 북마크 삭제 처리                
                NoteAnnotation delBkmark = null;

                foreach (NoteAnnotation note in this.OpenBk.getNoteList())
                {
                    int pgIndex = note.StartPageOrderIndex;
                    AnnotationType nType = note.NoteType;

                    if ((nType == AnnotationType.Bookmark) && (pgOrderIndex == pgIndex))
                    {
                        delBkmark = note;
                        break;
                    }
                }

                if(delBkmark != null)
                {
                    // deleteNote also calls refreshPage, which reloads the flags from the
                    // remaining notes.
                    this.deleteNote(delBkmark);
                }
                #endregion
            }
            else
            {
                #region 북마크 추가 처리
                // Adding needs the page's start position; when ParaManager has no info for this
                // page the method returns without storing a note.
                PageInfo pginfo = ParaManager.getInstance().getPageInfo(pgOrderIndex);
                
                if (pginfo == null)
                {
                    return;
                }

                BookToc toc = this.OpenBk.getNcxTocItemByPageOrderIndex(pgOrderIndex);

                NoteAnnotation bkmknote  = new NoteAnnotation(AnnotationType.Bookmark);
                bkmknote.BkKey = OpenBk.getBookKey();
                
                bkmknote.StartPageOrderIndex = pgOrderIndex;                
                pginfo.getPageStartPosInfo(bkmknote.StartPos);

                // The bookmark's text is the page summary cut to at most 50 characters; an
                // 80-character summary keeps its first 50.
                bkmknote.SelectedText = pginfo.getPgSumaryText();
                if(bkmknote.SelectedText.Length > 50)
                {
                    bkmknote.SelectedText = bkmknote.SelectedText.Substring(0, 50);
                }

                if (toc == null)
                {
                    bkmknote.mTocTitle    = "";
                    bkmknote.NcxTocIndex = -1;                    
                }
                else
                {
                    bkmknote.mTocTitle    = toc.m_strTitle;
                    bkmknote.NcxTocIndex = toc.TocOrderIndex;
                }
                bkmknote.RegDate = BriviVik.Mgmt.Utility.getTimeByCurrent();

                // The note is added to the book's list, which _hasBkmarkInfo scans, and inserted
                // into storage.
                this.OpenBk.addNote(bkmknote);
                this.BkPool.insertDB_Note(null, this.OpenBk, bkmknote);              
                #endregion
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BkPanel_Right_Click(object sender, EventArgs e)
        {
            // Same as the left-panel handler but for the right page, index CurPageOrderIdx + 1,
            // which only exists in two-page mode where this panel is shown.
            int pgOrderIndex = CurPageOrderIdx + 1;

            this.IsBkmarkRight = !this.IsBkmarkRight;
            drawBookmark();

            if (this.IsBkmarkRight == false)
            {
                #region 북마크 삭제 처리
                NoteAnnotation delBkmark = null;

                foreach (NoteAnnotation note in this.OpenBk.getNoteList())
                {
                    int pgIndex = note.StartPageOrderIndex;
                    AnnotationType nType = note.NoteType;

                    if ((nType == AnnotationType.Bookmark) && (pgOrderIndex == pgIndex))
                    {
                        delBkmark = note;
                        break;
                    }
                }

                if (delBkmark != null)
                {
                    this.deleteNote(delBkmark);
                }
                #endregion
            }
            else
            {
                #region 북마크 추가 처리
                PageInfo pginfo = ParaManager.getInstance().getPageInfo(pgOrderIndex);

                if (pginfo == null)
                {
                    return;
                }

                BookToc toc = this.OpenBk.getNcxTocItemByPageOrderIndex(pgOrderIndex);

                NoteAnnotation bkmknote = new NoteAnnotation(AnnotationType.Bookmark);
                bkmknote.BkKey = OpenBk.getBookKey();

                bkmknote.StartPageOrderIndex = pgOrderIndex;
                pginfo.getPageStartPosInfo(bkmknote.StartPos);

                bkmknote.SelectedText = pginfo.getPgSumaryText();
                if (bkmknote.SelectedText.Length > 50)
                {
                    bkmknote.SelectedText = bkmknote.SelectedText.Substring(0, 50);
                }

                if (toc == null)
                {
                    bkmknote.mTocTitle    = "";
                    bkmknote.NcxTocIndex = -1;
                }
                else
                {
                    bkmknote.mTocTitle    = toc.m_strTitle;
                    bkmknote.NcxTocIndex = toc.TocOrderIndex;
                }
                bkmknote.RegDate = BriviVik.Mgmt.Utility.getTimeByCurrent();

                this.OpenBk.addNote(bkmknote);
                this.BkPool.insertDB_Note(null, this.OpenBk, bkmknote);
                #endregion
            }
        }

        /// <summary>
        /// Marks paging as running and starts the progress control's job, if one exists;
        /// initAddControl must run first for anything to start.
        /// </summary>
        public void pagingStart()
        {
            this.IsPaging = true;
            if (this.mProgressCtrl != null)
            {
                this.mProgressCtrl.Start();
            }
        }

        /// <summary>
        /// Raised by the paging control, possibly off the UI thread; Invoke re-runs this method on
        /// the UI thread and the first call returns.
        /// </summary>
        protected void paging_JobCompleted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UCPagingCtrl.JobCompletedHandler(paging_JobCompleted), new object[] { sender, e });
                return;
            }

            this.initRemoveControl();

            // Note page indexes must be recomputed before drawing, because highlights, memos and
            // bookmarks are matched to pages by these indexes.
            this._recalcPageOrderIndexByNotes();
            this.ViewerPanel.resetInvalidate();

            /// 이용중인 홈페이지에서 페이지를 가져온다.
            /// 다른 단말로 DB에 업데이트 된 페이지 정보를 읽어들여 해당 페이지로 보여준다.
            this.CurPageOrderIdx = ParaManager.getInstance().getPageOrderIndex(this.OpenBk.m_nParaIndex, this.OpenBk.m_nEleIndex, this.OpenBk.m_nCharIndex);
            // Example: a stored position on page index 5 in two-page mode opens at index 4,
            // showing pages 4 and 5.
            if (this.IsSinglePage == false && this.CurPageOrderIdx % 2 == 1)
            {
                this.CurPageOrderIdx -= 1;
            }
            // The first paging draws through drawViewer rather than movePage. In two-page mode the
            // restored index is snapped to an even left page, and the reading position is not saved again.
            this.drawViewer(this.CurPageOrderIdx, this.PfBk);
            this.loadBookmarkInfo();
            this.drawBookmark();
        }

        /// <summary>
        /// Only moves to the UI thread; no per-event work is done.
        /// </summary>
        protected void paging_JobEvent(object sender, JobEventEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UCPagingCtrl.JobEventHandler(paging_JobEvent), new object[] { sender, e });
                return;
            }
        }

        /// <summary>
        /// Pages the book again after a size or mode change. A new process and a new progress
        /// control are built each time with the current mode and size, centered the same way as in
        /// initAddControl, and the job starts at once.
        /// </summary>
        public void rePagingStart()
        {
            this.IsPaging = true;
            if (this.mPagingProcess != null)
            {
                this.mPagingProcess = null;
            }

            this.mPagingProcess = new UCPagingProcess(false, this.ViewerPanel, this.PfBk, this.IsSinglePage, FormWidth, FormHeight, 26);
            this.mProgressCtrl = new UCPagingCtrl(false, this.mPagingProcess, "Thread 01", 220, 15);

            this.mProgressCtrl.Location = new System.Drawing.Point((FormWidth - 220) / 2, (FormHeight - 60) / 2);
            this.mProgressCtrl.Name = "threadContainer1";
            this.mProgressCtrl.Size = new System.Drawing.Size(240, 60);
            this.mProgressCtrl.MaxSleepTime = 100;
            this.mProgressCtrl.JobCompleted += new UCPagingCtrl.JobCompletedHandler(this.RePaging_JobCompleted);
            this.mProgressCtrl.JobEvent     += new UCPagingCtrl.JobEventHandler(this.RePaging_JobEvent);
            this.ViewerPanel.Controls.Add(this.mProgressCtrl);

            if (this.mProgressCtrl != null)
            {
                this.mProgressCtrl.Start();
            }
        }

        /// <summary>
        /// After re-paging, note page indexes are recomputed and the position stored on the book is
        /// mapped to a page. movePage then snaps it in two-page mode, draws and saves it.
        /// </summary>
        protected void RePaging_JobCompleted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UCPagingCtrl.JobCompletedHandler(RePaging_JobCompleted), new object[] { sender, e });
                return;
            }

            this.initRemoveControl();
                                    
            this._recalcPageOrderIndexByNotes();
            int pgOrderIndex = ParaManager.getInstance().getPageOrderIndex(this.OpenBk.m_nParaIndex, this.OpenBk.m_nEleIndex, this.OpenBk.m_nCharIndex);
            this.movePage(pgOrderIndex);
        }

        /// <summary>
        /// Only moves to the UI thread, like paging_JobEvent.
        /// </summary>
        protected void RePaging_JobEvent(object sender, JobEventEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UCPagingCtrl.JobEventHandler(RePaging_JobEvent), new object[] { sender, e });
                return;
            }
        }

        /// <summary>
        /// The note outlines are cleared because they belong to the old page layout. Start and end
        /// page indexes are recomputed from the stored positions; bookmarks only have a start
        /// position, so their end is left as is.
        /// </summary>
        private void _recalcPageOrderIndexByNotes()
        {
            ParaManager paraMan = ParaManager.getInstance();
            foreach(NoteAnnotation entry in this.OpenBk.getNoteList())
            {
                entry.SelectedGPath.Reset();
                entry.SelectedGPath_Thin.Reset();

                entry.StartPageOrderIndex = paraMan.getPageOrderIndex(entry.StartPos.PosValue);
                if (entry.NoteType != AnnotationType.Bookmark)
                {
                    entry.EndPageOrderIndex   = paraMan.getPageOrderIndex(entry.EndPos.PosValue);
                }
            }
        }


        /// <summary>
        /// Right-clicks on the form outside the page are ignored.
        /// </summary>
        private void EpubViewerForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }
        }

        /// <summary>
        /// Order matters: the press point is recorded, search marks and SelectedNote are cleared,
        /// then an open system menu or selection popup is dismissed and the method returns. The
        /// flags are left set, so the matching mouse-up sees them, clears them and does not turn a
        /// page.
        /// </summary>
        private void ViewerPanel_MouseDown(object sender, MouseEventArgs e)
        {
            this.MLBtnDown_PosX = e.X;
            this.MLBtnDown_PosY = e.Y;

            /// 본문검색시 나타난 본문상 검색된 글자색 표시를 지운다.
            this.ViewerPanel.clearSearchedWord();
            this.SelectedNote = null;   // 하일라이트나 메모 선택되지 않았다.

            if (this.IsShowSystemMenu == true)
            {
                // 34 is the collapsed height of the title panel; showSystemMenu expands it to 80.
                this.SystemMenuPanel.Size = new Size(this.SystemMenuPanel.Width, 34);
                
                this.BottomMenuPanel.Hide();
                return;
            }

            // 컨텍스트 메뉴 화면표시중일 경우
            // 컨텍스트 메뉴는 화면에서 지워준다.
            if (this.IsShowContextMenu == true)
            {
                this.contextMenuSelection.Hide();
                this.ViewerPanel.initSelectedRegion();
                this.ViewerPanel.resetInvalidate();
                return;
            }

            // 우측버튼일 때 처리 종료
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Right presses stop here; the right-click menus are opened on mouse-up.
                return;
            }

            this.IsMouseDown     = true;
            this.IsSelectedDrag  = false;

            // Any earlier cursor or selection state is cleared before a new left press starts
            // selecting.
            this.showMenu_SelectionEnd(ViewerPanel);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                //           본문보기화면은 여기에서 글자선택할 때 처리된다. 
                // 드랙처리할 지의 기준값을 IsSelectedDrag으로 돌려준다.
                this.IsSelectedDrag = this.ViewerPanel.Cursor_MouseLButtonDown(sender, e);
            }            
        }

        /// <summary>
        /// While a menu is shown, or for right-button drags, moves are ignored; otherwise left
        /// drags extend the selection only when the press started a selectable drag.
        /// </summary>
        private void ViewerPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // 컨텍스트 메뉴 화면표시중일 경우
            // nothing todo
            if (this.IsShowContextMenu == true || this.IsShowSystemMenu == true)
            {
                return;
            }

            // 우측버튼일 때 처리 종료
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }

            if (this.IsSelectedDrag == true)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // 본문보기화면은 여기에서 글자를 선택한다.
                    this.ViewerPanel.Cursor_MouseLButtonMove(sender, e);
                }
            }
        }

        /// <summary>
        /// Decides what a release means. With a menu shown it clears both flags and stops. A right
        /// release opens the menu for the note under the point: the highlight menu for a Highlight,
        /// the memo menu for a Memo and nothing for a bookmark or empty spot. A left release either
        /// ends a selection or is treated as a click gesture.
        /// </summary>
        private void ViewerPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // 컨텍스트 메뉴 화면표시중일 경우
            // nothing todo
            if (this.IsShowContextMenu == true || this.IsShowSystemMenu == true)
            {
                this.IsShowContextMenu = false;
                this.IsShowSystemMenu = false;
                return;
            }

            // 우측버튼일 때 처리 종료
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.SelectedNote = this.ViewerPanel.isSelectedNote(e.X, e.Y);
                if(this.SelectedNote != null)
                {
                    if(this.SelectedNote.NoteType == AnnotationType.Highlight)
                    {
                        
                        this.showMenu_Highlight(this.ViewerPanel, e.X, e.Y);
                    }
                    else if (this.SelectedNote.NoteType == AnnotationType.Memo)
                    {
                        this.showMenu_Memo(this.ViewerPanel, e.X, e.Y);
                    }
                }
                return;
            }

            this.IsMouseDown = false;

            if (this.IsSelectedDrag == true)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // A true result means text was selected and the selection popup is up, so the
                    // flag is set; false means no selection, and the release is handled like a
                    // click.
                    if (this.ViewerPanel.Cursor_MouseLButtonUp(sender, e) == true)
                    {
                        this.IsShowContextMenu = true;
                    }
                    else
                    {
                        this._mouseClickGesture_MovePage(e.X, e.Y);
                    }
                }
            }
            else
            {
                //16.07.18 간혈적으로 IsShowSystemMenu == true일 때도 페이지 넘기기가 됨. 이를 예방하기 위해 검사
                if(IsShowSystemMenu)
                {
                    IsShowSystemMenu = false;
                    BottomMenuPanel.Hide();
                }
                else
                {
                    this._mouseClickGesture_MovePage(e.X, e.Y);
                }
            }

            this.IsSelectedDrag = false;
        }

        /// <summary>
        /// Treats a release as a click only when it is within 2 pixels of the press on both axes
        /// and no paging runs. The left third goes back, the right third goes forward and the
        /// middle shows the system menu. Example: FormWidth 1024 gives x ≤ 341 for back and x ≥ 682
        /// for forward.
        /// </summary>
        private void _mouseClickGesture_MovePage(int x, int y)
        {
            if (Math.Abs(this.MLBtnDown_PosX - x) >= 2)
            {
                return;
            }

            if (Math.Abs(this.MLBtnDown_PosY - y) >= 2)
            {
                return;
            }

            if (this.IsPaging == true)
                return;

            if (x <= this.FormWidth / 3)
            {
                this.prevPage();
            }
            else if (x >= (this.FormWidth * 2) / 3)
            {
                this.nextPage();
            }
            else
            {
                this.showSystemMenu();
            }
        }

        public void showMenu_Highlight(int x, int y)
        {

        }

        /// <summary>
        /// When called from another thread, it re-runs itself through Invoke on the UI thread.
        /// SelectedNote must be set, since its color fills the menu's swatch; ViewerPanel_MouseUp
        /// sets it just before calling.
        /// </summary>
        public void showMenu_Memo(Control control, int x, int y)
        {
            if (this.InvokeRequired)
            {
                showMenu_MemoCallback d = new showMenu_MemoCallback(showMenu_Memo);
                this.Invoke(d, new object[] { control, x, y });
                return;
            }

            this.mCtxMenu_Memo.MemoColorPanel.changeColor(this.SelectedNote.SelectedColor);
            mToolStripContainer_MemoMenu.Show(this, x, y);
        }

        /// <summary>
        /// Same as showMenu_Memo, for the highlight menu.
        /// </summary>
        public void showMenu_Highlight(Control control, int x, int y)
        {
            if (this.InvokeRequired)
            {
                showMenu_HighlightCallback d = new showMenu_HighlightCallback(showMenu_Highlight);
                this.Invoke(d, new object[] { control, x, y });
                return;
            }

            this.mCtxMenu_Highlight.HighlightColorPanel.changeColor(this.SelectedNote.SelectedColor);
            mToolStripContainer_HighlightMenu.Show(this, x, y);
        }

        /// <summary>
        /// Shows the selection menu with its highlight and memo swatches reset to fixed colors,
        /// since a new note has no color of its own yet.
        /// </summary>
        public void showMenu_Selection(Control control, int x, int y)
        {
            if (this.InvokeRequired)
            {
                showMenu_SelectionCallback d = new showMenu_SelectionCallback(showMenu_Selection);
                this.Invoke(d, new object[] { control, x, y });
                return;
            }

            this.mCtxMenu_Base.HighlightColorPanel.changeColor(Color.FromArgb(0xFF, 0xFF, 0xFC, 0x00));
            this.mCtxMenu_Base.MemoColorPanel.changeColor(Color.FromArgb(0xFF, 0x00, 0xFC, 0xFF));
            mToolStripContainer_BaseMenu.Show(this, x, y);
        }

        /// <summary>
        /// Clears the cursor and selection state on ViewerPanel, running on the UI thread.
        /// </summary>
        public void showMenu_SelectionEnd(Control control)
        {
            if (this.InvokeRequired)
            {
                showMenu_SelectionEndCallback d = new showMenu_SelectionEndCallback(showMenu_SelectionEnd);
                this.Invoke(d, new object[] { control });
                return;
            }

            ViewerPanel.Cursor_MouseClear();
        }


        /// <summary>
        /// 형광펜 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuSelection_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Handler for the designer's selection strip; each item runs the same steps as the
            // matching row of the custom selection menu. The memo branch also redraws before
            // opening the memo dialog.
            ToolStripItem item = e.ClickedItem;

            if (item == this.contextMenuSelection_Highlight)
            {
                NoteAnnotation noteHighlight = new NoteAnnotation(AnnotationType.Highlight);
                noteHighlight.BkKey = OpenBk.getBookKey();

                noteHighlight.SelectedGPath = (GraphicsPath)this.ViewerPanel.SelectedGPath.Clone();

                if (this.ViewerPanel.CursorDownPosition.PosValue <= this.ViewerPanel.CursorMovePosition.PosValue)
                {
                    this.ViewerPanel.CursorDownPosition.copyPosition(noteHighlight.StartPos);
                    this.ViewerPanel.CursorMovePosition.copyPosition(noteHighlight.EndPos);
                }
                else
                {
                    this.ViewerPanel.CursorDownPosition.copyPosition(noteHighlight.EndPos);
                    this.ViewerPanel.CursorMovePosition.copyPosition(noteHighlight.StartPos);
                }

                noteHighlight.StartPageOrderIndex = ParaManager.getInstance().getPageOrderIndex(noteHighlight.StartPos.PosValue);
                noteHighlight.EndPageOrderIndex = ParaManager.getInstance().getPageOrderIndex(noteHighlight.EndPos.PosValue);

                BookToc toc = OpenBk.getNcxTocItemByPageOrderIndex(noteHighlight.StartPageOrderIndex);
                if (toc == null)
                {
                    noteHighlight.mTocTitle = "";
                    noteHighlight.NcxTocIndex = -1;
                }
                else
                {
                    noteHighlight.mTocTitle = toc.m_strTitle;
                    noteHighlight.NcxTocIndex = toc.TocOrderIndex;
                }

                noteHighlight.SelectedText  = this.ViewerPanel.SelectedText;
                noteHighlight.RegDate       = BriviVik.Mgmt.Utility.getTimeByCurrent();

                this.ViewerPanel.addAnnotation(noteHighlight);
                this.ViewerPanel.SelectedText = "";
                

                this.BkPool.insertDB_Note(null, this.OpenBk, noteHighlight);

                this.ViewerPanel.redrawPage();
            }
            else if (item == this.contextMenuSelection_Memo)
            {
                this.TempMemoNote = new NoteAnnotation(AnnotationType.Memo);
                this.TempMemoNote.BkKey = OpenBk.getBookKey();

                this.TempMemoNote.SelectedGPath      = (GraphicsPath)this.ViewerPanel.SelectedGPath.Clone();
                this.TempMemoNote.SelectedGPath_Thin = (GraphicsPath)this.ViewerPanel.SelectedGPath_Thin.Clone();

                if (this.ViewerPanel.CursorDownPosition.PosValue <= this.ViewerPanel.CursorMovePosition.PosValue)
                {
                    this.ViewerPanel.CursorDownPosition.copyPosition(this.TempMemoNote.StartPos);
                    this.ViewerPanel.CursorMovePosition.copyPosition(this.TempMemoNote.EndPos);
                }
                else
                {
                    this.ViewerPanel.CursorDownPosition.copyPosition(this.TempMemoNote.EndPos);
                    this.ViewerPanel.CursorMovePosition.copyPosition(this.TempMemoNote.StartPos);
                }

                this.TempMemoNote.StartPageOrderIndex = ParaManager.getInstance().getPageOrderIndex(this.TempMemoNote.StartPos.PosValue);
                this.TempMemoNote.EndPageOrderIndex   = ParaManager.getInstance().getPageOrderIndex(this.TempMemoNote.EndPos.PosValue);

                BookToc toc = OpenBk.getNcxTocItemByPageOrderIndex(this.TempMemoNote.StartPageOrderIndex);
                if (toc == null)
                {
                    this.TempMemoNote.mTocTitle    = "";
                    this.TempMemoNote.NcxTocIndex = -1;
                }
                else
                {
                    this.TempMemoNote.mTocTitle    = toc.m_strTitle;
                    this.TempMemoNote.NcxTocIndex = toc.TocOrderIndex;
                }

                this.TempMemoNote.SelectedText  = this.ViewerPanel.SelectedText;
                this.TempMemoNote.RegDate       = BriviVik.Mgmt.Utility.getTimeByCurrent();

                this.ViewerPanel.SelectedText = "";
                
                this.ViewerPanel.redrawPage();
                this.showMemoForm(true);
            }

            else if(item == this.contextMenuSelection_Search)
            {
                string strSelectedText = this.ViewerPanel.SelectedText;
                this.ViewerPanel.SelectedText = "";
                this._showSearchWordForm(sender, e, true, strSelectedText);
            }

            else if (item == this.contextMenuSelection_DicSearch)
            {
                string strSelectedText = this.ViewerPanel.SelectedText;
                this.ViewerPanel.SelectedText = "";
                this._showSearchWordForm(sender, e, false, strSelectedText);
            }


            return;
        }
        

        /// <summary>
        /// When the strip closes while the flag says a selection menu is up, the selection region
        /// is cleared and the flag reset, so the next click acts normally.
        /// </summary>
        private void contextMenuSelection_VisibleChanged(object sender, EventArgs e)
        {
            if (((ContextMenuStrip)sender).Visible == false && this.IsShowContextMenu == true)
            {
                this.contextMenuSelection.Hide();
                this.ViewerPanel.initSelectedRegion();
                this.ViewerPanel.resetInvalidate();
                this.IsShowContextMenu = false;
            }
        }

        private void contextMenuHighlight_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void contextMenuMemo_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the memo dialog modally for TempMemoNote; the callers in this form pass true. A
        /// result status of -1 copies the entered text into the note, adds it to the view, stores
        /// it and redraws; any other status drops the selection text and redraws without keeping
        /// the note.
        /// </summary>
        public void showMemoForm(bool isWriteMemo)
        {
            if(this.InvokeRequired)
            {
                showMemoFormCallback d = new showMemoFormCallback(showMemoForm);
                this.Invoke(d, new object[] { isWriteMemo });
                return;
            }


            MemoForms memoForm = null;
            if(isWriteMemo == true)
            {
                memoForm  = new MemoForms();
            }
            
            memoForm.ShowDialog();

            if (memoForm.mActionStatus == -1)
            {
                this.TempMemoNote.CommentText = memoForm.mStrMemo;
                this.ViewerPanel.addAnnotation(this.TempMemoNote);

                this.BkPool.insertDB_Note(null, this.OpenBk, this.TempMemoNote);

                this.ViewerPanel.redrawPage();
            }
            else
            {
                this.ViewerPanel.SelectedText = "";
                this.ViewerPanel.redrawPage();
            }
        }


        /// <summary>
        /// Forwards to _SearchWordForm on the UI thread; sender and e are only carried along.
        /// </summary>
        private void _showSearchWordForm(object sender, EventArgs e, bool isSearchOnBook, string strSearchWord)
        {
            if(this.InvokeRequired)
            {
                _showSearchWordFormCallback d = new _showSearchWordFormCallback(this._showSearchWordForm);
                this.Invoke(d, new object[] { sender, e, strSearchWord});
                return;
            }

            this._SearchWordForm(isSearchOnBook, strSearchWord);
        }

        /// <summary>
        /// Toolbar search starts with an empty word and searches inside the book.
        /// </summary>
        private void SearchBtn_Click(object sender, EventArgs e)
        {
            this._SearchWordForm(true, "");
        }

        /// <summary>
        /// The system menu is hidden before the paging check, so the click collapses it even while
        /// paging blocks the dialog. The modal search form gets this form's location and size and
        /// the trimmed word, so a null word is not accepted.
        /// </summary>
        private void _SearchWordForm(bool isSearchOnBook, string strSearchWord)
        {
            this.hideSystemMenu();

            if (this.IsPaging == true)
                return;

            int formLoc_X = this.ViewerPanel.Location.X;
            int formLoc_Y = this.ViewerPanel.Location.Y;

            this.mSearchForm = new BriviVik.Viewer.Search.SearchForm(this, isSearchOnBook, strSearchWord.Trim(), this.Location.X, Location.Y, this.Width, this.Height);
            this.mSearchForm.FormBorderStyle = FormBorderStyle.None;
            this.mSearchForm.ShowDialog();
        }

        /// <summary>
        /// Only the Snapshot key is hooked. The handler named gkh_KeyUp is attached to KeyDown and
        /// ghk_KeyDown to KeyUp, and both only mark the event handled.
        /// </summary>
        private void initHooking()
        {
            //// 캡쳐버튼 처리
            gkh.HookedKeys.Add(Keys.Snapshot);
            gkh.KeyDown += new KeyEventHandler(gkh_KeyUp);            
            gkh.KeyUp   += new KeyEventHandler(ghk_KeyDown);
        }

        /// <summary>
        /// Marks the hooked key press as handled.
        /// </summary>
        private void gkh_KeyUp(object sender, KeyEventArgs e)
        {
            //形式的にPrint Screenを無効化しておきます
            e.Handled = true;
        }

        /// <summary>
        /// Marks the hooked key release as handled; the key code is read but not acted on.
        /// </summary>
        private void ghk_KeyDown(object sender, KeyEventArgs e)
        {
            var key = e.KeyCode;
            e.Handled = true;
        }

        public void bringToFront()
        {
        }

        /// <summary>
        /// Starts dragging the window by the title panel. preTranslateUserMsging always returns
        /// false, so the drag always starts.
        /// </summary>
        private void SystemMenuPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.preTranslateUserMsging() == true)
            {
                return;
            }
            this._MoveFormStart();
        }

        private void SystemMenuPanel_MouseMove(object sender, MouseEventArgs e)
        {
            this._MoveForm();
        }

        /// <summary>
        /// Ends the drag; preTranslateUserMsged also returns false, so this always runs.
        /// </summary>
        private void SystemMenuPanel_MouseUp(object sender, MouseEventArgs e)
        {            
            if (this.preTranslateUserMsged() == true)
            {
                return;
            }
            this._MoveFormEnd();            
        }

        /// <summary>
        /// Records the screen mouse position and form location at the start of a drag.
        /// </summary>
        private void _MoveFormStart()
        {
            this.m_bMoveViewerForm = true;
            this.ptMouseCurrentPos = System.Windows.Forms.Control.MousePosition;
            this.ptFormCurrentPos = this.Location;
        }

        /// <summary>
        /// Moves the form by the mouse delta since the last step, then makes the new positions the
        /// base for the next step. Example: base mouse (500, 300) and form (100, 50), with the
        /// mouse now at (520, 310), move the form to (120, 60).
        /// </summary>
        private void _MoveForm()
        {
            if (this.m_bMoveViewerForm == true)
            {
                Point currMainPt = System.Windows.Forms.Control.MousePosition;
                Point newPos     = new Point(0, 0);
                newPos.X = currMainPt.X - this.ptMouseCurrentPos.X + this.ptFormCurrentPos.X;
                newPos.Y = currMainPt.Y - this.ptMouseCurrentPos.Y + this.ptFormCurrentPos.Y;
                this.Location = newPos;
                this.ptFormCurrentPos = newPos;
                this.ptMouseCurrentPos = currMainPt;
            }
        }

        private void _MoveFormEnd()
        {
            this.m_bMoveViewerForm = false;
        }

        /// <summary>
        /// Always returns false, so callers always continue with their own handling.
        /// </summary>
        public bool preTranslateUserMsging()
        {

            return false;
        }

        public bool preTranslateUserMsged()
        {
            return false;
        }
        /// <summary>
        /// Opens the table of contents as a modal borderless dialog placed from this form's bounds,
        /// after collapsing the system menu; blocked while paging.
        /// </summary>
        private void TocBtn_Click(object sender, EventArgs e)
        {
            hideSystemMenu();
            if (this.IsPaging == true)
                return;

            var setForm = new Viewer.Toc.TocForm(this, this.OpenBk, this.Location.X, Location.Y, this.Width, this.Height);
            setForm.FormBorderStyle = FormBorderStyle.None;
            setForm.ShowDialog();
        }

        /// <summary>
        /// Opens the preferences dialog the same way; blocked while paging.
        /// </summary>
        private void BtnPref_Click(object sender, EventArgs e)
        {
            hideSystemMenu();
            if (this.IsPaging == true)
                return;

            var setForm = new Viewer.Pref.PrefForm(this, this.OpenBk, this.Location.X, Location.Y, this.Width, this.Height);
            setForm.FormBorderStyle = FormBorderStyle.None;
            setForm.ShowDialog();
        }


        /// <summary>
        /// Opens the notes list dialog the same way; blocked while paging.
        /// </summary>
        private void AnnotationBtn_Click(object sender, EventArgs e)
        {
            hideSystemMenu();

            if (this.IsPaging == true)
                return;

            int formLoc_X = this.Location.X;
            int formLoc_Y = this.Location.Y;

            var fm = new Viewer.Lists.ListsForm(this, this.Location.X, Location.Y, this.Width, this.Height, this.OpenBk);
            fm.FormBorderStyle = FormBorderStyle.None;
            fm.ShowDialog();
        }

        /// <summary>
        /// Removes the note from the book's list and, by AKey, from storage, then refreshPage
        /// redraws and reloads the bookmark flags from the remaining notes.
        /// </summary>
        public void deleteNote(NoteAnnotation delBkmark)
        {
            this.OpenBk.deleteNote(delBkmark);
            this.BkPool.deleteDB_Note(null, delBkmark.AKey);


            this.refreshPage();
        }

        /// <summary>
        /// Switches between single and two-page mode, blocked while paging. The button then shows
        /// the image of the other mode, the bookmark icons are laid out again, the choice is saved
        /// as 1 or 0 in the preferences and storage, and the book is paged again because page size
        /// and count change.
        /// </summary>
        private void SinglePageBtn_Click(object sender, EventArgs e)
        {
            hideSystemMenu();

            if (this.IsPaging == true)
                return;

            this.IsSinglePage = !this.IsSinglePage;
            if (this.IsSinglePage == false)
            {
                // 이중페이지를 처리한다.
                this.SinglePageBtn.BackgroundImage = BriviVik.Properties.Resources.Viewer_SinglePgBtn;
            }
            else
            {
                // 단일페이지를 처리한다.
                this.SinglePageBtn.BackgroundImage = BriviVik.Properties.Resources.Viewer_DoublePgBtn;
            }

            if (this.IsSinglePage == true)
            {
                this.BkPanel_Left.Left = this.FormWidth - 50;
                this.BkPanel_Left.Top = 0;
                this.BkPanel_Left.Size = new Size(40, 60);
                this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
                this.BkPanel_Right.Hide();
            }
            else
            {
                this.BkPanel_Left.Left = 10;
                this.BkPanel_Left.Top = 0;
                this.BkPanel_Left.Size = new Size(40, 60);
                this.BkPanel_Left.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;

                this.BkPanel_Right.Show();
                this.BkPanel_Right.Left = this.FormWidth - 50;
                this.BkPanel_Right.Top = 0;
                this.BkPanel_Right.Size = new Size(40, 60);
                this.BkPanel_Right.BackgroundImage = BriviVik.Properties.Resources.Viewer_Bookmark_Off;
            }

            this.OpenBk.getPref().setPref((this.IsSinglePage == true) ? 1 : 0);
            this.BkPool.updateDB_Pref_Book_IsSinglePage(null, this.OpenBk);


            this.rePagingStart();
        }

        /// <summary>
        /// The console line is a trace; all key handling is in _onKeyDown.
        /// </summary>
        private void EpubViewerForm_KeyDown(object sender, KeyEventArgs e)
        {
            Console.WriteLine("keydown");
            _onKeyDown(e);
        }

        /// <summary>
        /// Shared by the form and the page slider. Keys are ignored while paging. Space, PageDown
        /// (Keys.Next) and Right go forward; PageUp (Keys.Prior) and Left go back. Search marks are
        /// cleared first, and a shown system menu or selection popup makes the key only clear that
        /// state.
        /// </summary>
        private void _onKeyDown(KeyEventArgs e)
        {
            if (this.IsPaging == true)
                return;
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Next || e.KeyCode == Keys.Right)
            {
                this.ViewerPanel.clearSearchedWord();

                if(IsShowSystemMenu)
                {
                    IsShowSystemMenu = false;
                    return;
                }

                if (this.IsShowContextMenu == true)
                {
                    this.contextMenuSelection.Hide();
                    this.ViewerPanel.initSelectedRegion();
                    this.ViewerPanel.resetInvalidate();
                    this.IsShowContextMenu = false;
                    return;
                }

                this.nextPage();
            }
            else if (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Left)
            {
                this.ViewerPanel.clearSearchedWord();

                if (IsShowSystemMenu)
                {
                    IsShowSystemMenu = false;
                    return;
                }

                if (this.IsShowContextMenu == true)
                {
                    this.contextMenuSelection.Hide();
                    this.ViewerPanel.initSelectedRegion();
                    this.ViewerPanel.resetInvalidate();
                    this.IsShowContextMenu = false;
                    return;
                }

                this.prevPage();
            }
        }

        /// <summary>
        /// Expands the title panel to 80 pixels and shows the bottom panel. The slider uses 1-based
        /// pages: its maximum is the page count and its value is the index plus one. Example: index
        /// 9 of 120 pages shows "10 / 120".
        /// </summary>
        private void showSystemMenu()
        {
            this.IsShowSystemMenu = true;
            this.SystemMenuPanel.Size = new Size(this.SystemMenuPanel.Width, 80);
            // Maximum is set before Value so the new value is compared against this book's page
            // count rather than the designer's range.
            this.PageMoveTrackBar.Maximum = ParaMgr.getRenderPageTotalSize();
            this.PageMoveTrackBar.Value = CurPageOrderIdx + 1;
            this.PageOrderIndexLabel.Text = (CurPageOrderIdx + 1).ToString() + " / " + ParaMgr.getRenderPageTotalSize().ToString();
            this.BottomMenuPanel.Show();
        }

        /// <summary>
        /// Collapses the title panel to 34 pixels and hides the slider panel.
        /// </summary>
        private void hideSystemMenu()
        {
            this.SystemMenuPanel.Size = new Size(this.SystemMenuPanel.Width, 34);
            this.IsShowSystemMenu = false;
            this.BottomMenuPanel.Hide();
        }

        /// <summary>
        /// Only updates the label while the thumb moves; the page changes when the mouse is
        /// released.
        /// </summary>
        private void PageMoveTrackBar_ValueChanged_1(object sender, EventArgs e)
        {
            this.PageOrderIndexLabel.Text = this.PageMoveTrackBar.Value.ToString() + " / " + ParaMgr.getRenderPageTotalSize().ToString();
        }

        /// <summary>
        /// Jumps to the page chosen on the slider when the mouse button is released.
        /// </summary>
        private void PageMoveTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            movePageTrackbar(this.PageMoveTrackBar.Value);
        }

        private void PageMoveTrackBar_KeyDown(object sender, KeyEventArgs e)
        {
            _onKeyDown(e);
        }

        /// <summary>
        /// Converts the slider's 1-based value to a zero-based index and skips the move when it is
        /// already current. Example: value 10 with index 9 does nothing, and value 8 in two-page
        /// mode moves to index 6 after snapping.
        /// </summary>
        private void movePageTrackbar(int nPageOrderIndex)
        {
            if(this.InvokeRequired)
            {
                movePageTrackbarCallback d = new movePageTrackbarCallback(movePageTrackbar);
                this.Invoke(d, new object[] { nPageOrderIndex });
                return;
            }

            if (this.CurPageOrderIdx == nPageOrderIndex - 1)
            {
                return;
            }

            this.movePage(nPageOrderIndex - 1);
        }

        /// <summary>
        /// Corner-resize events are ignored while paging.
        /// </summary>
        private void ResizePanel_RB_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.IsPaging == true)
                return;

            this._resizeFormStart(sender, e);
        }

        private void ResizePanel_RB_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.IsPaging == true)
                return;

            this._resizeFormRBMove(sender, e);
        }

        /// <summary>
        /// Ends the resize, then pages the book for the new size; OnResize does not re-page a
        /// Normal-to-Normal resize.
        /// </summary>
        private void ResizePanel_RB_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.IsPaging == true)
                return;

            this._resizeFormRBEnd(sender, e);

            this.rePagingStart();
        }

        /// <summary>
        /// Shows the diagonal sizing cursor over the grip unless full-screen mode is set.
        /// </summary>
        private void ResizePanel_RB_MouseEnter(object sender, EventArgs e)
        {
            if (this.m_bFullScreen == true)
            {
                this.ResizePanel_RB.Cursor = Cursors.Default;
                return;
            }
            this.ResizePanel_RB.Cursor = Cursors.SizeNWSE;
        }

        private void ResizePanel_RB_MouseLeave(object sender, EventArgs e)
        {
            this.ResizePanel_RB.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Only a left press arms the resize, but the start point is recorded for any button, in
        /// screen coordinates so later moves can be measured against it.
        /// </summary>
        private void _resizeFormStart(object sender, MouseEventArgs e)
        {
            if (this.m_bFullScreen == true)
            {
                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.m_bMoveViewerForm = true;
            }

            Control ctrl = (Control)sender;
            this.startPoint = ctrl.PointToScreen(new Point(e.X, e.Y));
        }

        /// <summary>
        /// Erases the previous dashed frame, then computes the target size as the form size plus
        /// the mouse offset since the press. A width of 500 or less or a height of 700 or less is
        /// clamped to that minimum. Example: FormWidth 1024 with the mouse 613 pixels left of the
        /// start gives 411, which is drawn as 500.
        /// </summary>
        private void _resizeFormRBMove(object sender, MouseEventArgs e)
        {
            if (this.m_bFullScreen == true)
            {
                return;
            }

            if (this.m_bMoveViewerForm == false)
                return;

            // Drawing the old rectangle again with the same color and style erases it, since the
            // frame is reversible.
            ControlPaint.DrawReversibleFrame(this.theRectangle, this.BackColor, FrameStyle.Dashed);

            Point pt = ((Control)sender).PointToScreen(new Point(e.X, e.Y));

            int targetWidth = this.FormWidth + (pt.X - startPoint.X);
            int targetHeight = this.FormHeight + (pt.Y - startPoint.Y);
            if ((targetWidth <= 500) || (targetHeight <= 700))
            {
                if (targetWidth <= 500)
                {
                    this.ptMouseCurrentPos.X = this.Left + 500;
                    targetWidth = 500;
                }

                if (targetHeight <= 700)
                {
                    this.ptMouseCurrentPos.Y = this.Top + 700;
                    targetHeight = 700;
                }

                this.theRectangle = new Rectangle(this.Left, this.Top, targetWidth, targetHeight);
                ControlPaint.DrawReversibleFrame(this.theRectangle, this.BackColor, FrameStyle.Dashed);

                Console.WriteLine("Width : " + targetWidth.ToString() + "============== height = " + targetHeight.ToString());
                return;
            }

            // Unclamped case: the frame follows the mouse from the form's top-left corner.
            this.ptMouseCurrentPos.X = pt.X;
            this.ptMouseCurrentPos.Y = pt.Y;
            this.theRectangle = new Rectangle(this.Left, this.Top, targetWidth, targetHeight);

            ControlPaint.DrawReversibleFrame(this.theRectangle, this.BackColor, FrameStyle.Dashed);
        }

        /// <summary>
        /// Erases the last frame, recomputes the target with the same minimums, then sets the form
        /// to Normal at that size. Setting Size raises OnResize for the new layout, and FormWidth
        /// and FormHeight are set again so the re-paging that follows uses the target size.
        /// </summary>
        private void _resizeFormRBEnd(object sender, MouseEventArgs e)
        {
            if (this.m_bFullScreen == true)
            {
                return;
            }

            this.m_bMoveViewerForm = false;

            ControlPaint.DrawReversibleFrame(this.theRectangle, this.BackColor, FrameStyle.Dashed);
            this.theRectangle = new Rectangle(0, 0, 0, 0);
            Point pt = ((Control)sender).PointToScreen(new Point(e.X, e.Y));

            int targetWidth = this.FormWidth + (pt.X - startPoint.X);
            int targetHeight = this.FormHeight + (pt.Y - startPoint.Y);
            if ((targetWidth <= 500) || (targetHeight <= 700))
            {
                if (targetWidth <= 500)
                {
                    this.ptMouseCurrentPos.X = this.Left + 500;
                    targetWidth = 500;
                }

                if (targetHeight <= 700)
                {
                    this.ptMouseCurrentPos.Y = this.Top + 700;
                    targetHeight = 700;
                }
            }

            m_bUserMode = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState     = FormWindowState.Normal;
            this.Size            = new Size(targetWidth, targetHeight);


            this.FormWidth  = targetWidth;
            this.FormHeight = targetHeight;

        }

        private void ViewerPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            Console.WriteLine("PreviewKeyDown");
        }

        private void EpubViewerForm_Activated(object sender, EventArgs e)
        {
        }

        private void EpubViewerForm_Deactivate(object sender, EventArgs e)
        {
        }

        private void EpubViewerForm_BindingContextChanged(object sender, EventArgs e)
        {
        }

        private void PageMoveTrackBar_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void SinglePageBtn_Click_1(object sender, EventArgs e)
        {
        }

        private void TocBtn_Click_1(object sender, EventArgs e)
        {
        }

        private void SearchBtn_Click_1(object sender, EventArgs e)
        {
        }

        private void AnnotationBtn_Click_1(object sender, EventArgs e)
        {
        }

        private void BtnPref_Click_1(object sender, EventArgs e)
        {
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Delegate types with the same signatures as the methods they wrap, used with Invoke to
        /// re-run those methods on the UI thread when called from another thread.
        /// </summary>
        private delegate void showMenu_MemoCallback(Control control, int x, int y);
        private delegate void showMenu_HighlightCallback(Control control, int x, int y);
        private delegate void showMenu_SelectionCallback(Control control, int x, int y);
        private delegate void showMenu_SelectionEndCallback(Control control);
        private delegate void showMemoFormCallback(bool isWriteMemo);
        private delegate void _showSearchWordFormCallback(object sender, EventArgs e, bool isSearchOnBook, string strSearchWord);
        private delegate void movePageTrackbarCallback(int nPageOrderIndex);        
    }
}
