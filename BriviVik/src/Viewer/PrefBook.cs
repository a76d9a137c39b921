/*
 * Holds one book's layout and display preferences as stored indexes, starting from BasePrefBook's
 * defaults, and derives the drawing values from them. The constructor and the seven-argument
 * setPref both end in initPreference, so the private derived values follow the indexes set through
 * them. The longer setPref stores the colour, night-mode and screen fields first and then
 * delegates to the seven-argument one. The get*(int) helpers format any index for display without
 * reading or changing instance state.
 */
using System;
using System.Drawing;

using BriviVik.Mgmt;

namespace BriviVik.Viewer
{
    /// <summary>
    /// One book's reading preferences. The m* fields hold the stored indexes (the same columns
    /// as tbl_Books and tbl_Books_BasePref_Contents); initPreference turns them into the values
    /// the layout and the view use. Defaults come from BasePrefBook.
    /// </summary>
    public class PrefBook
    {
        public int mContentFormat = BasePrefBook.getDefContentFormat();
        public string mFontFace = BasePrefBook.getDefFontFace();
        public int mFontSize = BasePrefBook.getDefFontSize();
        public int mContentGravity = BasePrefBook.getDefAlign();
        public int mLineSpace = BasePrefBook.getDefLineSpace();
        public int mContentMargin = BasePrefBook.getDefMargin();
        public int mPageStyle = BasePrefBook.getDefPageStyle();
        public int mBgColor = BasePrefBook.getDefBgColor();
        public int mFontColor = BasePrefBook.getDefFontColor();
        public int mNightMode = BasePrefBook.getDefNightMode();
        /// <summary>
        /// 1 means single-page; getValueIsSinglePage treats every other value as two-page.
        /// </summary>
        public int mSinglePage = 1;

        /// <summary>
        /// Screen number, position and size kept with the book; only the long setPref writes them
        /// here.
        /// </summary>
        public int mScreenNumber = 0;
        public int mScreenStartX = 0;
        public int mScreenStartY = 0;
        public int mScreenSizeW = 0;
        public int mScreenSizeH = 0;

        // The page styles, in the order of PrefForm's colour radios (background, text).
        private static readonly Color[] PageStyleBgColors = {
            Color.FromArgb(251, 251, 251), Color.FromArgb(240, 232, 209), Color.LightBlue,
            Color.Black, Color.FromArgb(0, 90, 9), Color.FromArgb(60, 73, 107) };
        private static readonly Color[] PageStyleFontColors = {
            Color.Black, Color.Black, Color.Black, Color.White, Color.White, Color.White };

        private float mValueFontSize;
        private int mValueLineSpace;
        private int mValueContentMargin;
        private Color mValueBgColor;
        private Color mValueFontColor;

        public PrefBook()
        {
            this.initPreference();
        }

        /// <summary>
        /// Changes only the page mode, which no derived value depends on, so initPreference is not
        /// needed.
        /// </summary>
        public void setPref(int nSinglePage)
        {
            this.mSinglePage = nSinglePage;
        }

        public void setPref(int nContentFormat, string strFontFace, int nFontSize, int nContentGravity,
            int nLineSpace, int nContentMargin, int nPageStyle)
        {
            this.mContentFormat = nContentFormat;
            this.mFontFace = strFontFace;
            this.mFontSize = nFontSize;
            this.mContentGravity = nContentGravity;
            this.mLineSpace = nLineSpace;
            this.mContentMargin = nContentMargin;
            this.mPageStyle = nPageStyle;
            this.initPreference();
        }

