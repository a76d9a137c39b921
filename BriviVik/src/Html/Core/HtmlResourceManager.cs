using System;
using System.Collections.Generic;

using System.Windows.Forms;


using BriviVik.Mgmt.Books;
using BriviVik.Html.Rendering;

namespace BriviVik.Html.Core
{
    /// <summary>
    /// Evneren Reader에 필요한 Html Resource를 관리하는 Class.
    /// Singleton Class.
    /// <br/>
    /// 
    /// </summary>
    public class HtmlResourceManager
    {


        #region Private Attributes
        /// <summary>
        /// Anchor List
        /// </summary>
        private List<string> AnchorList = new List<string>();


        #endregion


        #region Static Methods
        /// <summary>
        /// The field initializer builds the instance when the type is first used, so getInstance
        /// returns it even if createInstance is never called.
        /// </summary>
        protected static HtmlResourceManager mSingleton = new HtmlResourceManager();
        public bool mIsInit = false;

        /// <summary>
        /// Only replaces the instance when the field is null; with the static initializer above, a
        /// normal call leaves the existing instance in place.
        /// </summary>
        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new HtmlResourceManager();
                }
            }
        }
        public static HtmlResourceManager getInstance()
        {
            return mSingleton;
        }
        #endregion


        #region Methods - Anchor
        /// <summary>
        /// Returns the anchor's position counted from 1 (for example 3 for the third anchor),
        /// appending it first when it is new.
        /// </summary>
        public int addAnchor(string strNewAnchor)
        {

            int nRet = -1;

            #region  add
            nRet = 0;
            // A linear scan with ordinal string equality, so anchors that differ only in case are
            // kept as separate entries.
            for (; nRet < this.AnchorList.Count; nRet++)
            {
                if (strNewAnchor.Equals(this.AnchorList[nRet]))
                {
                    return nRet + 1;
                }
            }

            this.AnchorList.Add(strNewAnchor);
            nRet++;
            #endregion

            return nRet;
        }
        #endregion
    }
}
