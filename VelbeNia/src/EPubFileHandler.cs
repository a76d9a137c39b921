/*
 * Base for EPUB storage handlers: by default it reports invalid, fails load and close, and returns
 * no stream. getInputStream forwards to the virtual getInputStreamX, which subclasses override.
 */
using System.IO;

namespace VelbeNia
{
    public class EPubFileHandler
    {
        protected string m_strFileLocation = "";

        public EPubFileHandler(string strFileLocation)
        {
            m_strFileLocation = strFileLocation;
        }

        public virtual bool isValidation()
        {
            return false;
        }

        public virtual bool load()
        {
            return false;
        }

        public virtual bool close()
        {
            return false;
        }

        public Stream getInputStream(string strXPath)
        {
            return this.getInputStreamX(strXPath);
        }

        public virtual Stream getInputStreamX(string strXPath)
        {
            return null;
        }
    }
}
