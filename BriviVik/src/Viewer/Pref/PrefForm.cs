/*
 * Shows the viewer settings dialog and previews each change live. On load the form centres itself
 * on the parent's stored bounds and works on a clone of the book's preferences. Every handler
 * follows the same path: it changes one field of the clone, updates that field's label or radio
 * button, calls initPreference on the clone, and asks the parent to virtualDraw it. Apply copies
 * the clone's fields into the book's own preference, saves it through BookPool and restarts
 * paging. Cancel and the header close image only refresh the parent's page and close, so the
 * clone's changes are dropped.
 */
namespace BriviVik.Viewer.Pref
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using BriviVik.Mgmt.Books;
    using BriviVik.Mgmt;

    public partial class PrefForm : Form
    {
        /// <summary>
        /// Viewer that receives preview draws, the cancel refresh and the re-paging on apply; only
        /// the six-argument constructor sets it.
        /// </summary>
        private EpubViewerForm mParent;

        /// <summary>
        /// Book whose stored preference is cloned on load and overwritten on apply.
        /// </summary>
        private Book mBook;
        
        /// <summary>
        /// Working copy of the preference; it stays null until PrefForm_Load clones it, which is
        /// why the font-face handlers check for null first.
        /// </summary>
        private PrefBook mPref;

        /// <summary>
        /// Parent's screen position and size, saved by the constructor so that Load can centre the
        /// dialog without querying the parent window.
        /// </summary>
        private int mParentX;

        private int mParentY;

        private int mParentW;

        private int mParentH;

        /// <summary>
        /// Parameterless form used by the designer; it leaves the parent, book and bounds unset.
        /// </summary>
        public PrefForm()
        {
            this.InitializeComponent();
        }

        public PrefForm(EpubViewerForm parent, Book bk, int nParentX, int nParentY, int nParentW, int nParentH)
        {
            this.InitializeComponent();
            this.mParent = parent;
            this.mBook = bk;

            mParentX = nParentX;
            mParentY = nParentY;
            mParentW = nParentW;
            mParentH = nParentH;
        }

        #region Pref Form
        private void PrefForm_Load(object sender, EventArgs e)
        {
            // 폼을 부모 창의 중앙에 위치시키는 위치값 Vm 과 Hm을 구한다.

            int parentWidth = mParentW;
            int parentHeight = mParentH;
            // Example: with the parent at (100, 50) and sized 800×600, and this borderless form at
            // 390×560, vm = 100 + 410/2 = 305 and hm = 50 + 40/2 = 70. Integer division truncates
            // odd remainders, and a parent smaller than the form gives a negative offset.
            int vm = mParentX + (parentWidth - Width) / 2;
            int hm = mParentY + (parentHeight - Height) / 2;

            Location = new Point(vm, hm);

            // Cloning keeps the previews away from the book's saved preference until apply copies
            // the values back.
            this.mPref = this.mBook.getPref().clone();

            // The font list is filled first; selecting its entry can raise
            // PrefFontFace_SelectedIndexChanged, which needs mPref to be set already.
            this._initPref();
            this.showPref2();
        }
 
        /// <summary>
        /// 초기 설정 표시
        /// </summary>        
        private void _initPref()
        {
            // 폰트 목록 표시.

            if (this.PrefFontFace.Items.Count > 0)
            {
                // Clearing first avoids duplicate entries if the list is filled a second time.
                this.PrefFontFace.Items.Clear();
            }

            int fontfaceIndex = -1;

            // GetName(0) asks each installed family for its language-neutral name, and the stored
            // face is matched against those names.
            string[] fonts = System.Drawing.FontFamily.Families.Select((System.Drawing.FontFamily s) => s.GetName(0)).ToArray();

            for (int i = 0; i < fonts.Length; i++)
            {
                this.PrefFontFace.Items.Add(fonts[i]);

                // The comparison is ordinal and case-sensitive. If several names match, the last
                // index wins; if none match, fontfaceIndex stays -1 and nothing is selected.
                if (fonts[i].Equals(this.mPref.mFontFace))
                {
                    fontfaceIndex = i;
                }
            }

            if (fontfaceIndex >= 0)
            {
                // This raises SelectedIndexChanged. Unless the clone is already in the system-font
                // format with this face, that handler switches the clone to the system-font format
                // and draws a preview.
                this.PrefFontFace.SelectedIndex = fontfaceIndex;
            }
        }
                        
        private void showPref2()
        {
            // Pushes every field of the current clone into the controls, so the labels and radios
            // match the preference that was loaded.
            this.selecteContentFormat(true, this.mPref, 1);
        }


        /// <summary>
        /// Each setter writes its value back into pref, which leaves pref unchanged here, and then
        /// refreshes the matching label or radio button.
        /// </summary>
        public void selecteContentFormat(bool isInit, PrefBook pref, int nSelectedValue)
        {
            bool isEnable = true;

            this.selecteFontFace(pref, pref.mFontFace, isEnable);
            this.selecteContentMargin(pref, pref.mContentMargin, isEnable);
            this.selectePageStyle(pref, pref.mPageStyle, isEnable);
            this.selecteFontSize(pref, pref.mFontSize, isEnable);
            this.selecteLineSpace(pref, pref.mLineSpace, isEnable);
        }
        
        public void selecteFontFace(PrefBook pref, String nSelectedValue, bool isEnable)
        {
            this.selectedFontFaceLat(pref, pref.mFontFace);
        }
        
        private void selectedFontFaceLat(PrefBook pref, String nFontFaceName)
        {
            
        }

        public void selecteFontSize(PrefBook pref, int nSelectedValue, bool isEnable)
        {
            pref.mFontSize = nSelectedValue;
            // getFontSize turns the step index into display text; until this runs, the label shows
            // the designer's placeholder text.
            this.evFontSizeValue.Text = pref.getFontSize(pref.mFontSize);            
        }

        public void selecteLineSpace(PrefBook pref, int nSelectedValue, bool isEnable)
        {
            pref.mLineSpace = nSelectedValue;
            this.evLineSpaceValue.Text = pref.getLineSpace(pref.mLineSpace);            
        }

        public void selecteContentMargin(PrefBook pref, int nSelectedValue, bool isEnable)
        {
            pref.mContentMargin = nSelectedValue;
            this.evContentMarginValue.Text = pref.getContentMargin(pref.mContentMargin);            
        }

        public void selectePageStyle(PrefBook pref, int nSelectedValue, bool isEnable)
        {
            pref.mPageStyle = nSelectedValue;            
            // Page styles 0 to 5 map one-to-one onto the six radio buttons. Any other value
            // changes no radio button.
            switch (pref.mPageStyle)
            {
                case 0: 
                    this.radioBgColor_0.Checked = true;
                    break;
                case 1: 
                    this.radioBgColor_1.Checked = true;
                    break;
                case 2: 
                    this.radioBgColor_2.Checked = true;
                    break;
                case 3: 
                    this.radioBgColor_3.Checked = true;
                    break;
                case 4: 
                    this.radioBgColor_4.Checked = true;
                    break;
                case 5: 
                    this.radioBgColor_5.Checked = true;
                    break;
                default: break;
            }
        }
        #endregion        

        private void PrefBtnClose_Click(object sender, EventArgs e)
        {
            this._CancelBtn();
        }

        private void _CancelBtn()
        {
            // The book's preference was never touched, so refreshing the page redraws it with the
            // saved settings in place of the last preview.
            this.mParent.refreshPage();
            Close();
        }

        private void PrefBtnOk_Click(object sender, EventArgs e)
        {          
            // All seven fields are copied in one call, including the content format and the
            // gravity, which this form passes through unchanged.
            this.mBook.getPref().setPref(this.mPref.mContentFormat, this.mPref.mFontFace, this.mPref.mFontSize, this.mPref.mContentGravity, this.mPref.mLineSpace, this.mPref.mContentMargin, this.mPref.mPageStyle);            

            // Saves the book's updated preference; the first argument is passed as null.
            BookPool.getInstance().updateDB_Pref_Book(null, this.mBook);
            // Selected note regions are cleared before paging restarts with the new settings.
            this.mBook.clearSelectedRegionByNoteList();
            this.mParent.rePagingStart();
            Close();
        }

        #region 이벤트 처리
        private void evFontSizeDecrease_Click(object sender, EventArgs e)
        {
            // Font size steps by one and is clamped at 0; for example, 0 − 1 = −1 becomes 0.
            this.mPref.mFontSize = this.mPref.mFontSize - 1;            
            if (this.mPref.mFontSize < 0)
            {
                this.mPref.mFontSize = 0;
            }
            
            this.selecteFontSize(this.mPref, this.mPref.mFontSize, true);
            // initPreference is called on the clone before virtualDraw, so the preview uses its
            // recomputed state.
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evFontSizeIncrease_Click(object sender, EventArgs e)
        {
            this.mPref.mFontSize = this.mPref.mFontSize + 1;
            // The upper bound is 15; for example, 15 + 1 = 16 becomes 15, and the preview redraws
            // at the same size.
            if (this.mPref.mFontSize > 15)
            {
                this.mPref.mFontSize = 15;
            }
            
            this.selecteFontSize(this.mPref, this.mPref.mFontSize, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evLineSpaceDecrease_Click(object sender, EventArgs e)
        {
            // Line spacing has the range 0 to 9 and is clamped in the same way as font size.
            this.mPref.mLineSpace = this.mPref.mLineSpace - 1;
            if (this.mPref.mLineSpace < 0)
            {
                this.mPref.mLineSpace = 0;
            }
            
            this.selecteLineSpace(this.mPref, this.mPref.mLineSpace, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evLineSpaceIncrease_Click(object sender, EventArgs e)
        {
            this.mPref.mLineSpace = this.mPref.mLineSpace + 1;
            if (this.mPref.mLineSpace > 9)
            {
                this.mPref.mLineSpace = 9;
            }
                    
            this.selecteLineSpace(this.mPref, this.mPref.mLineSpace, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evContentMarginDecrease_Click(object sender, EventArgs e)
        {
            // The content margin has the range 0 to 5.
            this.mPref.mContentMargin = this.mPref.mContentMargin - 1;
            if (this.mPref.mContentMargin < 0)
            {
                this.mPref.mContentMargin = 0;
            }
            
            this.selecteContentMargin(this.mPref, this.mPref.mContentMargin, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evContentMarginIncrease_Click(object sender, EventArgs e)
        {
            this.mPref.mContentMargin = this.mPref.mContentMargin + 1;
            if (this.mPref.mContentMargin > 5)
            {
                this.mPref.mContentMargin = 
                    5;
            }
            
            this.selecteContentMargin(this.mPref, this.mPref.mContentMargin, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void radioBgColor_0_Click(object sender, EventArgs e)
        {
            // selectePageStyle stores the style index in the clone; setting Checked here as well
            // makes sure the clicked radio shows as selected before the preview is drawn.
            this.radioBgColor_0.Checked = true;
            this.selectePageStyle(this.mPref, 0, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void radioBgColor_1_Click(object sender, EventArgs e)
        {
            this.radioBgColor_1.Checked = true;
            this.selectePageStyle(this.mPref, 1, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void radioBgColor_2_Click(object sender, EventArgs e)
        {
            this.radioBgColor_2.Checked = true;
            this.selectePageStyle(this.mPref, 2, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void radioBgColor_3_Click(object sender, EventArgs e)
        {
            this.radioBgColor_3.Checked = true;
            this.selectePageStyle(this.mPref, 3, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void radioBgColor_4_Click(object sender, EventArgs e)
        {
            this.radioBgColor_4.Checked = true;
            this.selectePageStyle(this.mPref, 4, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void radioBgColor_5_Click(object sender, EventArgs e)
        {
            this.radioBgColor_5.Checked = true;
            this.selectePageStyle(this.mPref, 5, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        /// <summary>
        /// Raised both by the user and by code that sets SelectedIndex, so each guard below stops a
        /// programmatic change from altering the clone.
        /// </summary>
        private void PrefFontFace_SelectedIndexChanged(object sender, EventArgs e)
        {          
            if (null == this.mPref)
            {
                return;
            }

            // A selection of -1 comes from the Myoungjo and Gothic buttons clearing the list;
            // returning here keeps the format those buttons set.
            if (this.PrefFontFace.SelectedIndex < 0)
            {
                return;
            }            

            // Picking the face that is already active in the system-font format would not change
            // anything, so no redraw happens.
            if (this.mPref.mContentFormat == ConfigValue.gPrefBook_ContentFormat_Custom_System && this.mPref.mFontFace.Equals(this.PrefFontFace.SelectedItem.ToString()))
            {                
                return;
            }

            // Choosing any listed family switches the clone to the system-font format, whatever
            // format it had before.
            this.mPref.mContentFormat = ConfigValue.gPrefBook_ContentFormat_Custom_System;
            this.mPref.mFontFace = this.PrefFontFace.SelectedItem.ToString();
            
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }
                
                                                        
        
        #endregion

        private void evFontFaceMyoungJo_Click(object sender, EventArgs e)
        {            
            if (this.mPref == null)
            {
                return;
            }
            // Clicking while this format is already active does nothing and draws no preview.
            if (this.mPref.mContentFormat == ConfigValue.gPrefBook_ContentFormat_Custom_Myoungjo)
            {
                return;                
            }

            // Setting -1 raises SelectedIndexChanged before the format is assigned; that handler
            // returns at its negative-index check, so the order of these lines does not change the
            // result.
            this.PrefFontFace.SelectedIndex = -1;
            this.mPref.mContentFormat = ConfigValue.gPrefBook_ContentFormat_Custom_Myoungjo;
            this.mPref.mFontFace = string.Empty;
            
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);                
        }

        private void evFontFaceGothic_Click(object sender, EventArgs e)
        {            
            if (this.mPref == null)
            {
                return;
            }
            if (this.mPref.mContentFormat == ConfigValue.gPrefBook_ContentFormat_Custom_Gothic)
            {
                return;
            }

            // Mirrors the Myoungjo handler: the list selection and the face name are cleared, and
            // the Gothic format replaces whatever format was active.
            this.PrefFontFace.SelectedIndex = -1;
            this.mPref.mContentFormat = ConfigValue.gPrefBook_ContentFormat_Custom_Gothic;
            this.mPref.mFontFace = string.Empty;
            
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        /// <summary>
        /// The minus and plus images are wired through MouseClick, so any mouse button triggers
        /// these steps. Each handler clamps its value, refreshes its label and then previews.
        /// </summary>
        private void evFontSizeDecreaseBtn_MouseClick(object sender, MouseEventArgs e)
        {
            this.mPref.mFontSize = this.mPref.mFontSize - 1;
            if (this.mPref.mFontSize < 0)
            {
                this.mPref.mFontSize = 0;
            }
            
            this.selecteFontSize(this.mPref, this.mPref.mFontSize, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evFontSizeIncreaseBtn_MouseClick(object sender, MouseEventArgs e)
        {
            // The same upper bound of 15 as the button handler above; 14 + 1 = 15 is kept, and 16
            // would be clamped.
            this.mPref.mFontSize = this.mPref.mFontSize + 1;
            if (this.mPref.mFontSize > 15)
            {
                this.mPref.mFontSize = 15;
            }
            
            this.selecteFontSize(this.mPref, this.mPref.mFontSize, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evLineSpaceDecreaseBtn_MouseClick(object sender, MouseEventArgs e)
        {
            this.mPref.mLineSpace = this.mPref.mLineSpace - 1;
            if (this.mPref.mLineSpace < 0)
            {
                this.mPref.mLineSpace = 0;
            }
            
            this.selecteLineSpace(this.mPref, this.mPref.mLineSpace, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evLineSpaceIncreaseBtn_MouseClick(object sender, MouseEventArgs e)
        {
            // The upper bound is 9; at 9 an increase leaves the value at 9 but still redraws the
            // preview.
            this.mPref.mLineSpace = this.mPref.mLineSpace + 1;
            if (this.mPref.mLineSpace > 9)
            {
                this.mPref.mLineSpace = 9;
            }
                    
            this.selecteLineSpace(this.mPref, this.mPref.mLineSpace, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evContentMarginDecreaseBtn_MouseClick(object sender, MouseEventArgs e)
        {
            this.mPref.mContentMargin = this.mPref.mContentMargin - 1;
            if (this.mPref.mContentMargin < 0)
            {
                this.mPref.mContentMargin = 0;
            }
            
            this.selecteContentMargin(this.mPref, this.mPref.mContentMargin, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        private void evContentMarginIncreaseBtn_MouseClick(object sender, MouseEventArgs e)
        {
            // The margin stops at 5; for example, 5 + 1 becomes 5 again.
            this.mPref.mContentMargin = this.mPref.mContentMargin + 1;
            if (this.mPref.mContentMargin > 5)
            {
                this.mPref.mContentMargin =
                    5;
            }
            
            this.selecteContentMargin(this.mPref, this.mPref.mContentMargin, true);
            this.mPref.initPreference();
            this.mParent.virtualDraw(this.mPref);
        }

        /// <summary>
        /// The close image in the header acts exactly like the cancel button.
        /// </summary>
        private void CloseBtn_MouseClick(object sender, MouseEventArgs e)
        {
            this._CancelBtn();
        }
    }
}
