/*
 * Collects the rendered paragraphs and page records that belong to one table-of-contents entry of
 * a book. Paragraphs are built through a selection: startPara appends a new paragraph and selects
 * it, createDataElement adds content to the selected one, and endPara or cleanPara drops the
 * selection. Page records accumulate through addPage and are copied out by getRenderPageInfo,
 * which also records the number of this entry's first page.
 */
using BriviVik.Html.Core;
using BriviVik.Html.Rendering;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace BriviVik.Mgmt.Books
{
    public class BookToc
    {
        public int TocOrderIndex = -1;
        public int Depth = 1;
        public string m_strId = "";
        public string m_strHref = "";
        public string m_strFrag = "";
        public string m_strTitle = "";
        public string FileFullPath = "";
        public int PageIndex = 0;
        private List<string> m_listRootPath = new List<string>();
        private string m_strBaseFolder = "";
        public List<ParaElement> ParaList = new List<ParaElement>();
        public List<PageInfo> PageInfoList = new List<PageInfo>();
        private ParaElement selectedP;
        private PageInfo currPgInfo;

        public BookToc()
        {
        }

        public BookToc(string strHref, string strFullPath)
        {
            this.m_strHref = strHref;
            this.FileFullPath = strFullPath;
        }

        public void add(ParaElement paraEle)
        {
            ParaList.Add(paraEle);
        }

        public ParaElement startPara(RenderHTMLNodeType rndrPType)
        {
            selectedP = new ParaElement(rndrPType);
            ParaList.Add(selectedP);
            return selectedP;
        }

        /// <summary>
        /// Only the selection is dropped; the paragraph stays in ParaList and is still returned by
        /// getPara and getRenderParaEle.
        /// </summary>
        public void endPara()
        {
            if (this.selectedP != null)
            {
                this.selectedP = null;
            }
        }

        public ParaElement getSelectedPara() { return selectedP; }

        public void cleanPara(ParaElement cleanParam)
        {
            ParaList.Remove(cleanParam);
            selectedP = null;
        }

        public int getParaSize()
        {
            return ParaList.Count;
        }

        /// <summary>
        /// An index outside 0..Count-1 makes the list throw, and the exception is caught so the
        /// caller gets null instead.
        /// </summary>
        public ParaElement getPara(int idx)
        {
            try
            {
                return ParaList[idx];
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Needs a paragraph selected by startPara; after endPara or cleanPara selectedP is null
        /// and this call throws NullReferenceException.
        /// </summary>
        public DataElement createDataElement(RenderHTMLNodeType rndrPType)
        { return selectedP.create(rndrPType); }

        public void addPage(PageInfo pgInfo)
        {
            PageInfoList.Add(pgInfo);
            currPgInfo = pgInfo;
        }

        public void getRenderParaEle(List<ParaElement> paraList)
        {
            foreach (ParaElement ele in ParaList)
            {
                paraList.Add(ele);
            }
        }

        /// <summary>
        /// Records nPageOrderIndex as this entry's first page, appends its pages to the caller's
        /// list and returns the next free index: starting at 10 with 3 pages, PageIndex becomes 10
        /// and 13 is returned.
        /// </summary>
        public int getRenderPageInfo(int nPageOrderIndex, List<PageInfo> pgInfoList)
        {
            PageIndex = nPageOrderIndex;
            foreach (PageInfo pgInfo in PageInfoList)
            {
                pgInfoList.Add(pgInfo);
            }
            nPageOrderIndex += PageInfoList.Count;
            return nPageOrderIndex;
        }
    }
}
