/*
 * Base class for form POST requests. execute asks the subclass's addBody override for the form
 * body. addHeader creates the request and writes that body as UTF-8. The reply is then read as
 * UTF-8 text and appended to the caller's buffer. Subclasses supply only addBody and their own
 * parsing of the buffer.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

using BriviVik.Mgmt;
using BriviVik.Libs;

namespace BriviVik.Protocol
{
    public class PostMethod
    {
        /// <summary>
        /// The response fields start at -1 or empty; within this class only ResponseStatusCode is
        /// ever set, to 500 when reading the reply fails.
        /// </summary>
        public int ResponseProVer = -1;
        public int ResponseStatusCode = -1;
        public int ResponseResultCode = -1;
        public string ResponseMsg = "";

        public PostMethod()
        {
        }

        /// <summary>
        /// Returns false when getting or reading the response fails, leaving sbResultMsg untouched;
        /// on success the whole body is appended. readerManager is only passed on to addBody and
        /// addHeader.
        /// </summary>
        protected bool execute(StringBuilder sbResultMsg, ReaderManager readerManager, String strServerUrl)
        {
            HttpWebRequest req = null;

            StringBuilder postParams = new StringBuilder();
            // addBody must run first, because addHeader sizes ContentLength from the finished
            // body.
            this.addBody(postParams, readerManager);
            this.addHeader(out req, readerManager, postParams, strServerUrl);

            HttpWebResponse webResponse = null;
            try
            {
                webResponse = (HttpWebResponse)req.GetResponse();
            }
            catch (Exception e)
            {
                return false;
            }

            string strResult = "";
            try
            {
                StreamReader reader = new StreamReader(webResponse.GetResponseStream(), System.Text.Encoding.UTF8);
                strResult = reader.ReadToEnd();
            }
            catch (Exception e)
            {
                this.ResponseStatusCode = 500;
                return false;
            }
            sbResultMsg.Append(strResult);

            webResponse.Close();

            return true;
        }

        /// <summary>
        /// The body is sent inside this method, so afterwards only GetResponse is left; a failure
        /// while writing is caught and reported as false.
        /// </summary>
        public bool addHeader(out HttpWebRequest req, ReaderManager mgr, StringBuilder postParams, string strServerUrl)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(postParams.ToString());
            req = (HttpWebRequest)WebRequest.Create(string.Format(strServerUrl));

            try
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                req.ContentLength = data.Length;
                Stream rs = req.GetRequestStream();
                rs.Write(data, 0, data.Length);
                rs.Close();
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The default body is empty; subclasses override this to append their key=value pairs.
        /// </summary>
        public virtual void addBody(StringBuilder postParams, ReaderManager mgr)
        {
        }

    }
}
