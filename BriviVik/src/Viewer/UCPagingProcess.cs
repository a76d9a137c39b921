using System;
using System.Collections.Generic;
using System.Drawing;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Html.Core;
using BriviVik.Html.Rendering;

namespace BriviVik.Viewer
{
    /// <summary>
    /// The layout run of an opened book. The first run builds the paragraphs of every spine item
    /// (CreateRenderTag) and the TOC lists; every run then measures the chapters into pages
    /// (CalcPager) for the page size of the view, joins them into ParaManager's page list and
    /// gives the NCX entries their page numbers. A repaging drops only the measured results.
    /// </summary>
    public class UCPagingProcess
    {
        private bool IsFirstPaging;
        private EpubView View;
        private PrefBook PfBk;
        private bool IsSinglePage;
        private int FormWidth;
        private int FormHeight;
        private int PageSpace;

        /// <summary>
        /// Progress: chapters done out of mJobTotal (two passes on the first run, one after).
        /// </summary>
        public volatile int mJobDone = 0;
        public volatile int mJobTotal = 1;

        public UCPagingProcess(bool isFirstPaging, EpubView view, PrefBook pfBk, bool isSinglePage, int nFormWidth, int nFormHeight, int nPageSpace)
        {
            this.IsFirstPaging = isFirstPaging;
            this.View = view;
            this.PfBk = pfBk;
            this.IsSinglePage = isSinglePage;
            this.FormWidth = nFormWidth;
            this.FormHeight = nFormHeight;
            this.PageSpace = nPageSpace;
        }

        /// <summary>
        /// Runs on UCPagingCtrl's worker thread; onChapter is called after each chapter.
        /// </summary>
        public void run(Action onChapter)
        {
            ParaManager paraMgr = ParaManager.getInstance();
            Book bk = this.View.OpenBk;
            List<BookToc> spineList = bk.getSpineTocList();

            this.mJobDone = 0;
            this.mJobTotal = Math.Max(1, this.IsFirstPaging ? spineList.Count * 2 : spineList.Count);

            if (this.IsFirstPaging)
            {
                paraMgr.createCSSParser();
                paraMgr.addSpineToc(spineList);
                paraMgr.addNcxToc(bk.getNcxTocList());
                bk.setTocListOrderIndex();

                foreach (BookToc toc in spineList)
                {
                    new CreateRenderTag().createRenderHtml(toc);
                    this.mJobDone++;
                    onChapter();
                }
            }
            else
            {
                paraMgr.clearRecalcPaging();
            }

            this.View.PageSpace = this.PageSpace;
            Rectangle[] rects = this.View.calcPageRects(this.PfBk, this.IsSinglePage, this.FormWidth, this.FormHeight - ConfigValue.gSystemMenu_Height);

            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                CalcPager pager = new CalcPager();
                int nParaOrderIndex = 0;
                foreach (BookToc toc in spineList)
                {
                    nParaOrderIndex = pager.calcPaging(g, nParaOrderIndex, toc, this.PfBk, rects[0].Width, rects[0].Height);
                    this.mJobDone++;
                    onChapter();
                }
            }

            paraMgr.rebuildRenderPageInfo();
            bk.setPageOrderIndexByNcxtoc();
        }
    }
}
