/*
 * Keeps one process-wide set of default reading preferences in static fields: init writes all ten
 * together, and the static getters read them back, so callers see the initializer values until
 * init has run. Because the fields are public, code can also assign them directly, bypassing init.
 */
namespace BriviVik.Viewer
{
    public class BasePrefBook
    {
        /// <summary>
        /// Each default is static, so every caller in the process shares it; there is no
        /// per-instance copy.
        /// </summary>
        public static int mDef_ContentFormat = 0;
        public static string mDef_FontFace = "";
        public static int mDef_FontSize = 0;
        public static int mDef_Align = 0;
        public static int mDef_LineSpace = 0;
        public static int mDef_Margin = 0;
        public static int mDef_PageStyle = 0;

        public static int mDef_BgColor = 0;
        public static int mDef_FontColor = 0;

        public static int mDef_NightMode = 0;

        public static int getDefContentFormat()
        {
            return mDef_ContentFormat;
        }

        public static string getDefFontFace()
        {
            return mDef_FontFace;
        }

        public static int getDefFontSize()
        {
            return mDef_FontSize;
        }

        public static int getDefAlign()
        {
            return mDef_Align;
        }

        public static int getDefLineSpace()
        {
            return mDef_LineSpace;
        }

        public static int getDefMargin()
        {
            return mDef_Margin;
        }

        public static int getDefPageStyle()
        {
            return mDef_PageStyle;
        }

        public static int getDefBgColor() {
            return mDef_BgColor;
        }

        public static int getDefFontColor() {
            return mDef_FontColor;
        }

        public static int getDefNightMode() {
            return mDef_NightMode;
        }

        /// <summary>
        /// Overwrites every default in one call; the parameters map by position, so nContentGravity
        /// becomes the alignment, nContentMargin the margin and nPageTemplate the page style.
        /// </summary>
        public static void init(
            int nContentFormat,
            string strFontFace,
            int nFontSize,
            int nContentGravity,
            int nLineSpace,
            int nContentMargin,
            int nPageTemplate,
            int nBgColor, 
            int nFontColor,
            int nNightMode
        )
        {
            mDef_ContentFormat = nContentFormat;
            mDef_FontFace = strFontFace;
            mDef_FontSize = nFontSize;
            mDef_Align = nContentGravity;
            mDef_LineSpace = nLineSpace;
            mDef_Margin = nContentMargin;
            mDef_PageStyle = nPageTemplate;

            // Colors are stored as plain ints exactly as given; no conversion or range check
            // happens here.
            mDef_BgColor = nBgColor;
            mDef_FontColor = nFontColor;

            mDef_NightMode = nNightMode;
        }

    }
    
}
