/*
 * Holds one guide reference's type, title and href; EBookResInfo keys guides by the href.
 */
namespace VelbeNia
{
    public class BookGuide
    {
        public string     m_strType = "";
        public string     m_strTitle = "";
        public string     m_strHref = "";                 // BookItem의 m_strId 값(Reference)

        public BookGuide()
        {
        }
    }
}
