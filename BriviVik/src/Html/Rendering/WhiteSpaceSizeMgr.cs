/*
 * Caches a width and height per string key in one shared instance. getSize returns an empty 0 by 0
 * size for an unknown key, so callers cannot tell a missing entry from a stored zero size. clear
 * empties the whole cache.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;

namespace BriviVik.Html.Rendering
{
    //스페이스는 영문만 고려한다. 한글에서 문장 스페이스를 빼는 것은 별로 의미가 없으므로..
    public class WhiteSpaceSizeMgr
    {
        protected static WhiteSpaceSizeMgr mSingleton = new WhiteSpaceSizeMgr();

        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new WhiteSpaceSizeMgr();
                }
            }
        }

        public static WhiteSpaceSizeMgr getInstance()
        {
            return mSingleton;
        }

        SortedList<string, Size> _WSSize = new SortedList<string, Size>();

        public void clear()
        {
            _WSSize.Clear();
        }

        public Size getSize(string key)
        {
            if (_WSSize.ContainsKey(key))
            {
                try
                {
                    return _WSSize[key];
                }
                catch (Exception)
                { }
            }
            return new Size(0, 0);
        }

        public void addSize(string key, int w, int h)
        {
            try
            {
                // SortedList.Add throws on a duplicate or null key, and the catch drops it, so the
                // first size stored for a key is kept.
                _WSSize.Add(key, new Size(w, h));
            }
            catch (Exception)
            {

            }
        }

    }
}
