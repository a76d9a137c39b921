/*
 * Manifest entry for one resource: its id, href, media type and properties. The two clone methods
 * copy these four strings into a fresh BookItem or into a BookItemEx.
 */
namespace VelbeNia
{
    public class BookItem
    {
        public string strId = "";
        public string strHref = "";                     // EPubZip에서 Contets의 Path(root경로 기준으로 보면 된다)
        public string strMediaType = "";                 // ContentMIMEType 
        public string strProperties = "";

        public BookItem()
        {
        }

        public BookItem cloneItem()
        {
            BookItem newItem = new BookItem();

            newItem.strId = this.strId;
            newItem.strHref = this.strHref;
            newItem.strMediaType = this.strMediaType;
            newItem.strProperties = this.strProperties;

            return newItem;
        }

        /// <summary>
        /// Fills only the four shared fields. The index, guide fields and archive path stay at
        /// their defaults until the caller sets them.
        /// </summary>
        public BookItemEx cloneItemEx()
        {
            BookItemEx newItemEx = new BookItemEx();

            newItemEx.m_strId = this.strId;
            newItemEx.m_strHref = this.strHref;
            newItemEx.m_strMediaType = this.strMediaType;
            newItemEx.m_strProperties = this.strProperties;
	
            return newItemEx;
        }
    }
}
