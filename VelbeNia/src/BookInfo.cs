/*
 * Plain metadata record for one book. Every field is a public string that starts empty, except the
 * version, which starts as "2". clone copies every field from this instance into an instance the
 * caller supplies, rather than allocating a new one, so the caller owns the target and may reuse
 * it.
 */
namespace VelbeNia
{
    public class BookInfo
    {
	    /// <summary>
	    /// Starts as "2" rather than empty, so a record whose version is never set still reads as
	    /// version 2.
	    /// </summary>
	    public string		m_strVer = "2";
	    public string		m_strTitle = "";            // 책의 제목
        public string    	m_strCreator = "";	        // 저작권자
	    public string    	m_strCreatorRole = "";
	    public string    	m_strCreatorAs = "";		// Creator의 대표 이름
	    public string    	m_strPublisher = "";        // 출판사
	    public string    	m_strDate = "";             // 출판일자
        public string       m_strDateEvent = "";        // 출판일자 타입[modification]
	    public string    	m_strType = "";
        public string       m_strReadDirection = "";    // 책의 페이지 넘김 방향
        public string    	m_strFormat = "";
        public string       m_strSource = "";
	    public string    	m_strRights = "";	        // sbl, sbd, sbo 등등등...
	
	    /// <summary>
	    /// Each identifier kind below (general, Guid, ISBN, UUID) is stored as three parallel
	    /// strings: the value, its scheme and its id. Each is set and copied independently.
	    /// </summary>
	    public string		m_strIdent = "";            // 책 고유식별자
        public string       m_strIdentScheme = "";
        public string       m_strIdentId = "";

	    public string		m_strIdentGuid = "";
        public string       m_strIdentGuidScheme = "";
        public string       m_strIdentGuidId = "";

	    public string		m_strIdentISBN = "";
        public string       m_strIdentISBNScheme = "";
        public string       m_strIdentISBNId = "";

	    public string		m_strIdentUUID = "";
        public string       m_strIdentUUIDScheme = "";
        public string       m_strIdentUUIDId = "";
	
	    public string		m_strLanguage = "";
	    public string    	m_strSubject = "";
	    public string    	m_strDescription = "";	    // 책 설명
	
	    public string    	m_strCoverPath = "";		// BookRes에서 Cover Image의 Path값
	    public string    	m_strLogoPath = "";		    // BookRes에서 Cover Image의 Path값
	
	    public string    	m_strCoverThumnailPath = "";
	
	    public string    	m_strTocPath = "";          // Toc(Table Of Content)

        /// <summary>
        /// Copies this object's values into bookInfo and returns true. When bookInfo is null it
        /// returns false and changes nothing. Strings are immutable, so sharing the references
        /// keeps the two objects independent: a later assignment on one does not show in the other.
        /// </summary>
        public bool clone(BookInfo bookInfo)
        {
            if (bookInfo == null)
            {
                return false;
            }
            // Every declared field is assigned in this block. A field added to the class must also
            // be added here, or clones will keep the target's old value for it.
            bookInfo.m_strVer = this.m_strVer;
            bookInfo.m_strTocPath = this.m_strTocPath;
            bookInfo.m_strTitle = this.m_strTitle;
            bookInfo.m_strCreator = this.m_strCreator;
            bookInfo.m_strCreatorRole = this.m_strCreatorRole;
            bookInfo.m_strCreatorAs = this.m_strCreatorAs;
            bookInfo.m_strPublisher = this.m_strPublisher;
            bookInfo.m_strDate = this.m_strDate;
            bookInfo.m_strDateEvent = this.m_strDateEvent;
            bookInfo.m_strType = this.m_strType;
            bookInfo.m_strReadDirection = this.m_strReadDirection;
            bookInfo.m_strFormat = this.m_strFormat;
            bookInfo.m_strSource = this.m_strSource;
            bookInfo.m_strRights = this.m_strRights;
            bookInfo.m_strIdent = this.m_strIdent;
            bookInfo.m_strIdentScheme = this.m_strIdentScheme;
            bookInfo.m_strIdentId = this.m_strIdentId;
            bookInfo.m_strIdentGuid = this.m_strIdentGuid;
            bookInfo.m_strIdentGuidScheme = this.m_strIdentGuidScheme;
            bookInfo.m_strIdentGuidId = this.m_strIdentGuidId;
            bookInfo.m_strIdentISBN = this.m_strIdentISBN;
            bookInfo.m_strIdentISBNScheme = this.m_strIdentISBNScheme;
            bookInfo.m_strIdentISBNId = this.m_strIdentISBNId;
            bookInfo.m_strIdentUUID = this.m_strIdentUUID;
            bookInfo.m_strIdentUUIDScheme = this.m_strIdentUUIDScheme;
            bookInfo.m_strIdentUUIDId = this.m_strIdentUUIDId;
            bookInfo.m_strLanguage = this.m_strLanguage;
            bookInfo.m_strSubject = this.m_strSubject;
            bookInfo.m_strDescription = this.m_strDescription;
            bookInfo.m_strCoverPath = this.m_strCoverPath;
            bookInfo.m_strLogoPath = this.m_strLogoPath;
            bookInfo.m_strCoverThumnailPath = this.m_strCoverThumnailPath;
	
            return true;
        }
    }
}
