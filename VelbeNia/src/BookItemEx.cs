/*
 * Extended spine entry: a BookItem's four fields plus a 1-based spine position, matched guide data
 * and a combined archive path, filled in by EBookResInfo.getSpineEx.
 */
namespace VelbeNia
{
    public class BookItemEx
    {
        public int m_nIndex = 0;
        public string m_strId = "";
        public string m_strHref = "";            // EPubZip에서 Contets의 Path(root경로 기준으로 보면 된다)
        public string m_strMediaType = "";        // ContentMIMEType 

        public string m_strGuideType = "";
        public string m_strGuideTitle = "";
        public string m_strGuideHref = "";        // Reference

        public string m_strZIPFilePath = "";        
        public string m_strProperties = "";        

        public BookItemEx()
        {
        }
    }
}
