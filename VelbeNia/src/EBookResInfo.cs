/*
 * Indexes a book's resources so they can be read in spine order. It keeps manifest items by id,
 * spine entries as play order mapped to an item id, guide entries by href, and a list of
 * stylesheet paths. The add methods fill these collections; the spine readers then walk play
 * orders from 0 upward, resolve each to its item and return hrefs or cloned items. Every add uses
 * Dictionary.Add or List.Add, so a repeated map key throws instead of replacing the earlier entry.
 */
using System;
using System.Collections.Generic;

namespace VelbeNia
{
    public class EBookResInfo
    {
        private Dictionary<string, BookItem> m_mapItem = new Dictionary<string, BookItem>();
        /// <summary>
        /// Keys are play orders. The readers look up 0 through Count-1, so the keys need to be
        /// contiguous from 0; for example, entries keyed 0, 1 and 2 give three lookups, and a gap
        /// makes the unguarded lookup in the loops throw.
        /// </summary>
        private Dictionary<int, string> m_mapSpine = new Dictionary<int, string>();
        private Dictionary<string, BookGuide> m_mapGuide = new Dictionary<string, BookGuide>();

        // <link href="../css/default.css" rel="stylesheet" />
        private List<string> m_listCSS = new List<string>();	


        public EBookResInfo()
        {
        }

        public int getSpineSize()
        {
            int nSpineSize = m_mapSpine.Count;

            return nSpineSize;
        }

        /// <summary>
        /// Resolves play order to item id, then item id to href. Returns an empty string when
        /// either lookup fails or when the spine entry holds an empty id.
        /// </summary>
        public string getChapterURI(int nPlayOrder)
        {
            string strItemId = "";
            try
            {
                strItemId = this.m_mapSpine[nPlayOrder];
            }
            catch (Exception ex)
            {
                strItemId = "";
            }

            if (strItemId.Equals(""))
            {
                return "";
            }

            BookItem bookItem = null;
            try
            {
                bookItem = (BookItem)this.m_mapItem[strItemId];
            }
            catch (Exception ex)
            {
                bookItem = null;
            }

            if (bookItem == null)
            {
                return "";
            }

            return bookItem.strHref;
        }

        public bool getSpine(List<BookItem> listSpine)
        {
            if (listSpine == null)
            {
                return false;
            }

            for (int i = 0; i < m_mapSpine.Count; i++)
            {
                string strValue = (string)m_mapSpine[i];

                BookItem mapItem = null;

                try
                {
                    mapItem = m_mapItem[strValue];
                }
                catch (Exception ex)
                {
                    mapItem = null;
                    // A spine id with no manifest item ends the walk with false; clones already
                    // added stay in listSpine.
                    return false;
                }

                if (mapItem != null)
                {
                    BookItem cloneItem = mapItem.cloneItem();

                    listSpine.Add(cloneItem);
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike getSpine, a spine id without a manifest item is skipped rather than ending the
        /// walk, so the m_nIndex values can have gaps.
        /// </summary>
        public bool getSpineEx(List<BookItemEx> listSpine, string strVirtualRootPath)
        {
            if (listSpine == null)
            {
                return false;
            }

            for (int i = 0; i < m_mapSpine.Count; i++)
            {
                string strValue = (string)m_mapSpine[i];

                BookItem mapItem = null;

                try
                {
                    mapItem = m_mapItem[strValue];
                }
                catch (Exception ex)
                {
                    mapItem = null;
                }

                if (mapItem != null)
                {
                    // The clone gets its position, any matching guide and an archive path built by
                    // plain concatenation. Root "OEBPS/" plus href "text/ch1.xhtml" gives
                    // "OEBPS/text/ch1.xhtml", so the root needs its trailing slash.
                    BookItemEx cloneItemEx = mapItem.cloneItemEx();
                    // 1-based position: the entry at play order 0 gets index 1.
                    cloneItemEx.m_nIndex = (i + 1);

                    // A guide is attached only when its href equals the item's href exactly.
                    if (m_mapGuide.ContainsKey(cloneItemEx.m_strHref) == true)
                    {
                        BookGuide bookGuide = null;
                        try
                        {
                            bookGuide = m_mapGuide[cloneItemEx.m_strHref];
                        }
                        catch (Exception ex)
                        {
                            bookGuide = null;
                        }

                        if (bookGuide != null)
                        {
                            cloneItemEx.m_strGuideType = bookGuide.m_strType;
                            cloneItemEx.m_strGuideTitle = bookGuide.m_strTitle;
                            cloneItemEx.m_strGuideHref = bookGuide.m_strHref;
                        }
                    }

                    // ZIP경로 만들기
                    cloneItemEx.m_strZIPFilePath = strVirtualRootPath + cloneItemEx.m_strHref;

                    listSpine.Add(cloneItemEx);
                }
            }

            return true;
        }

        /// <summary>
        /// Appends one href per play order, writing an empty string where the item is missing so
        /// list positions stay aligned with play order. A null list is ignored.
        /// </summary>
        public void getChapterURIList(List<string> listChapter)
        {
            if (listChapter == null)
            {
                return;
            }

            for (int i = 0; i < this.m_mapSpine.Count; i++)
            {
                string strKey = m_mapSpine[i];

                BookItem bookItem = null;
                try
                {
                    bookItem = (BookItem)this.m_mapItem[strKey];
                }
                catch (Exception ex)
                {
                    bookItem = null;
                }

                if (bookItem == null)
                {
                    listChapter.Add("");
                }
                else
                {
                    listChapter.Add(bookItem.strHref);
                }
            }
        }

        public List<string> getCSSPath()
        {
            return this.m_listCSS;
        }

        public void addItem(BookItem bookItem)
        {
            // Keyed by strId; a duplicate or null id throws.
            this.m_mapItem.Add(bookItem.strId, bookItem);
        }

        public BookItem getItem(string strKey)
        {
            BookItem bookItem = null;
            try
            {
                bookItem = (BookItem)this.m_mapItem[strKey];
            }
            catch (Exception ex)
            {
                bookItem = null;
            }

            return bookItem;
        }

        public void addCSSPath(string strCSSPath)
        {
            this.m_listCSS.Add(strCSSPath);
        }

        /// <summary>
        /// The play order becomes the key the spine readers look up, so callers should number from
        /// 0 without gaps; a repeated play order throws.
        /// </summary>
        public void addSpine(int nPlayOrder, string strId)
        {
            this.m_mapSpine.Add(nPlayOrder, strId);	
        }

        public void addGuide(BookGuide bookGuide)
        {
            // Keyed by the guide's href, which getSpineEx matches against item hrefs; two guides
            // with the same href throw.
            this.m_mapGuide.Add(bookGuide.m_strHref, bookGuide);
        }

        public BookItem createBookItem()
        {
            return new BookItem();
        }

        public BookGuide createBookGuide()
        {
            return new BookGuide();
        }
    }
}
