/*
 * Performs a plain HTTP GET and appends the UTF-8 decoded response body to the caller's
 * StringBuilder; LoginPrcl uses it with a URL that already carries its query string.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

using BriviVik.Mgmt;
using BriviVik.Libs;

namespace BriviVik.Protocol
{
    public class GetMethod
    {
        bool mIsCancel;

        public GetMethod()
        {

        }

        /// <summary>
        /// Any exception from the request or the read is caught and true is still returned, so
        /// callers see a failure as an empty sbResult; readerManager is not read.
        /// </summary>
        public bool execute(StringBuilder sbResult, ReaderManager readerManager, string strUrl)
        {
            string strResult = string.Empty;           

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(strUrl));

                request.Method = "GET";
                request.ServicePoint.Expect100Continue = false;
                // Each request gets a fresh cookie container, so no cookies carry over between
                // calls.
                request.CookieContainer = new CookieContainer();

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("UTF-8");
                    // The third argument lets a byte order mark in the body override UTF-8.
                    StreamReader reader = new StreamReader(response.GetResponseStream(), encoding, true);
                    sbResult.Append(reader.ReadToEnd());
                }

            }
            catch (Exception e)
            {

            }

            return true;
        }
    }
}
