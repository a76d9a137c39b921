/*
 * Singleton store for one opened book's rendering state: spine and NCX table-of-contents lists, a
 * CSS parser, a font cache keyed by selector, the flattened paragraph and page lists, and search
 * results. rebuildRenderPageInfo fills the paragraph and page lists by walking the spine TOCs in
 * order. getPageOrderIndex then maps a position value to a page by binary search over those pages.
 * clearRecalcPaging discards only paging and measurement data so paging can be rebuilt for the
 * same book, while clear resets everything. createCSSParser must run before setCSS or clear,
 * because both call into StyleParser.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using BriviVik.Mgmt.Books;
using BriviVik.Html.Rendering;
using BriviVik.Html.Rendering.Search;


namespace BriviVik.Html.Core
{
    /// <summary>
    /// P Manager.
    /// <br/>
    /// Singleton Pattern.
    /// </summary>
    public class ParaManager
    {

        #region Attributes - Style Font
        /// <summary>
        /// Font info cached per CSS selector. A SortedList keeps keys ordered and unique, so each
        /// selector has at most one entry.
        /// </summary>
        private SortedList<String, FontInfo> _fontcss = new SortedList<string, FontInfo>();
        #endregion


        #region Private Attributes
        /// <summary>
        /// Spine TOC entries, in reading order; rebuildRenderPageInfo builds its paragraph and page
        /// lists from these in list order.
        /// </summary>
        private List<BookToc> m_listSpineToc = new List<BookToc>();
        private List<BookToc> m_listNcxToc = new List<BookToc>();


        #endregion

        #region Public Attributes
        public List<ParaElement> RenderParaList = new List<ParaElement>();
        public List<PageInfo> RenderPageInfoList = new List<PageInfo>();
        public List<SearchResultItem> SearchResultList = new List<SearchResultItem>();
        #endregion

        #region Private Attributes
        private Html.Rendering.CssParser StyleParser;
        private bool IsInitCssParser = false;
        private ParaElement selectedP;
        #endregion

        #region Static Methods
        /// <summary>
        /// Built when the class is first used, so getInstance returns an instance even if
        /// createInstance is never called.
        /// </summary>
        protected static ParaManager mSingleton = new ParaManager();
        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock (mSingleton)
                {
                    mSingleton = new ParaManager();
                }
            }
        }
        public static ParaManager getInstance()
        {
            return mSingleton;
        }


        #endregion

        #region Methods - Clear
        /// <summary>
        /// Resets only what paging produces: the selection, search results, per-data text
        /// measurements, per-TOC page lists, and the flattened paragraph and page lists. The TOC
        /// lists, CSS parser and font cache are kept for a later rebuildRenderPageInfo.
        /// </summary>
        public void clearRecalcPaging()
        {

            this.selectedP = null;

            this.SearchResultList.Clear();


            // DataList Info
            foreach (ParaElement pItem in this.RenderParaList)
            {

                // Measured text widths and heights depend on the old layout, so they are emptied
                // here to force remeasurement.
                foreach (DataElement dataItem in pItem.getDataEleList())
                {
                    dataItem.TextDataWidth.Clear();
                    dataItem.TextDataHeight.Clear();
                }
            }


            foreach (BookToc toc in this.m_listSpineToc)
            {
                toc.PageInfoList.Clear();
            }

            this.RenderParaList.Clear();
            this.RenderPageInfoList.Clear();
        }
        /// <summary>
        /// Full reset for a new book; unlike clearRecalcPaging it also drops the CSS parser, font
        /// cache and both TOC lists.
        /// </summary>
        public void clear()
        {

            // Throws if createCSSParser has not been called since the last clear, because
            // StyleParser is then null.
            this.StyleParser.clear();
            this.StyleParser = null;

            this.IsInitCssParser = false;
            this.selectedP = null;

            this.SearchResultList.Clear(); // 2016.5.15 - 검색 결과 화면을 리셋 시킨다.

            this._fontcss.Clear(); // 2016.5.15 - 스타일 리셋

            this.m_listSpineToc.Clear();
            this.m_listNcxToc.Clear();
            this.RenderParaList.Clear();
            this.RenderPageInfoList.Clear();
        }
        #endregion

        #region Methods - Toc
        /// <summary>
        /// 문단 리스트에 Toc Item을 추가한다.
        /// </summary>
        /// <param name="toc"></param>
        public void addSpineToc(BookToc toc)
        {
            this.m_listSpineToc.Add(toc);
        }

        /// <summary>
        /// Ncx Toc List에 추가한다.
        /// </summary>
        /// <param name="toc"></param>
        public void addNcxToc(BookToc toc)
        {
            this.m_listNcxToc.Add(toc);
        }


        /// <summary>
        /// 문단 리스트에 Toc Item을 추가한다.
        /// </summary>
        /// <param name="toc"></param>
        public void addSpineToc(List<BookToc> lstSpineToc)
        {
            // Stores the caller's list itself rather than copying it, so later clear() or
            // addSpineToc(toc) calls empty or grow the caller's list too.
            this.m_listSpineToc = lstSpineToc;
        }
        /// <summary>
        /// Ncx Toc List에 추가한다.
        /// </summary>
        /// <param name="toc"></param>
        public void addNcxToc(List<BookToc> lstNcxToc)
        {
            this.m_listNcxToc = lstNcxToc;
        }


        /// <summary>
        /// Spine Toc List
        /// </summary>
        /// <returns></returns>
        public List<BookToc> getSpineTocList()
        {
            return this.m_listSpineToc;
        }
        /// <summary>
        /// Ncx Toc List
        /// </summary>
        /// <returns></returns>
        public List<BookToc> getNcxTocList()
        {
            return this.m_listNcxToc;
        }

        #endregion

        #region Methods - Css
        public void createCSSParser()
        {
            if (this.StyleParser == null)
            {
                this.StyleParser = new Html.Rendering.CssParser();
            }
        }
        /// <summary>
        /// Requires StyleParser to exist, so createCSSParser must come first. It then marks the
        /// parser as initialised.
        /// </summary>
        public void setCSS(string cssPath)
        {
            this.StyleParser.AddStyleSheet(cssPath);
            this.IsInitCssParser = true;
        }
        public Html.Rendering.CssParser getCSSParser()
        {
            return this.StyleParser;
        }

        public FontInfo getFontInfo(string strSelector)
        {
            try
            {
                // A missing selector makes the indexer throw KeyNotFoundException, and a null
                // selector throws as well; both are caught and turned into a null result.
                return this._fontcss[strSelector];
            }
            catch
            {
            }

            return null;
        }
        public void setFontInfo(string strSelector, FontInfo fInfo)
        {
            try
            {
                // Adding an existing selector throws and is swallowed, so the first FontInfo
                // registered for a selector is kept and later ones are ignored.
                this._fontcss.Add(strSelector, fInfo);
            }
            catch
            {
            }
        }

        #endregion

        #region Methods - Rendering
        /// <summary>
        /// Render/PageInfoList 재등록
        /// </summary>
        public void rebuildRenderPageInfo()
        {

            // Running page counter passed through every TOC. Each getRenderPageInfo call receives
            // the order reached so far and returns the next one, so page numbers continue across
            // chapters instead of restarting at 0.
            int nPageOrder = 0;
            foreach (BookToc toc in this.m_listSpineToc)
            {
                // Each TOC appends its paragraphs to the shared RenderParaList. This method does
                // not clear the lists first, so clearRecalcPaging should run before a rebuild.
                toc.getRenderParaEle(this.RenderParaList);
                nPageOrder = toc.getRenderPageInfo(nPageOrder, this.RenderPageInfoList);
            }
        }
        public PageInfo getPageInfo(int nPageOrderIndex)
        {
            try
            {
                return this.RenderPageInfoList[nPageOrderIndex];
            }
            catch
            {
            }
            return null;
        }


        /// <summary>
        /// Render Page Info List Size
        /// </summary>
        /// <returns></returns>
        public int getRenderPageTotalSize()
        {
            if (this.RenderPageInfoList == null)
            {
                return 0;
            }
            return this.RenderPageInfoList.Count;
        }
        /// <summary>
        /// Render P element List Size
        /// </summary>
        /// <returns></returns>
        public int getRenderParaTotalSize()
        {
            if (this.RenderParaList == null)
            {
                return 0;
            }
            return this.RenderParaList.Count;
        }
        public ParaElement getRenderParaElement(int nParaEleOrder)
        {
            try
            {
                return this.RenderParaList[nParaEleOrder];
            }
            catch
            {

            }
            return null;
        }

        #endregion

        #region Methods = Search Result Item List
        public void clearSearchResultList()
        {
            this.SearchResultList.Clear();
        }
        public void addSearchResult(SearchResultItem item)
        {
            this.SearchResultList.Add(item);
        }
        public List<SearchResultItem> getSearchResultList()
        {
            return this.SearchResultList;
        }

        #endregion


        #region - found PageOrder Index
        public int getPageOrderIndex(int nParaIdx, int nEleIdx, int nDataPos)
        {

            // Packs paragraph index, element index and data offset into one long value that is
            // compared against the page start and end values by the search below.
            long clickPosValue = PageInfo.calcPostionValue(nParaIdx, nEleIdx, nDataPos);


            return getPageOrderIndex(clickPosValue);
        }


        /// <summary>
        /// 방법 1.
        /// 마우스 이벤트로 Data Element를 찾는 기본 방법.
        /// </summary>
        /// 
        /// 마우스 이벤트 기능 향상을 위해 리팩토링 진행 
        /// <returns></returns>
        public int getPageOrderIndex(long posValue)
        {


            // Binary search over RenderPageInfoList. It works only if pages are ordered by
            // ascending, non-overlapping [StartPosValue, EndPosValue) ranges. Example with pages
            // [0,100), [100,250) and [250,400) and posValue 260: m=1 ends at 250, which is at most
            // 260, so l=2; m=2 contains 260, so it returns 2.
            int l = 0;
            int r = this.RenderPageInfoList.Count() - 1;

            while (l <= r)
            {

                int m = (l + r) / 2;
                PageInfo pageInfo = this.RenderPageInfoList[m];

                if (pageInfo != null)
                {
                    // The range is half-open: a value equal to EndPosValue belongs to the next
                    // page, not this one.
                    if (pageInfo.StartPosValue <= posValue && posValue < pageInfo.EndPosValue)
                    {

                        return m;
                    }
                    else if (pageInfo.EndPosValue <= posValue)
                    {
                        l = m + 1;
                    }
                    else if (pageInfo.StartPosValue > posValue)
                    {
                        // When no page contains posValue, l passes r and the method falls through
                        // to the default of page 0.
                        r = m - 1;
                    }
                }

            }


            /* return default value
             * 
             * 0, default
             *  
             */
            return 0;
        }

        #endregion
    }
}
