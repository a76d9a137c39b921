/*
 * Performs one blocking HTTP GET of a URL into a local file, copying it in 64 KB chunks and
 * reporting percentages to the UcProgressCtrl passed in. The result comes back as the return value
 * and as mResultCode, which separates a failed response, a size mismatch and a read or write
 * error. mIsDownloadDone becomes true only on success.
 */
using System;
using System.IO;
using System.Net;

using BriviVik.Mgmt;

namespace BriviVik.Mgmt.ImportExport
{
    /// <summary>
    /// One file download job: fetches mUrl into mLocalFilePath. UcProgressCtrl runs it on its
    /// worker thread and shows the progress.
    /// </summary>
    public class UcData
    {
        public string mUrl = "";
        public string mLocalFilePath = "";

        public bool mIsDownloadDone = false;
        public EM_ResultCode mResultCode = EM_ResultCode.RC_InitCode;

        public UcData(string url, string localFilePath, string bookKey)
        {
            this.mUrl = url;
            this.mLocalFilePath = localFilePath;
        }

        /// <summary>
        /// Returns false when the file can't be fetched whole; mResultCode then tells why.
        /// </summary>
        public bool download(UcProgressCtrl progressCtrl)
        {
            // Cleared first so that a repeated call does not keep an earlier success.
            mIsDownloadDone = false;

            HttpWebResponse response = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(mUrl);
                request.Method = WebRequestMethods.Http.Get;
                // Any exception up to here is reported as a response failure, including the
                // WebException that GetResponse throws for an error status.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception)
            {
                mResultCode = EM_ResultCode.RC_ContentsDn_NetworErr_Response_Recv;
                return false;
            }

            try
            {
                // The using blocks close the response and both streams even when an exception
                // occurs. FileMode.Create replaces any existing file.
                using (response)
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(mLocalFilePath, FileMode.Create, FileAccess.Write))
                {
                    // ContentLength is -1 when the server sends no length; then no percentages are
                    // reported and the size check below is skipped.
                    long total = response.ContentLength;
                    long received = 0;
                    byte[] buffer = new byte[64 * 1024];
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        received += read;
                        if (total > 0)
                        {
                            // Computed in long before the division: 65536 of 200000 bytes gives
                            // 32.
                            progressCtrl.setProgress((int)(received * 100 / total));
                        }
                    }

                    // A body shorter or longer than the announced length fails, and the partly
                    // written file stays on disk.
                    if (total > 0 && received != total)
                    {
                        mResultCode = EM_ResultCode.RC_ContentsDn_NetworErr_HeaderMsg_Recv_Size;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                mResultCode = EM_ResultCode.RC_ContentsDn_DownloadWrite;
                return false;
            }

            // Set to 100 even when the length was unknown.
            progressCtrl.setProgress(100);
            mIsDownloadDone = true;
            mResultCode = EM_ResultCode.RC_ContentsDn_Succ;
            return true;
        }
    }
}
