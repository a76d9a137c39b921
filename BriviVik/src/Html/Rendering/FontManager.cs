/*
 * Builds GDI+ fonts for the renderer and keeps only the most recent one. It returns that same font
 * again while the requested face, relative size, style and base size stay the same. init loads two
 * bundled font files from the executable's folder into a private collection. That has to happen
 * before the face-type overload of getFont picks one of those families. A single shared instance
 * is created with the class and returned by getInstance.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing;

using BriviVik.Mgmt;

namespace BriviVik.Html.Rendering
{
    public class FontManager
    {
        public bool mIsInit = false;
        protected static FontManager mSingleton = new FontManager();

        List<FontInfo> FontList = new List<FontInfo>();

        /// <summary>
        /// The Pre* fields, FontFaceType and BaseFontSize form a one-entry cache shared by both
        /// getFont overloads.
        /// </summary>
        int FontFaceType = -1;
        string PreFF = "";
        float PreFS = 1;
        float BaseFontSize = 12;

        PrivateFontCollection PrivateFonts;
        Font PreFont;
        bool PreIsFB = false;
        bool PreIsFI = false;

        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new FontManager();
                }
            }
        }

        public static FontManager getInstance()
        {
            return mSingleton;
        }

        public void init()
        {
            if (PrivateFonts == null)
            {
                PrivateFonts = new PrivateFontCollection();
                // getFont takes family index 0 for the Gothic face type and index 1 for the
                // Myoungjo type.
                PrivateFonts.AddFontFile(ConfigPath.m_defProcExePath + "\\NanumGothic.ttf");
                PrivateFonts.AddFontFile(ConfigPath.m_defProcExePath + "\\NanumMyeongjo.ttf");
            }
        }

        /// <summary>
        /// A bundled face. Mono's GDI+ measures but draws nothing with a private collection's
        /// family, so there the same family is taken by name from the installed fonts.
        /// </summary>
        private FontFamily getPrivateFamily(int nIndex)
        {
            FontFamily family = PrivateFonts.Families[nIndex];
            return Type.GetType("Mono.Runtime") != null ? new FontFamily(family.Name) : family;
        }

        public int getFontInfo(string strFF, float fFS, bool isFB)
        {
            return FontList.Count - 1;
        }

        public Font getFont(string strFontFace, float nBaseFontSize, FontInfo changeFontInfo)
        {
            // A hit returns the very same Font object, so callers share it and must not dispose
            // it. This overload neither checks nor sets FontFaceType.
            if (PreFont != null && PreFF.Equals(strFontFace)
                && PreFS == changeFontInfo.FS && PreIsFB == changeFontInfo.IsFB
                && PreIsFI == changeFontInfo.IsFI && BaseFontSize == nBaseFontSize)
            {
                return PreFont;
            }

            // Bold and italic are OR-ed onto Regular, so both flags together give Bold|Italic.
            FontStyle fontStyle = FontStyle.Regular;
            PreFF = strFontFace;
            PreFS = changeFontInfo.FS;
            PreIsFB = changeFontInfo.IsFB;
            if (PreIsFB)
            {
                fontStyle = fontStyle | FontStyle.Bold;
            }
            PreIsFI = changeFontInfo.IsFI;
            if (PreIsFI)
            {
                fontStyle = fontStyle | FontStyle.Italic;
            }
            BaseFontSize = nBaseFontSize;
            // The size is relative: FS 1.5 on a base of 12 gives an 18-point font.
            float fFontSize = changeFontInfo.FS * nBaseFontSize;
            PreFont = new Font(strFontFace, fFontSize, fontStyle, GraphicsUnit.Point, 127);
            return PreFont;
        }

        public Font getFont(int nFontFaceType, string strFontFace, float nBaseFontSize, ref string FF, float FS, bool isItalic, bool isBold)
        {
            // Every cached field has to match, including the face type; any difference rebuilds
            // the font and overwrites the cache.
            if (PreFont != null && FontFaceType == nFontFaceType && PreFF.Equals(strFontFace)
                && PreFS == FS && PreIsFB == isBold
                && PreIsFI == isItalic && BaseFontSize == nBaseFontSize)
            {
                return PreFont;
            }

            FontStyle fontStyle = FontStyle.Regular;
            FontFaceType = nFontFaceType;
            PreFF = strFontFace;
            PreFS = FS;
            PreIsFB = isBold;
            if (PreIsFB)
            {

                fontStyle = fontStyle | FontStyle.Bold;
            }
            PreIsFI = isItalic;
            if (PreIsFI)
            {
                fontStyle = fontStyle | FontStyle.Italic;
            }
            BaseFontSize = nBaseFontSize;
            float fFontSize = FS * nBaseFontSize;

            // The system face type uses strFontFace by name, and the Myoungjo and Gothic types use
            // the bundled families. Any other value falls back to
            // ConfigValue.gPrefBook_FontFace_FamilyName_Base and ignores strFontFace.
            if (FontFaceType == ConfigValue.gPrefBook_ContentFormat_Custom_System)
            {
                PreFont = new Font(strFontFace, fFontSize, fontStyle, GraphicsUnit.Point);
            }
            else if (FontFaceType == ConfigValue.gPrefBook_ContentFormat_Custom_Myoungjo)
            {
                PreFont = new Font(getPrivateFamily(1), fFontSize, fontStyle, GraphicsUnit.Point);
            }
            else if (FontFaceType == ConfigValue.gPrefBook_ContentFormat_Custom_Gothic)
            {
                PreFont = new Font(getPrivateFamily(0), fFontSize, fontStyle, GraphicsUnit.Point);
            }
            else
            {
                PreFont = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, fFontSize, fontStyle, GraphicsUnit.Point);
            }
            return PreFont;
        }

    }
}
