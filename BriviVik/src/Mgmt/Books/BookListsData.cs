/*
 * Holds one entry of a book's lists: its list type, date, page, table-of-contents file and path,
 * start and end positions, text, background color and comment. Each constructor fills only some
 * fields, and the rest keep their defaults (-1 for indexes, empty strings for text).
 */
using System;
using System.Windows.Forms;

namespace BriviVik.Mgmt.Books {
    public class BookListsData {
        /// <summary>
        /// No constructor sets this key, so it stays 0 until assigned from outside.
        /// </summary>
        public long     mDBKey;

        // 목차에 들어간 시점인지 표시한다
        public bool mIsTocStart          = false;
        /// <summary>
        /// Every constructor overwrites this default with its first argument.
        /// </summary>
        public int       mListType           = ConfigValue.gListType_BookMark;
        public string   m_strDate           = "";
        /// <summary>
        /// -1 means no page; only the page, short-position and full constructors or setPageIndex
        /// change it.
        /// </summary>
        public int       m_nPageIndex        = -1;

        /// <summary>
        /// Defaults to 1 and is set by no constructor.
        /// </summary>
        public int      mStatusTocFrm       = 1;
        public int      m_nTocIndex         = -1;
        public string   m_strTocPath        = "";

        /// 해당 파일（파일 번호） 이 선택된 파일에서 해당 위치（주소/매핑값）
        public int       m_nSNodeType        = -1;
        public int       m_nSIndex           = -1;   // start
        /// <summary>
        /// Only the full constructor sets the end index, so entries from other overloads keep -1
        /// here.
        /// </summary>
        public int       m_nEIndex           = -1;   // end

        public string   m_strData           = "";
        public string   m_strBgColor        = "";
        public string   m_strComment        = "";

        public BookListsData( int nBookNoteType )
        {
            // 카테고리가 아래 중 어떤이입니까?
            mListType   = nBookNoteType;
        }
        public BookListsData( int nBookNoteType, string strHeaderTitle )
        {
            // 카테고리가 아래 중 어떤이입니까?
            mListType   = nBookNoteType;
            m_strData   = strHeaderTitle;
        }

        public BookListsData( int nBookNoteType, int nPageIndex ) {
            // 카테고리가 아래 중 어떤이입니까?
            mListType               = nBookNoteType;
            m_nPageIndex            = nPageIndex;
            // Stamps only the day, while the position constructor below also stamps the time of
            // day.
            m_strDate               = Utility.getDateByTime_YYMMDD();
        }

        public BookListsData( 
            int nBookNoteType, // 카테고리가 아래 중 어떤이입니까?
                
            // 선택된 파일
            int     nTocIndex,      string  strTocPath,

            // 선택된 파일의 위치
            int     nSNodeType, int nSIndex,
            string strData, int nPageIndex  )
        {
            mListType           = nBookNoteType;
            m_nTocIndex         = nTocIndex;
            m_strTocPath        = strTocPath;

            m_nSNodeType        = nSNodeType;
            m_nSIndex           = nSIndex;
            m_strData           = strData;
            m_nPageIndex        = nPageIndex;
            // Uses the longer stamp with hours, minutes and seconds.
            m_strDate           = Utility.getDateByTime_YYMMDDHHMMSS();
        }

        public BookListsData( 
            int nBookNoteType, // 카테고리가 아래 중 어떤이입니까?
                
            // 선택된 파일
            int     nTocIndex,          string strTocPath,

            // 선택된 파일의 위치
            int     nSNodeType,     int nSIndex, int nEIndex, 
            int     nPageIndex, string strData,     string strDate,
            string strComment, string strBgColor )
        {
            mListType       = nBookNoteType;
            m_nTocIndex     = nTocIndex;
            m_strTocPath    = strTocPath;

            m_nSNodeType    = nSNodeType;
            m_nSIndex       = nSIndex;
            m_strData       = strData;
            m_nPageIndex    = nPageIndex;
            // Stores the caller's date string as given instead of stamping the current time.
            m_strDate       = strDate;
            m_nEIndex       = nEIndex;
            m_strComment    = strComment;
            m_strBgColor    = strBgColor;
        }

        public void   setPageIndex( int nPageIndex ) { m_nPageIndex = nPageIndex; }

        public void   setBgColor( string strBgcolor )
        {
            // "Transparent" is turned into an empty string, so empty means no background color.
            // The match is case-sensitive, and a null argument throws on Equals.
            m_strBgColor        = strBgcolor; if( m_strBgColor.Equals("Transparent" ))
                m_strBgColor        = "";
        }


    }
}
