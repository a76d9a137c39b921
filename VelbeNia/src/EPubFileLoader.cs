/*
 * Opens an EPUB and answers queries about it. A load method replaces the file handler and the
 * parsed EPubInfo, then reads the container document to find the package file and parses that. It
 * parses the NCX table of contents only when the reported EPUB version is not "3". Every getter
 * works on the handler and book from the last load, so a load must come first; before one, those
 * fields are null. The load methods return 0 on success and a numbered code for the step that
 * failed.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace VelbeNia
{
    public class EPubFileLoader
    {
        /// <summary>
        /// Parsed metadata, resources and chapter tree from the last load; each load replaces it
        /// rather than clearing it.
        /// </summary>
        private EPubInfo m_Book;
        /// <summary>
        /// Storage handler for the current book; each load closes and replaces it at the start.
        /// </summary>
        private EPubFileHandler m_hEPubFile;

        /// <summary>
        /// Throws if no load has set the handler yet.
        /// </summary>
        public bool closeEPub()
        {
           return m_hEPubFile.close();
        }

        /// <summary>
        ///  ePub 파일을 로딩한다.
        /// </summary>
        /// <param name="strFileLocation">로딩할 ePub 파일 경로</param>
        /// <returns>성공시 0 아니면 오류 코드</returns>
        public int loadEPubTest(string strFileLocation)
        {
            // Codes: 1 blank path, 2 archive not opened, 3 container not parsed, 4 package entry
            // missing, 5 package not parsed, 6 NCX entry missing, 7 NCX not parsed.
            if (isValidatePath(strFileLocation) == false)
            {
                return 1;
            }

            //대용량 Memory 사용시 GC가 해제 안해주는 것은 문제이다.
            if (m_hEPubFile != null)
            {
                m_hEPubFile.close();
                m_hEPubFile = null;
            }

            m_hEPubFile = getEPubFileHandler(strFileLocation);

            //Load 메소드 호출 하면 ZipFile 이 다시 환성화 한다는 장점이 있기 때문에 EPUB를 교체할 수 있다는 메리트가 있다.
            if (m_hEPubFile.load() == false)
            {                
                return 2;
            }

            if (m_Book == null)
            {
                m_Book = new EPubInfo();
            }
            else
            {
                m_Book = null;
                m_Book = new EPubInfo();
            }

            // A missing container entry yields a null stream, which parseInfo turns into false and
            // so into code 3.
            System.IO.Stream inStream = m_hEPubFile.getInputStreamX("META-INF/container.xml");
            EPubFileContainer containerParser = new EPubFileContainer();
            if (containerParser.parseInfo(this.m_Book, inStream) == false)
            {
                return 3;
            }

            // The path recorded by the container step selects the package entry; a path with no
            // matching entry gives null and code 4.
            System.IO.Stream opfInStream = m_hEPubFile.getInputStreamX(m_Book.getEPubResPath_OPF());
            if (opfInStream == null)
            {
                return 4;
            }
            EPubFileOPF opfParser = new EPubFileOPF();
            if (opfParser.parseInfo(m_Book, opfInStream) == false)
            {
                return 5;
            }

            // Version "3" books skip the NCX step, so this method adds nothing to their chapter
            // tree.
            if (!m_Book.getEPubVersion().Equals("3"))
            {
                System.IO.Stream ncxInStream = m_hEPubFile.getInputStreamX(m_Book.getEPubResPath_NCX());
                if (ncxInStream == null)
                {
                    return 6;
                }
                EPubFileNCX ncxParser = new EPubFileNCX();
                if (ncxParser.parseInfo(m_Book, ncxInStream) == false)
                {
                    return 7;
                }
            }

            return 0;
        }

        /// <summary>
        ///  ePub 파일을 로딩한다.
        /// </summary>
        /// <param name="strFileLocation">로딩할 ePub 파일 경로</param>
        /// <returns>성공시 0 아니면 오류 코드</returns>
        public int loadEPub(string strFileLocation)
        {
            // Same steps and codes as loadEPubTest up to the NCX, which is read with parseInfosss.
            // Its result code is not checked, so once the NCX entry exists the method returns 0.
            if (isValidatePath(strFileLocation) == false)
            {
                return 1;
            }

            //대용량 Memory 사용시 GC가 해제 안해주는 것은 문제이다.
            if (m_hEPubFile != null)
            {
                m_hEPubFile.close();
                m_hEPubFile = null;
            }

            m_hEPubFile = getEPubFileHandler(strFileLocation);

            //Load 메소드 호출 하면 ZipFile 이 다시 환성화 한다는 장점이 있기 때문에 EPUB를 교체할 수 있다는 메리트가 있다.
            if (m_hEPubFile.load() == false)
            {
                return 2;
            }

            if (m_Book == null)
            {
                m_Book = new EPubInfo();
            }
            else
            {
                m_Book = null;
                m_Book = new EPubInfo();
            }

            System.IO.Stream inStream = m_hEPubFile.getInputStreamX("META-INF/container.xml");
            EPubFileContainer containerParser = new EPubFileContainer();
            if (containerParser.parseInfo(this.m_Book, inStream) == false)
            {
                return 3;
            }

            System.IO.Stream opfInStream = m_hEPubFile.getInputStreamX(m_Book.getEPubResPath_OPF());
            if (opfInStream == null)
            {
                return 4;
            }
            EPubFileOPF opfParser = new EPubFileOPF();
            if (opfParser.parseInfo(m_Book, opfInStream) == false)
            {
                return 5;
            }

            if (!m_Book.getEPubVersion().Equals("3"))
            {
                System.IO.Stream ncxInStream = m_hEPubFile.getInputStreamX(m_Book.getEPubResPath_NCX());
                if (ncxInStream == null)
                {
                    return 6;
                }

                EPubFileNCX ncxParser = new EPubFileNCX();
                ncxParser.parseInfosss(m_Book, ncxInStream);
            }

            return 0;
        }

        /// <summary>
        ///  ePub 파일을 로딩한다.
        /// </summary>
        /// <param name="strFileLocation">로딩할 ePub 파일 경로</param>
        /// <returns>성공시 0 아니면 오류 코드</returns>
        public int loadEPubPath(string strFileLocation, out string outResultMessage)
        {
            // Reads an already unpacked book from a folder through EPubFolderFileHandler, and
            // makes no load call on that handler. Returns 1, 3, 5 or 6, where 6 covers an NCX
            // parse failure from parseInfo02.
            outResultMessage = "";

            if (isValidatePath(strFileLocation) == false)
            {
                return 1;
            }

            //대용량 Memory 사용시 GC가 해제 안해주는 것은 문제이다.
            if (m_hEPubFile != null)
            {
                m_hEPubFile.close();
                m_hEPubFile = null;
            }

            //ePub 폴더로 압축을 푼 경우이므로, FileIO를 통해서 읽기로 한다.
            m_hEPubFile = new EPubFolderFileHandler(strFileLocation);

            if (m_Book == null)
            {
                m_Book = new EPubInfo();
            }
            else
            {
                m_Book = null;
                m_Book = new EPubInfo();
            }


            // Paths are joined by concatenation, so strFileLocation must end with a backslash:
            // book\ gives book\META-INF\container.xml.
            string containerFilePath = strFileLocation + "META-INF\\container.xml";
            EPubFileContainer containerParser = new EPubFileContainer();
            if (containerParser.parseInfo(this.m_Book, containerFilePath) == false)
            {
                return 3;
            }

            // The stored path's forward slashes become backslashes before joining, so
            // "OEBPS/content.opf" becomes "OEBPS\content.opf".
            string strOPFPath = m_Book.getEPubResPath_OPF().Replace("/", "\\");
            string opfFilePath = strFileLocation + strOPFPath;
            EPubFileOPF opfParser = new EPubFileOPF();
            if (opfParser.parseInfo(m_Book, opfFilePath) == false)
            {
                return 5;
            }

            if (!m_Book.getEPubVersion().Equals("3"))
            {
                string strNCXPath = m_Book.getEPubResPath_NCX().Replace("/", "\\");
                string ncxFilePath = strFileLocation + strNCXPath;
                EPubFileNCX ncxParser = new EPubFileNCX();
                if (ncxParser.parseInfo02(m_Book, ncxFilePath, out outResultMessage) == false)
                {
                    return 6;
                }
            }

            return 0;
        }

        public string getVirtualPath()
        {
            return m_Book.getEPubResPath_Root();
        }

        public bool getBookInfo(BookInfo bookInfo)
        {
            if (bookInfo == null)
            {
                return false;
            }

            return m_Book.getBookInfo(bookInfo);
        }

        /// <summary>
        /// Prefixes the book's root path to strXPath, so callers pass paths relative to that root;
        /// blank paths give null.
        /// </summary>
        public Stream getResourceWithoutRoot(string strXPath)
        {
            if (isValidatePath(strXPath) == false)
            {
                return null;
            }

            return m_hEPubFile.getInputStream(m_Book.getEPubResPath_Root() + strXPath);
        }

        /// <summary>
        /// Reads strPath as given, without the root prefix; blank paths give null.
        /// </summary>
        public Stream getResource(string strPath)
        {
            if (isValidatePath(strPath) == false)
            {
                return null;
            }

            return m_hEPubFile.getInputStream(strPath);
        }

        public EBookChapter getBookChapter()
        {
            return m_Book.getBookChap();
        }

        public void getBookPlayOrderList(List<string> listChapter)
        {
            if (listChapter == null)
            {
                return;
            }

            // Appends one href per play order, with an empty string where an item is missing.
            m_Book.getBookRes().getChapterURIList(listChapter);
        }

        public bool getSpine(List<BookItem> listSpine)
        {
            if (listSpine == null)
            {
                return false;
            }

            return m_Book.getBookRes().getSpine(listSpine);
        }

        public bool getSpineEx(List<BookItemEx> listSpine)
        {
            if (listSpine == null)
            {
                return false;
            }

            // Passes the root path so each BookItemEx gets its full archive path.
            return m_Book.getBookRes().getSpineEx(listSpine, m_Book.getEPubResPath_Root());
        }

        private EPubFileHandler getEPubFileHandler(string strFileLocation)
        {
            // EPubContentFileHandler.isValidation always returns true, so this always returns the
            // zip handler and never null.
            EPubFileHandler hEpubFile = new EPubContentFileHandler(strFileLocation);
            
            if (hEpubFile.isValidation() == true)
                return hEpubFile;

            return null;
        }

        private bool isValidatePath(string strPath)
        {
            // Rejects empty and whitespace-only paths; a null path throws on Length instead of
            // returning false.
            if (strPath.Length == 0)
            {
                return false;
            }

            if (strPath.Trim().Length == 0)
            {
                return false;
            }

            return true;
        }

        public bool saveThumbImage(string strXPath, string strAbsoluteSavePath, int nLimitWidth, int nLimitHeight)
        {
            return true;
        }

        public bool saveThumbImageCallback()
        {
            return true;
        }
    }
}
