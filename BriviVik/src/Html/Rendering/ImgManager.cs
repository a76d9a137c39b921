/*
 * Pools loaded images by key path in one shared instance. addImage throws on a key that is already
 * pooled, and hasImg returns the stored image or null. clear disposes every pooled image before
 * emptying the pool, so images handed out earlier are unusable afterwards.
 */
using System.Collections.Generic;
using System.Collections;
namespace BriviVik.Html.Rendering
{
    internal class ImgManager
    {
        public bool mIsInit = false;
        protected static ImgManager mSingleton = new ImgManager();

        SortedList<string, System.Drawing.Image> _ImgPool = new SortedList<string, System.Drawing.Image>();


        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new ImgManager();
                }
            }
        }

        public static ImgManager getInstance()
        {
            return mSingleton;
        }

        public void addImage(string strKeyPath, System.Drawing.Image img)
        {
            // Once added, the pool owns the image, and clear is where it gets disposed.
            _ImgPool.Add(strKeyPath, img);
        }

        //없으면 null
        public System.Drawing.Image hasImg(string strKeyPath)
        {
            if (_ImgPool.ContainsKey(strKeyPath))
            {
                return _ImgPool[strKeyPath];
            }
            return null;
        }

        public void clear()
        {
            foreach (System.Collections.Generic.KeyValuePair<string, System.Drawing.Image> item in _ImgPool)
            {
                item.Value.Dispose();
            }
            _ImgPool.Clear();
        }
    }
}
