using System.IO;

namespace VelbeNia
{
    /// <summary>
    /// Handler for a package already extracted to a folder; resources are read as files under it.
    /// </summary>
    public class EPubFolderFileHandler : EPubFileHandler
    {
        public EPubFolderFileHandler(string strFileLocation) : base(strFileLocation)
        {
        }

        /// <summary>
        /// Nothing is held open, so closing always succeeds.
        /// </summary>
        public override bool close()
        {
            return true;
        }

        /// <summary>
        /// Paths use "/" as in the package and are turned into "\\" under the folder, as
        /// loadEPubPath does. Returns null for a missing file (an empty path names the folder).
        /// </summary>
        public override Stream getInputStreamX(string strXPath)
        {
            string strFilePath = m_strFileLocation + strXPath.Replace("/", "\\");
            if (File.Exists(strFilePath) == false)
            {
                return null;
            }

            return File.OpenRead(strFilePath);
        }
    }
}
