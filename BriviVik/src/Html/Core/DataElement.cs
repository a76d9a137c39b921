/*
 * Holds one renderable piece of a paragraph: either a run of text with its style flags, face name
 * and relative size, or an image whose source and key reuse the text fields. Index fields and
 * image sizes stay -1 until something sets them. makeWhiteSpaceSizeKey turns the face and scaled
 * size into a string key.
 */
using System;
using System.Collections.Generic;

namespace BriviVik.Html.Core
{
    public class DataElement
    {
        public string TextData;
        public string TextData2;
        public bool IsItalic = false;
        public bool IsBold = false;
        public bool IsUnderLine = false;
        public bool IsStrike = false;
        public RenderHTMLNodeType Type = RenderHTMLNodeType.D_Txt;

        public List<int> TextDataWidth = new List<int>();
        public List<int> TextDataHeight = new List<int>();
        public int FontIndex = -1;
        public int FontColorIndex = -1;
        public int BgColorIndex = -1;

        public string AnchorScr = "";
        public int Width = -1;
        public int Height = -1;

        //임시 사용을 위함.
        public string TxtColor = "";
        /// <summary>
        /// FS is a multiplier of a base size rather than a point size; makeWhiteSpaceSizeKey
        /// multiplies it out.
        /// </summary>
        public string FF = "";
        public float FS = 1;
        string WhiteSpaceSizeKey = "";

        public DataElement()
        {

        }

        public DataElement(RenderHTMLNodeType type)
        {
            Type = type;
        }

        public RenderHTMLNodeType getRenderType()
        {
            return Type;
        }

        public void setFontInfo(string strFontFace, float fFontSize)
        {
            FF = strFontFace;
            FS = fFontSize;
        }

        public void setFontInfo(ref string strFontFace, float fFontSize, bool isItalic, bool isBold, bool isUnderLine, bool isStrike, ref string txtColor)
        {
            TxtColor = txtColor;
            FF = strFontFace;
            FS = fFontSize;
            IsItalic = isItalic;
            IsBold = isBold;
            IsUnderLine = isUnderLine;
            IsStrike = isStrike;
        }

        public string makeWhiteSpaceSizeKey(float fntBaseSize)
        {
            // With FF "Serif", FS 1.5 and a base of 12 the key is "Serif_18". The float is
            // formatted with the current culture, so a fractional size such as 9.96 may appear
            // with a comma.
            float whiteSpaceFontSize = FS * fntBaseSize;
            WhiteSpaceSizeKey = string.Format("{0}_{1}", FF, whiteSpaceFontSize);
            return WhiteSpaceSizeKey;
        }

        public void calcLine()
        {
        }

        public void setImageInfo(string src, string srcKey, int w, int h)
        {
            // For images, TextData carries the source and TextData2 the key, so code reading text
            // has to check Type first.
            TextData = src;
            TextData2 = srcKey;
            Width = w;
            Height = h;
        }
    }
}
