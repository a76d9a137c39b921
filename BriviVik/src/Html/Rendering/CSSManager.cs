/*
 * Answers style lookups for a selector and attribute by asking a CssParser and caching the answer
 * in sorted lists keyed "selector@attribute". Font sizes are stored as bare numbers with the unit
 * stripped, and colors as the raw string. Alignment comes only from values added through addAlign.
 * A single shared instance is created with the class and returned by getInstance.
 */
using System;
using System.Collections.Generic;

namespace BriviVik.Html.Rendering
{
    public class CSSManager
    {
        public bool mIsInit = false;
        protected static CSSManager mSingleton = new CSSManager();

        private CssParser Parser = new CssParser();
        private SortedList<string, float> _fontsize = new SortedList<string, float>(); //Marker#Hx
        private SortedList<string, string> _align = new SortedList<string, string>();
        private SortedList<string, string> _fontcolor = new SortedList<string, string>();

        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new CSSManager();
                }
            }
        }

        public static CSSManager getInstance()
        {
            return mSingleton;
        }

        //_fontsize
        public void addFontSize(string strKey, float fFontSize)
        {
            // SortedList.Add throws on a key that is already present, so a key must not be added
            // twice; getFontSize only adds after a cache miss.
            _fontsize.Add(strKey, fFontSize);
        }
        public float getFontSize(string selector, string strAttrName) //Header Marker
        {
            string strKey = selector + "@" + strAttrName;
            if (_fontsize.ContainsKey(strKey))
            {
                return _fontsize[strKey];
            }
            // Only non-empty, parseable values are cached, so an empty or bad value is parsed
            // again on every call and yields -1.
            string strSize = Parser.getAttr(selector, strAttrName);
            if (!strSize.Equals(""))
            {
                // The unit is dropped without conversion: "16px" gives 16 and "1.2em" gives 1.2.
                // Replace removes every occurrence, not just the suffix.
                if (strSize.EndsWith("px")) strSize = strSize.Replace("px", "");
                else if (strSize.EndsWith("em")) strSize = strSize.Replace("em", "");
                strSize = strSize.Replace(" ", "");
                try
                {
                    float fFontSize = System.Convert.ToSingle(strSize, System.Globalization.CultureInfo.InvariantCulture);
                    addFontSize(strKey, fFontSize);
                    return fFontSize;
                }
                catch (Exception)
                {
                }
            }
            return -1;
        }

        //_align
        public void addAlign(string strKey, string value)
        {
            _align.Add(strKey, value);
        }
        public string getAlign(string strKey)
        {
            // A missing key makes the indexer throw; the exception is caught, so the default
            // "justify" is returned.
            try
            {
                return _align[strKey];
            }
            catch (Exception)
            {
            }
            return "justify";
        }

        //_fontcolor
        public void addFontColor(string strKey, string value)
        {
            _fontcolor.Add(strKey, value);
        }
        public string getFontColor(string selector, string strAttrName)
        {
            string strKey = selector + "@" + strAttrName;
            if (_fontcolor.ContainsKey(strKey))
            {
                return _fontcolor[strKey];
            }
            string strColor = Parser.getAttr(selector, strAttrName);
            if (!strColor.Equals(""))
            {
                addFontColor(strKey, strColor);
                return strColor;
            }
            return "";
        }
    }
}
