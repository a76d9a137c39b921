/*
 * Reads entries from an EPUB packed as a zip archive, using SharpZipLib's ZipFile. load opens the
 * archive at the stored location, getInputStreamX returns a stream for one entry path, and close
 * releases the archive. Streams can be read only between a successful load and close.
 */
using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

namespace VelbeNia
{
    public class EPubContentFileHandler : EPubFileHandler
    {
        // ePub Zip File에 관련된 정보
        private ZipFile m_epubZipFile = null;

        public EPubContentFileHandler(string strFileLocation) : base(strFileLocation)
        {
        }

        /// <summary>
        /// Always reports the file as valid, so EPubFileLoader.getEPubFileHandler always returns
        /// this handler.
        /// </summary>
        public override bool isValidation()
        {
            return true;
        }

        public override bool load()
        {
            return init();
        }

        public override bool close()
        {
            if (m_epubZipFile != null)
            {
                try
                {
                    m_epubZipFile.Close();
					m_epubZipFile = null;
                }
                catch (Exception e)
                {
                    // If Close throws, the method returns false and the field still holds the
                    // archive.
                    return false;
                }
            }

            return true;
        }

        public bool init()
        {
            // Closes any archive left open by an earlier load so that reloading swaps archives;
            // close errors here are ignored.
            if (m_epubZipFile != null)
            {
                try
                {
                    m_epubZipFile.Close();
                    m_epubZipFile = null;
                }
                catch (Exception ex)
                {
                }
            }

            try
            {
                m_epubZipFile = new ZipFile(m_strFileLocation);
            }
            catch (Exception ex)
            {
                if (m_epubZipFile != null)
                {
                    try
                    {
                        m_epubZipFile.Close();
                        m_epubZipFile = null;
                    }
                    catch (Exception ex2)
                    {
                    }
                }

                return false;
            }

            return true;
        }

        public override Stream getInputStreamX(string strXPath)
        {
            // An empty path, an entry missing from the archive or an IOException all give null;
            // other exceptions propagate.
            if (strXPath.Equals(""))
            {
                return null;
            }

            try
            {
                ZipEntry fileEntry = m_epubZipFile.GetEntry(strXPath);
                if (fileEntry == null)
                {
                    return null;
                }

                return m_epubZipFile.GetInputStream(fileEntry);
            }
            catch (System.IO.IOException e)
            {
            }

            return null;
        }
    }
}
