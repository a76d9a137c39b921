/*
 * Hands out one shared PageManager object, created by the static field initializer when the class
 * is first used; CalcPager obtains it through getInstance. createInstance builds a replacement
 * only when the static field is null.
 */
using BriviVik.Mgmt;

using System.Drawing.Imaging;

using BriviVik.Libs;
using BriviVik.Mgmt.Books;
using BriviVik.Html.Rendering;

using BriviVik.Html.Core;
using BriviVik.Viewer;

namespace BriviVik.Html
{
    public class PageManager
    {
        //=================================================================//
        // singleton					    							   //
        //=================================================================//
        protected static PageManager mSingleton = new PageManager();     
        //=================================================================//

        //=================================================================//
        // createInstance()
        //=================================================================//
        static public void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new PageManager();
                }
            }//end if
        }//end createInstance()

        //=================================================================//
        // getInstance()
        //=================================================================//
        static public PageManager getInstance()
        {
           // Returns the static field as it stands and creates nothing; the field initializer has
           // already filled it.
           return mSingleton;
        }//end getInstance()

    }//end class
}
