/*
 * Wraps HttpUtility URL encoding and decoding with UTF-8, the same calls that Calrorex.urlEncode
 * and urlDecode make.
 */
using System.Text;

namespace BriviVik.Libs
{
    public class URLEncoder
    {

        //==============================================================//
        // encode()
        //==============================================================//
        public static string encode(string strData)
        {
            // Spaces become '+' and non-ASCII characters become percent-escaped UTF-8 bytes; for
            // example, "a b" becomes "a+b".
            return System.Web.HttpUtility.UrlEncode(strData, System.Text.Encoding.UTF8);
        }//end encode()

        //==============================================================//
        // decode()
        //==============================================================//
        public static string decode(string strData)
        {
            return System.Web.HttpUtility.UrlDecode(strData, System.Text.Encoding.UTF8);
        }//end decode()

    }
}
