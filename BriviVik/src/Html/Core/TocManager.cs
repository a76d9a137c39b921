/*
 * Singleton holder that has no state or behaviour of its own beyond its instance. The instance is
 * created at class initialisation, so getInstance works without a prior createInstance call.
 */
using System.Windows.Forms;

using BriviVik.Mgmt.Books;
using BriviVik.Html.Rendering;

namespace BriviVik.Html.Core
{
    /// <summary>
    /// TocManager.
    /// <br/>
    /// Singleton Pattern.
    /// </summary>
    public class TocManager
    {
        #region Methods

        #region Static Methods
        protected static TocManager mSingleton = new TocManager();

        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new TocManager();
                }
            }
        }
        public static TocManager getInstance()
        {
            return mSingleton;
        }
        #endregion


        #endregion
    }
}
