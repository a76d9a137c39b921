/*
 * Holds ebook listing data and image helpers. rmNewEbooks is a plain set of string properties for
 * one listed ebook. romanFunctions fetches an image over HTTP and converts images to and from byte
 * arrays.
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BriviVik.Shelf.AdInfo
{
    public class rmNewEbooks
    {
        public String ebookLink { get; set; }
        public String ebookName { get; set; }
        public String ebookExTF { get; set; }
        public String ebookAdultTF { get; set; }
        public String ebookKinds { get; set; }
        public String ebook10PerTF { get; set; }
        public String ebookRecomTF { get; set; }
        public String writerName { get; set; }
        public String imgURL { get; set; }
    }
    class romanFunctions
    {
        /// <summary>
        /// This is a blocking GET with a 2000 ms timeout. A timeout or an HTTP error status makes
        /// GetResponse throw WebException, which is not caught here.
        /// </summary>
        public Bitmap getImageFromURL(String sURL)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sURL);
            request.Method = WebRequestMethods.Http.Get;
            request.Timeout = 2000;
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Bitmap bmp = new Bitmap(response.GetResponseStream());
            response.Close();
            return bmp;
        }
        public Byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            // Encodes as GIF whatever the source format, so ByteArrayToImage on the result yields
            // a GIF image.
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }
        public Image ByteArrayToImage(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream(bytes);
            return Image.FromStream(ms);
        }
    }
    class Test
    {
    }
}
