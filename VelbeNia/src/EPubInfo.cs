/*
 * Holds everything known about one opened EPUB: the OPF, NCX and container file names, the OPF's
 * folder, and the BookInfo, EBookResInfo and chapter objects that parsers fill. The getters hand
 * out these same instances, so the parsers write straight into them.
 */
using System;

namespace VelbeNia
{
	public class EPubInfo
	{
		public string m_strFileNameNCX = "";
		public string m_strFileNameOPF = "";
		public string m_strFileNameContainer = "";

		public string m_strVirtualPath = "";
		
		private EBookChapter		m_BookChap = new EBookChapter(null, 0);
		private BookInfo			m_BookInfo = new BookInfo();
		private EBookResInfo		m_BookRes = new EBookResInfo();
		
		public string getEPubVersion()		{	return m_BookInfo.m_strVer; }
		public EBookChapter getBookChap()	{	return m_BookChap; }
		public BookInfo getBookInfo()		{	return m_BookInfo; }
		public EBookResInfo getBookRes()	{	return m_BookRes; }
		public bool getBookInfo(BookInfo bookInfo)
		{
			return m_BookInfo.clone( bookInfo );
		}

		public EPubInfo()
		{
		}

		public string getEPubResPath_OPF()
		{
			return m_strFileNameOPF;
		}
		public string getEPubResPath_NCX()
		{
			return m_strFileNameNCX;
		}
		public string getEPubResPath_Root()
		{
			return m_strVirtualPath;
		}

		/// <summary>
		/// The virtual path is the OPF path up to and including its last slash: "OEBPS/content.opf"
		/// gives "OEBPS/", and a path with no slash gives "".
		/// </summary>
		public void setEPubResPath_OPF( string strFileNameOPF )
		{
			m_strFileNameOPF = strFileNameOPF;

			int index = strFileNameOPF.LastIndexOf("/");
			m_strVirtualPath = strFileNameOPF.Substring(0, index + 1);

		}
		/// <summary>
		/// The prefix comes from setEPubResPath_OPF; if that was never called, the href is stored
		/// as given.
		/// </summary>
		public void setEPubResPath_NCX( string strFileNameNCX )
		{
			if ( strFileNameNCX.Equals("") )
			{
				m_strFileNameNCX = "";
				return;
			}
			m_strFileNameNCX = m_strVirtualPath + strFileNameNCX;
		}
	}
}