        public void setPref(int nContentFormat, string strFontFace, int nFontSize, int nContentGravity,
            int nLineSpace, int nContentMargin, int nPageStyle, int nBgColor, int nFontColor, int nNightMode,
            int nScreenNumber, int nIsSinglePage, int nScreenStartX, int nScreenStartY, int nScreenSizeW, int nScreenSizeH)
        {
            this.mBgColor = nBgColor;
            this.mFontColor = nFontColor;
            this.mNightMode = nNightMode;
            this.mScreenNumber = nScreenNumber;
            this.mSinglePage = nIsSinglePage;
            this.mScreenStartX = nScreenStartX;
            this.mScreenStartY = nScreenStartY;
            this.mScreenSizeW = nScreenSizeW;
            this.mScreenSizeH = nScreenSizeH;
            // Delegating last makes initPreference run after every field is set; it rewrites
            // mBgColor and mFontColor from mPageStyle, so the nBgColor and nFontColor just stored
            // are replaced.
            this.setPref(nContentFormat, strFontFace, nFontSize, nContentGravity, nLineSpace, nContentMargin, nPageStyle);
        }

        public PrefBook clone()
        {
            // A shallow copy is enough: every field is a value type, a Color or an immutable
            // string, so changing one copy's fields leaves the other unchanged.
            return (PrefBook)this.MemberwiseClone();
        }

        /// <summary>
        /// Computes the drawing values from the indexes: the font size in points (8 + index), the
        /// extra line space (index n is 110% + 10% x n of the font height), the margin in pixels
        /// and the page style's colours, which are also kept in mBgColor and mFontColor.
        /// </summary>
        public void initPreference()
        {
            // A null face would make getValueFontFamilyName throw on Equals; the empty string
            // instead selects the system family.
            if (this.mFontFace == null)
            {
                this.mFontFace = "";
            }
            // Negative indexes are clamped to 0 here, unlike the display helpers below, which
            // format them as given.
            this.mValueFontSize = 8 + Math.Max(0, this.mFontSize);
            // Points to pixels at 96 dpi: index 4 gives 12 pt, which is 16 px.
            float fFontPixel = this.mValueFontSize * 96f / 72f;
            // Extra space is (10 + 10n)% of the pixel height, truncated: 16 px with index 2 gives
            // 16 x 30 / 100 = 4.8, stored as 4.
            this.mValueLineSpace = (int)(fFontPixel * (10 + 10 * Math.Max(0, this.mLineSpace)) / 100f);
            // Index 3 gives 10 + 24 = 34 px, the same figure getContentMargin shows.
            this.mValueContentMargin = 10 + 8 * Math.Max(0, this.mContentMargin);

            // An out-of-range style falls back to style 0 instead of indexing past the arrays.
            int nStyle = (this.mPageStyle >= 0 && this.mPageStyle < PageStyleBgColors.Length) ? this.mPageStyle : 0;
            this.mValueBgColor = PageStyleBgColors[nStyle];
            this.mValueFontColor = PageStyleFontColors[nStyle];
            // Kept as ARGB ints, the form the public colour fields use.
            this.mBgColor = this.mValueBgColor.ToArgb();
            this.mFontColor = this.mValueFontColor.ToArgb();
        }

        public string getFontSize(int nFontSize)
        {
            // No clamping, so index -1 shows as 7pt although initPreference would lay it out at 8.
            return (8 + nFontSize).ToString() + "pt";
        }

        public string getLineSpace(int nLineSpace)
        {
            // Shows the whole line height: index 0 reads 110%, the font height plus the 10%
            // initPreference adds.
            return (110 + 10 * nLineSpace).ToString() + "%";
        }

        public string getContentMargin(int nContentMargin)
        {
            return (10 + 8 * nContentMargin).ToString() + "px";
        }

        public Color getValueBgColor()
        {
            return this.mValueBgColor;
        }

        public Color getValueFontColor()
        {
            return this.mValueFontColor;
        }

        public bool getValueIsSinglePage()
        {
            return this.mSinglePage == 1;
        }

        public int getValueLineSpace()
        {
            return this.mValueLineSpace;
        }

        public int getValueContentMargin()
        {
            return this.mValueContentMargin;
        }

        public int getValueFontFaceType()
        {
            return this.mContentFormat;
        }

        public string getValueFontFamilyName()
        {
            // An empty face name stands for ConfigValue's system family.
            return this.mFontFace.Equals("") ? ConfigValue.gPrefBook_FontFace_FamilyName_System : this.mFontFace;
        }

        public float getValueFontSize()
        {
            return this.mValueFontSize;
        }
    }
}
