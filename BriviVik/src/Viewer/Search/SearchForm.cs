/*
 * Runs a pop-up search window for an open book. It can search the book's text or show an online
 * dictionary page in an embedded browser. A book search runs _searchWord on a BackgroundWorker,
 * which fills the shared ParaManager result list. On completion, showSearchResult moves back to
 * the UI thread and createSearchResultItem builds one clickable view per result for the current
 * page, plus a row of page-navigation labels from calcPageNavi. Clicking a result asks the parent
 * viewer to mark the word and jump to its page, then closes the form. Paging state is kept in the
 * m_n* fields and rebuilt whenever the page changes.
 */
using BriviVik.Html.Core;
using BriviVik.Html.Rendering.Search;
using BriviVik.Mgmt;
using BriviVik.Shelf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace BriviVik.Viewer.Search {
    /// <summary>
    /// Borderless search dialog owned by an EpubViewerForm; the constructor arguments must be set
    /// before Load, which uses them for mode, initial word and centering.
    /// </summary>
    public class SearchForm : Form {
        private EpubViewerForm mParent;
        /// <summary>
        /// Fixed outer size; Load applies it and lays out every panel from it.
        /// </summary>
        private int mWidth = 388;
        private int mHeight = 600;
        private IContainer components;
        private FlowLayoutPanel ListsItemPanel2;
        /// <summary>
        /// Search-result list state: ItemSizePerPage results per page, m_nScreenMaxPageSize number
        /// labels per navigation block, and m_nStartPageNaviIndex set to 0 to mean the navigation
        /// bar has not been laid out yet.
        /// </summary>
        private int mSearchItemSize = 50;
        private int mSearchResultItemSize;
        private TextBox mSearchWorkCtrl;
        private PictureBox pictureBox1;
        private BackgroundWorker worker;
        private string SearchWord = "";
        private WebBrowser webBrowser1;
        private int mParentX;
        private int mParentY;
        private int mParentW;
        private int mParentH;
        private Panel panel9;
        private bool mIsSearchOnBook = true;
        private Panel panel1;
        private Panel SearchOnBookPanel;
        private Panel SearchOnDicPanel;
        private Label SearchOnBookBtn;
        private Label SearchOnDicBtn;
        private Panel panel4;
        private Label label8;
        private PictureBox CloseBtn;
        private Panel panel2;
        private Panel NaviLat;
        private Panel Navigation;
        private int TotalBookSize;
        /// <summary>
        /// Number labels of the visible navigation block in order, so the label for a page is found
        /// at index (page - 1) % m_nScreenMaxPageSize.
        /// </summary>
        private List<Label> m_listPageNaviIndex = new List<Label>();
        private int ItemSizePerPage = 50;
        private int m_nCurrPageNaviIndex = 1;
        private int m_nStartPageNaviIndex;
        private int m_nTotalPageNaviIndex = 1;
        private int m_nScreenMaxPageSize = 5;
        private Panel panel7;

        /// <summary>
        /// Stores the parent's bounds so Load can center this form over it; no searching starts
        /// until Load.
        /// </summary>
        public SearchForm(EpubViewerForm parent, bool isSearchOnBook, string strSearchWord, int nParentX, int nParentY, int nParentW, int nParentH) {
            this.InitializeComponent();
            this.mParent = parent;
            this.mIsSearchOnBook = isSearchOnBook;
            this.SearchWord = strSearchWord;
            this.mParentX = nParentX;
            this.mParentY = nParentY;
            this.mParentW = nParentW;
            this.mParentH = nParentH;
        }

        /// <summary>
        /// Applies the fixed layout and centers on the parent. With a parent at x=100 and 1000
        /// wide, the form lands at 100 + (1000 - 388) / 2 = 406. The list is 600 - 136 - 40 = 424
        /// high, and the navigation strip sits directly under it. The browser covers both areas,
        /// since the two modes are shown one at a time.
        /// </summary>
        private void SearchForm_Load(object sender, EventArgs e) {
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Normal;
            int num = this.mParentX + (this.mParentW - this.mWidth) / 2;
            int num2 = this.mParentY + (this.mParentH - this.mHeight) / 2;
            this.Location = new Point(num, num2);
            this.Size = new Size(this.mWidth, this.mHeight);
            this.ListsItemPanel2.Size = new Size(this.mWidth - 2, this.mHeight - 136 - 40);
            if (!this.SearchWord.Equals("")) {
                this.mSearchWorkCtrl.Text = this.SearchWord;
            }
            this.m_nCurrPageNaviIndex = 1;
            // Resetting to 0 makes the next calcPageNavi treat its call as the first layout and
            // start the block at page 1.
            this.m_nStartPageNaviIndex = 0;
            this.NaviLat.Location = new Point(1, this.ListsItemPanel2.Location.Y + this.ListsItemPanel2.Height);
            this.NaviLat.Size = new Size(this.mWidth - 2, 40);
            this.Navigation.Location = new Point((this.NaviLat.Width - this.Navigation.Width) / 2, 0);
            this.webBrowser1.Location = new Point(1, 134);
            this.webBrowser1.Size = new Size(this.mWidth - 2, this.mHeight - 136);
            if (this.mIsSearchOnBook) {
                this.webBrowser1.Hide();
                this.SearchOnBookPanel.BackColor = Color.FromArgb(88, 89, 91);
                this.SearchOnBookBtn.ForeColor = Color.White;
                this.SearchOnDicPanel.BackColor = Color.White;
                this.SearchOnDicBtn.ForeColor = Color.Black;
            } else {
                this.ListsItemPanel2.Hide();
                this.NaviLat.Hide();
                this.webBrowser1.Show();
                this.SearchOnBookPanel.BackColor = Color.White;
                this.SearchOnBookBtn.ForeColor = Color.Black;
                this.SearchOnDicPanel.BackColor = Color.FromArgb(88, 89, 91);
                this.SearchOnDicBtn.ForeColor = Color.White;
            }
            // Book mode searches at once only when a word was passed in; dictionary mode always
            // navigates, showing the dictionary's start page when the word is empty.
            if (this.mIsSearchOnBook) {
                if (!this.SearchWord.Equals("")) {
                    this._searchWord_start_OnBook();
                    return;
                }
            } else {
                this._searchWord_start_OnDic();
            }
        }

        private void SearchForm_Shown(object sender, EventArgs e) {
        }

        private void SearchForm_Validating(object sender, CancelEventArgs e) {
        }

        private void SearchForm_Validated(object sender, EventArgs e) {
        }

        private void mBtnSearch_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Hands the clicked result to the parent, which receives both the match and its page
        /// index, then closes the dialog.
        /// </summary>
        private void SearchResultItemView_MouseClick(object sender, EventArgs e) {
            SearchResultItemView searchResultItemView = (SearchResultItemView)sender;
            this.mParent.setSearchedWord(searchResultItemView.SearchItem);
            this.mParent.movePage(searchResultItemView.SearchItem.PageOrderIndex);
            this.Close();
        }

        private void btn_Close_MouseClick(object sender, MouseEventArgs e) {
            this.Close();
        }

        private void mBtnSearch_MouseClick(object sender, MouseEventArgs e) {
        }

        private void mBtnSearch_MouseEnter(object sender, EventArgs e) {
        }

        private void mBtnSearch_MouseLeave(object sender, EventArgs e) {
        }

        private void pictureBox1_Click(object sender, EventArgs e) {
            this._searchOnBook();
        }

        /// <summary>
        /// Shared by the search icon and the Return key. Whitespace-only input is rejected with a
        /// message box. In book mode the worker rereads the text box itself, while in dictionary
        /// mode the trimmed text is stored in SearchWord for the URL.
        /// </summary>
        private void _searchOnBook() {
            string text = this.mSearchWorkCtrl.Text.Trim();
            if (text.Equals("")) {
                MessageBox.Show("검색어를 입력해주세요.", "검색", MessageBoxButtons.OK);
                return;
            }
            if (this.mIsSearchOnBook) {
                this._searchWord_start_OnBook();
                return;
            }
            this.SearchWord = text;
            this._searchWord_start_OnDic();
        }

        /// <summary>
        /// Ignored while a search is still running, so rapid clicks never start a second worker.
        /// The old result views are cleared before the new search begins.
        /// </summary>
        private void _searchWord_start_OnBook() {
            if (this.worker.IsBusy) {
                return;
            }
            this.ListsItemPanel2.Controls.Clear();
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// Appends the URL-encoded SearchWord as the query of the dictionary search page; an empty
        /// word loads the dictionary's front page instead.
        /// </summary>
        private void _searchWord_start_OnDic() {
            if (!this.SearchWord.Equals("")) {
                this.webBrowser1.Navigate("https://ko.dict.naver.com/#/search?query=" + BriviVik.Libs.URLEncoder.encode(this.SearchWord));
                return;
            }
            this.webBrowser1.Navigate("https://ko.dict.naver.com");
        }

        private void pictureBox2_Click_1(object sender, EventArgs e) {
            base.Close();
        }

        private void pictureBox2_Click(object sender, EventArgs e) {
            base.Close();
        }

        /// <summary>
        /// Runs on the worker thread and records the trimmed text as SearchWord before scanning the
        /// book.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e) {
            string text = this.mSearchWorkCtrl.Text.Trim();
            this.SearchWord = text;
            this._searchWord(text);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
        }

        /// <summary>
        /// Raised after DoWork finishes; showSearchResult handles the switch back to the UI thread
        /// when one is needed.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            this.showSearchResult();
        }

        /// <summary>
        /// Scans every text element of every rendered paragraph for the word and appends one
        /// SearchResultItem per match to ParaManager's shared list, after clearing it. Matches do
        /// not overlap, because scanning resumes at the match end: "aa" in "aaa" is found once. The
        /// result is always true.
        /// </summary>
        private bool _searchWord(string strSearchWord) {
            ParaManager parameter = ParaManager.getInstance();
            parameter.clearSearchResultList();
            this.m_nCurrPageNaviIndex = 1;
            // Number of context characters kept on each side of a match in the snippet shown in
            // the list.
            int num = 12;
            int length = strSearchWord.Length;
            if (length == 0) {
                return true;
            }
            int renderParaTotalSize = parameter.getRenderParaTotalSize();
            for (int i = 0; i < renderParaTotalSize; i++) {
                ParaElement renderParaElement = parameter.getRenderParaElement(i);
                int dataSize = renderParaElement.getDataSize();
                for (int j = 0; j < dataSize; j++) {
                    DataElement data = renderParaElement.getData(j);
                    if (data != null) {
                        if (data.getRenderType() == RenderHTMLNodeType.D_Txt) {
                            int num2 = 0;
                            while (num2 > -1) {
                                num2 = data.TextData.IndexOf(strSearchWord, num2);
                                if (num2 >= 0) {
                                    SearchResultItem searchResultItem = new SearchResultItem();
                                    searchResultItem.StartPos.ParaIdx = i;
                                    searchResultItem.StartPos.EleIdx = j;
                                    searchResultItem.StartPos.DataPos = num2;
                                    searchResultItem.EndPos.ParaIdx = i;
                                    searchResultItem.EndPos.EleIdx = j;
                                    searchResultItem.EndPos.DataPos = num2 + length;
                                    int num3 = 0;
                                    int num4 = 0;
                                    // Snippet bounds are clamped to the element text. For a
                                    // 30-character text, a match at 5 of length 2 gives start 0
                                    // and end 5+2+12=19. A match at 20 gives start 8 and end 30,
                                    // because 34 is past the end.
                                    if (num2 < num) {
                                        num3 = 0;
                                    } else {
                                        num3 = num2 - num;
                                    }
                                    if (searchResultItem.EndPos.DataPos + num >= data.TextData.Length) {
                                        num4 = data.TextData.Length;
                                    } else {
                                        num4 = searchResultItem.EndPos.DataPos + num;
                                    }
                                    searchResultItem.TextData = data.TextData.Substring(num3, num4 - num3);
                                    // The match offsets are relative to the snippet, so the view
                                    // can highlight it; in the second example above they are 12
                                    // and 14.
                                    searchResultItem.TextData_SearchWordPosS = searchResultItem.StartPos.DataPos - num3;
                                    searchResultItem.TextData_SearchWordPosE = searchResultItem.TextData_SearchWordPosS + strSearchWord.Length;
                                    searchResultItem.calcRenderPosition();
                                    searchResultItem.PageOrderIndex = parameter.getPageOrderIndex(searchResultItem.StartPos.PosValue);
                                    parameter.addSearchResult(searchResultItem);
                                    num2 += length;
                                } else {
                                    num2 = -1;
                                }
                            }
                        } else {
                            data.getRenderType();
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// May be called from a non-UI thread; it then re-invokes itself synchronously on the
        /// form's thread before touching controls.
        /// </summary>
        public void showSearchResult() {
            if (base.InvokeRequired) {
                base.Invoke(new showSearchResultCallback(this.showSearchResult), new object[0]);
                return;
            }
            this.createSearchResultItem();
        }

        /// <summary>
        /// Builds the result views for page m_nCurrPageNaviIndex from the shared list. With no
        /// results, only the navigation bar is reset to a single page.
        /// </summary>
        private void createSearchResultItem() {
            List<SearchResultItem> searchResultList = ParaManager.getInstance().getSearchResultList();
            this.TotalBookSize = searchResultList.Count;
            if (searchResultList.Count == 0) {
                this.calcPageNavi(1, 1);
                return;
            }
            // Page count rounds up: 120 results at 50 per page give 2 pages plus one for the
            // remaining 20, so 3.
            int num4 = this.TotalBookSize / this.ItemSizePerPage;
            if (this.TotalBookSize % this.ItemSizePerPage > 0) {
                num4++;
            }
            this.calcPageNavi(this.m_nCurrPageNaviIndex, num4);
            this.ListsItemPanel2.Controls.Clear();
            Bitmap bitmap = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(bitmap);
            int num = 0;
            int num2 = 0;
            Font font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 12f);
            // Half the measured width of one wide glyph is passed as a per-character width
            // estimate, and the rounded glyph height as the line height, for calcText.
            SizeF sizeF = graphics.MeasureString("한", font, 100, StringFormat.GenericTypographic);
            num = (int)(sizeF.Width + 0.9f);
            num /= 2;
            num2 = (int)(sizeF.Height + 0.9f);
            int num3 = 360;
            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            // Slice of the result list for the current page, clamped to the list end: page 3 of
            // 120 results covers indexes 100 to 119.
            int num5 = (this.m_nCurrPageNaviIndex - 1) * this.ItemSizePerPage;
            int num6 = num5 + this.ItemSizePerPage;
            if (num6 > searchResultList.Count) {
                num6 = searchResultList.Count;
            }
            for (int i = num5; i < num6; i++) {
                SearchResultItemView searchResultItemView = new SearchResultItemView(searchResultList[i]);
                this.ListsItemPanel2.Controls.Add(searchResultItemView);
                // calcText wraps the snippet to 360 - 40 pixels and returns the text height; 30
                // and then 20 more pixels are added to give the item's height.
                int num7 = searchResultItemView.calcText(graphics, font, num3 - 40, num, num2);
                num7 += 30;
                int num8 = num7 + 20;
                searchResultItemView.BorderStyle = BorderStyle.None;
                searchResultItemView.Cursor = Cursors.Hand;
                searchResultItemView.Name = "panel2";
                searchResultItemView.Margin = new Padding(0);
                searchResultItemView.Size = new Size(num3, num8);
                searchResultItemView.MouseClick += new MouseEventHandler(this.SearchResultItemView_MouseClick);
            }
            // The measuring font, graphics and bitmap are only needed while sizing the views, so
            // they are released here.
            font.Dispose();
            graphics.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// Rebuilds the navigation bar as first, previous-block, up to five page numbers,
        /// next-block and last labels, then centers it in NaviLat. Labels carrying index 0 are
        /// inactive. On the first layout the block starts at page 1. Later calls start at the block
        /// holding nCurrPageIndex, so page 7 with five per block gives (7 - 1) / 5 = 1 and a start
        /// of 6.
        /// </summary>
        private void calcPageNavi(int nCurrPageIndex, int nTotalPageIndex) {
            int num = 1;
            this.m_nTotalPageNaviIndex = nTotalPageIndex;
            if (this.m_nStartPageNaviIndex == 0) {
                this.m_nStartPageNaviIndex = 1;
            } else {
                nCurrPageIndex--;
                int num2 = nCurrPageIndex / this.m_nScreenMaxPageSize;
                num = this.m_nScreenMaxPageSize * num2 + 1;
            }
            this.m_nStartPageNaviIndex = num;
            int num3 = 0;
            int num4 = 0;
            this.Navigation.Controls.Clear();
            MyPaperNavigationLabel myPaperNavigationLabel = new MyPaperNavigationLabel(1, " << ");
            this.Navigation.Controls.Add(myPaperNavigationLabel);
            myPaperNavigationLabel.BackColor = Color.Transparent;
            myPaperNavigationLabel.Cursor = Cursors.Hand;
            myPaperNavigationLabel.AutoSize = true;
            myPaperNavigationLabel.Font = new Font("NanumGothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
            myPaperNavigationLabel.ForeColor = Color.Black;
            myPaperNavigationLabel.Location = new Point(num3, num4);
            myPaperNavigationLabel.Size = new Size(20, 20);
            myPaperNavigationLabel.MouseClick += new MouseEventHandler(this.Navigation_MouseClick);
            num3 += myPaperNavigationLabel.Width;
            num3 += 5;
            MyPaperNavigationLabel myPaperNavigationLabel2;
            // "<" points at the last page of the previous block (start - 1), or is inactive on the
            // first block.
            if (num == 1) {
                myPaperNavigationLabel2 = new MyPaperNavigationLabel(0, " < ");
                myPaperNavigationLabel2.Cursor = Cursors.Arrow;
            } else {
                myPaperNavigationLabel2 = new MyPaperNavigationLabel(num - 1, " < ");
                myPaperNavigationLabel2.Cursor = Cursors.Hand;
            }
            this.Navigation.Controls.Add(myPaperNavigationLabel2);
            myPaperNavigationLabel2.BackColor = Color.Transparent;
            myPaperNavigationLabel2.AutoSize = true;
            myPaperNavigationLabel2.Font = new Font("NanumGothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
            myPaperNavigationLabel2.ForeColor = Color.Black;
            myPaperNavigationLabel2.Location = new Point(num3, num4);
            myPaperNavigationLabel2.Size = new Size(20, 20);
            myPaperNavigationLabel2.MouseClick += new MouseEventHandler(this.Navigation_MouseClick);
            num3 += myPaperNavigationLabel2.Width;
            num3 += 5;
            this.m_listPageNaviIndex.Clear();
            // Adds number labels until five are shown or the total is passed; the current page is
            // drawn purple. Afterwards num is the first page of the next block.
            for (int i = 1; i <= this.m_nScreenMaxPageSize; i++) {
                if (num > nTotalPageIndex) {
                    break;
                }
                MyPaperNavigationLabel myPaperNavigationLabel3 = new MyPaperNavigationLabel(num);
                this.Navigation.Controls.Add(myPaperNavigationLabel3);
                myPaperNavigationLabel3.BackColor = Color.Transparent;
                myPaperNavigationLabel3.Cursor = Cursors.Hand;
                myPaperNavigationLabel3.AutoSize = true;
                myPaperNavigationLabel3.Font = new Font("NanumGothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
                if (this.m_nCurrPageNaviIndex == num) {
                    myPaperNavigationLabel3.ForeColor = Color.Purple;
                } else {
                    myPaperNavigationLabel3.ForeColor = Color.Black;
                }
                myPaperNavigationLabel3.Location = new Point(num3, num4);
                myPaperNavigationLabel3.Size = new Size(20, 20);
                myPaperNavigationLabel3.MouseClick += new MouseEventHandler(this.Navigation_MouseClick);
                this.m_listPageNaviIndex.Add(myPaperNavigationLabel3);
                num3 += 20;
                num++;
            }
            MyPaperNavigationLabel myPaperNavigationLabel4;
            // ">" jumps to the next block's first page, or is inactive when the block reaches the
            // last page: with 3 pages in total, num is 4 and the label gets index 0.
            if (num > nTotalPageIndex) {
                myPaperNavigationLabel4 = new MyPaperNavigationLabel(0, " > ");
                myPaperNavigationLabel4.Cursor = Cursors.Arrow;
            } else {
                myPaperNavigationLabel4 = new MyPaperNavigationLabel(num, " > ");
                myPaperNavigationLabel4.Cursor = Cursors.Hand;
            }
            this.Navigation.Controls.Add(myPaperNavigationLabel4);
            myPaperNavigationLabel4.BackColor = Color.Transparent;
            myPaperNavigationLabel4.AutoSize = true;
            myPaperNavigationLabel4.Font = new Font("NanumGothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
            myPaperNavigationLabel4.ForeColor = Color.Black;
            myPaperNavigationLabel4.Location = new Point(num3, num4);
            myPaperNavigationLabel4.Size = new Size(20, 20);
            myPaperNavigationLabel4.MouseClick += new MouseEventHandler(this.Navigation_MouseClick);
            num3 += myPaperNavigationLabel4.Width;
            num3 += 5;
            MyPaperNavigationLabel myPaperNavigationLabel5 = new MyPaperNavigationLabel(nTotalPageIndex, " >> ");
            this.Navigation.Controls.Add(myPaperNavigationLabel5);
            myPaperNavigationLabel5.BackColor = Color.Transparent;
            myPaperNavigationLabel5.Cursor = Cursors.Hand;
            myPaperNavigationLabel5.AutoSize = true;
            myPaperNavigationLabel5.Font = new Font("NanumGothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
            myPaperNavigationLabel5.ForeColor = Color.Black;
            myPaperNavigationLabel5.Location = new Point(num3, num4);
            myPaperNavigationLabel5.Size = new Size(20, 20);
            myPaperNavigationLabel5.MouseClick += new MouseEventHandler(this.Navigation_MouseClick);
            num3 += myPaperNavigationLabel5.Width;
            // The accumulated width of all labels centers the bar horizontally inside NaviLat.
            this.Navigation.Location = new Point((this.NaviLat.Width - num3) / 2, 10);
            this.Navigation.Size = new Size(num3, 20);
        }

        /// <summary>
        /// Clicks on inactive labels or on the current page do nothing. Otherwise it recolors the
        /// old and new number labels found by page modulo block size, so page 5 maps to slot 5 and
        /// list index 4. Lookups that fall outside the visible block are caught and ignored. The
        /// page is then rebuilt, which also recreates the navigation bar.
        /// </summary>
        private void Navigation_MouseClick(object sender, MouseEventArgs e) {
            int nIndex = ((MyPaperNavigationLabel)sender).nIndex;
            if (nIndex == 0 || nIndex == this.m_nCurrPageNaviIndex) {
                return;
            }
            try {
                int num = this.m_nCurrPageNaviIndex % this.m_nScreenMaxPageSize;
                if (num == 0) {
                    num = this.m_nScreenMaxPageSize;
                }
                Label label = this.m_listPageNaviIndex[num - 1];
                if (label != null) {
                    label.ForeColor = Color.White;
                }
            } catch (Exception) {
            }
            this.m_nCurrPageNaviIndex = nIndex;
            try {
                int num2 = this.m_nCurrPageNaviIndex % this.m_nScreenMaxPageSize;
                if (num2 == 0) {
                    num2 = this.m_nScreenMaxPageSize;
                }
                Label label2 = this.m_listPageNaviIndex[num2 - 1];
                if (label2 != null) {
                    label2.ForeColor = Color.Black;
                }
            } catch (Exception) {
            }
            this.createSearchResultItem();
        }

        private void CloseBtn_MouseClick(object sender, MouseEventArgs e) {
            base.Close();
        }

        /// <summary>
        /// Switching to book mode clears the old views and the shared result list, shows the list
        /// and navigation, then searches whatever is in the text box from page 1.
        /// </summary>
        private void SearchOnBookBtn_MouseClick(object sender, MouseEventArgs e) {
            if (this.mIsSearchOnBook) {
                return;
            }
            this.mIsSearchOnBook = true;
            this.ListsItemPanel2.Controls.Clear();
            ParaManager.getInstance().clearSearchResultList();
            this.SearchOnBookPanel.BackColor = Color.FromArgb(88, 89, 91);
            this.SearchOnBookBtn.ForeColor = Color.White;
            this.SearchOnDicPanel.BackColor = Color.White;
            this.SearchOnDicBtn.ForeColor = Color.Black;
            this.ListsItemPanel2.Show();
            this.NaviLat.Show();
            this.webBrowser1.Hide();
            this.m_nCurrPageNaviIndex = 1;
            this._searchWord_start_OnBook();
        }

        /// <summary>
        /// Switching to dictionary mode hides the list and loads the dictionary for the last stored
        /// SearchWord, not the current text-box contents.
        /// </summary>
        private void SearchOnDicBtn_MouseClick(object sender, MouseEventArgs e) {
            if (!this.mIsSearchOnBook) {
                return;
            }
            this.mIsSearchOnBook = false;
            this.ListsItemPanel2.Controls.Clear();
            this.SearchOnBookPanel.BackColor = Color.White;
            this.SearchOnBookBtn.ForeColor = Color.Black;
            this.SearchOnDicPanel.BackColor = Color.FromArgb(88, 89, 91);
            this.SearchOnDicBtn.ForeColor = Color.White;
            this.ListsItemPanel2.Hide();
            this.NaviLat.Hide();
            this.webBrowser1.Show();
            this._searchWord_start_OnDic();
        }

        /// <summary>
        /// Return in the text box runs the same path as clicking the search icon.
        /// </summary>
        private void mSearchWorkCtrl_KeyDown(object sender, KeyEventArgs e) {
            if (Keys.Return == e.KeyCode) {
                this._searchOnBook();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires the controls, including the worker's event handlers. Many sizes and
        /// positions here, such as the browser's and the form's client size, are replaced by
        /// SearchForm_Load.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SearchForm));
            this.worker = new BackgroundWorker();
            this.mSearchWorkCtrl = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.webBrowser1 = new WebBrowser();
            this.panel9 = new Panel();
            this.panel7 = new Panel();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.SearchOnBookPanel = new Panel();
            this.SearchOnBookBtn = new Label();
            this.SearchOnDicPanel = new Panel();
            this.SearchOnDicBtn = new Label();
            this.panel4 = new Panel();
            this.label8 = new Label();
            this.CloseBtn = new PictureBox();
            this.ListsItemPanel2 = new FlowLayoutPanel();
            this.NaviLat = new Panel();
            this.Navigation = new Panel();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel9.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SearchOnBookPanel.SuspendLayout();
            this.SearchOnDicPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)this.CloseBtn).BeginInit();
            this.NaviLat.SuspendLayout();
            base.SuspendLayout();
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
            this.worker.ProgressChanged += new ProgressChangedEventHandler(this.worker_ProgressChanged);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            this.mSearchWorkCtrl.BorderStyle = BorderStyle.None;
            this.mSearchWorkCtrl.Font = new Font("굴림체", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.mSearchWorkCtrl.ImeMode = ImeMode.Hangul;
            this.mSearchWorkCtrl.Location = new System.Drawing.Point(4, 3);
            this.mSearchWorkCtrl.Name = "mSearchWorkCtrl";
            this.mSearchWorkCtrl.Size = new System.Drawing.Size(305, 15);
            this.mSearchWorkCtrl.TabIndex = 36;
            this.mSearchWorkCtrl.KeyDown += new KeyEventHandler(this.mSearchWorkCtrl_KeyDown);
            this.pictureBox1.BackgroundImage = Properties.Resources.Shelf_Search;
            this.pictureBox1.Location = new System.Drawing.Point(330, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.webBrowser1.Location = new System.Drawing.Point(497, 100);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(250, 250);
            this.webBrowser1.TabIndex = 1;
            this.panel9.BackColor = Color.White;
            this.panel9.Controls.Add(this.panel7);
            this.panel9.Controls.Add(this.panel2);
            this.panel9.Controls.Add(this.panel1);
            this.panel9.Location = new System.Drawing.Point(1, 35);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(386, 100);
            this.panel9.TabIndex = 42;
            this.panel7.BackColor = Color.FromArgb(112, 112, 112);
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Margin = new Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(388, 1);
            this.panel7.TabIndex = 44;
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.mSearchWorkCtrl);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Location = new System.Drawing.Point(10, 57);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(365, 25);
            this.panel2.TabIndex = 42;
            this.panel1.BackColor = Color.FromArgb(88, 89, 91);
            this.panel1.Controls.Add(this.SearchOnBookPanel);
            this.panel1.Controls.Add(this.SearchOnDicPanel);
            this.panel1.Location = new System.Drawing.Point(10, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(365, 36);
            this.panel1.TabIndex = 40;
            this.SearchOnBookPanel.BackColor = Color.White;
            this.SearchOnBookPanel.Controls.Add(this.SearchOnBookBtn);
            this.SearchOnBookPanel.Location = new System.Drawing.Point(1, 1);
            this.SearchOnBookPanel.Name = "SearchOnBookPanel";
            this.SearchOnBookPanel.Size = new System.Drawing.Size(181, 34);
            this.SearchOnBookPanel.TabIndex = 41;
            this.SearchOnBookBtn.BackColor = Color.Transparent;
            this.SearchOnBookBtn.Font = new Font("굴림", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.SearchOnBookBtn.ForeColor = Color.Black;
            this.SearchOnBookBtn.Location = new System.Drawing.Point(0, 0);
            this.SearchOnBookBtn.Name = "SearchOnBookBtn";
            this.SearchOnBookBtn.Size = new System.Drawing.Size(181, 34);
            this.SearchOnBookBtn.TabIndex = 37;
            this.SearchOnBookBtn.Text = "본문검색";
            this.SearchOnBookBtn.TextAlign = ContentAlignment.MiddleCenter;
            this.SearchOnBookBtn.MouseClick += new MouseEventHandler(this.SearchOnBookBtn_MouseClick);
            this.SearchOnDicPanel.BackColor = Color.White;
            this.SearchOnDicPanel.Controls.Add(this.SearchOnDicBtn);
            this.SearchOnDicPanel.ForeColor = Color.Black;
            this.SearchOnDicPanel.Location = new System.Drawing.Point(183, 1);
            this.SearchOnDicPanel.Name = "SearchOnDicPanel";
            this.SearchOnDicPanel.Size = new System.Drawing.Size(181, 34);
            this.SearchOnDicPanel.TabIndex = 44;
            this.SearchOnDicBtn.BackColor = Color.Transparent;
            this.SearchOnDicBtn.Font = new Font("굴림", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.SearchOnDicBtn.ForeColor = Color.Black;
            this.SearchOnDicBtn.Location = new System.Drawing.Point(0, 0);
            this.SearchOnDicBtn.Name = "SearchOnDicBtn";
            this.SearchOnDicBtn.Size = new System.Drawing.Size(181, 34);
            this.SearchOnDicBtn.TabIndex = 37;
            this.SearchOnDicBtn.Text = "네이버";
            this.SearchOnDicBtn.TextAlign = ContentAlignment.MiddleCenter;
            this.SearchOnDicBtn.MouseClick += new MouseEventHandler(this.SearchOnDicBtn_MouseClick);
            this.panel4.BackColor = Color.White;
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.CloseBtn);
            this.panel4.Location = new System.Drawing.Point(1, 1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(386, 34);
            this.panel4.TabIndex = 41;
            this.label8.AutoSize = true;
            this.label8.Font = new Font("굴림", 12f, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label8.Location = new System.Drawing.Point(15, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 16);
            this.label8.TabIndex = 37;
            this.label8.Text = "검색";
            this.label8.TextAlign = ContentAlignment.MiddleCenter;
            this.CloseBtn.BackgroundImage = Properties.Resources.BI_Btn_Close_N;
            this.CloseBtn.Location = new System.Drawing.Point(363, 9);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(17, 17);
            this.CloseBtn.TabIndex = 38;
            this.CloseBtn.TabStop = false;
            this.CloseBtn.MouseClick += new MouseEventHandler(this.CloseBtn_MouseClick);
            this.ListsItemPanel2.AutoScroll = true;
            this.ListsItemPanel2.BackColor = Color.White;
            this.ListsItemPanel2.Location = new System.Drawing.Point(1, 134);
            this.ListsItemPanel2.Name = "ListsItemPanel2";
            this.ListsItemPanel2.Size = new System.Drawing.Size(386, 292);
            this.ListsItemPanel2.TabIndex = 7;
            this.NaviLat.BackColor = Color.White;
            this.NaviLat.Controls.Add(this.Navigation);
            this.NaviLat.Location = new System.Drawing.Point(1, 460);
            this.NaviLat.Name = "NaviLat";
            this.NaviLat.Size = new System.Drawing.Size(386, 40);
            this.NaviLat.TabIndex = 43;
            this.Navigation.BackColor = Color.White;
            this.Navigation.Location = new System.Drawing.Point(66, 0);
            this.Navigation.Name = "Navigation";
            this.Navigation.Size = new System.Drawing.Size(225, 20);
            this.Navigation.TabIndex = 25;
            base.AutoScaleDimensions = new SizeF(7f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(112, 112, 112);
            base.ClientSize = new System.Drawing.Size(995, 612);
            base.Controls.Add(this.NaviLat);
            base.Controls.Add(this.ListsItemPanel2);
            base.Controls.Add(this.panel9);
            base.Controls.Add(this.panel4);
            base.Controls.Add(this.webBrowser1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            base.Name = "SearchForm";
            this.Text = "SearchForm";
            base.Load += new EventHandler(this.SearchForm_Load);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.SearchOnBookPanel.ResumeLayout(false);
            this.SearchOnDicPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((ISupportInitialize)this.CloseBtn).EndInit();
            this.NaviLat.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Signature used by showSearchResult to marshal itself onto the UI thread through Invoke.
        /// </summary>
        private delegate void showSearchResultCallback();
    }
}
