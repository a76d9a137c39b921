/*
 * Lays out one spine's paragraphs into lines and pages. Each text character is measured with GDI+,
 * and each image's size is scaled to fit the content area. A line is closed when the next item
 * would pass the content width, and a page is closed when the next line would pass the content
 * height. Finished PageInfo objects are appended to the BookToc. The open line (lineInfo), the
 * open page (newPage) and the running width and height carry over from element to element and from
 * paragraph to paragraph. Per-character sizes are written into each DataElement, and the wrap
 * logic reads them back later in the same pass.
 */
using System;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt;
using System.Drawing;
using BriviVik.Html.Core;
using BriviVik.Viewer;

namespace BriviVik.Html.Rendering
{
    public class CalcPager
    {
        //=======================================//
        private BookToc SpineToc;
        /// <summary>
        /// calcPaging overwrites both fields on every call, so an instance keeps the book and
        /// preferences of its most recent call.
        /// </summary>
        private PrefBook PrefBk;
        //=======================================//


        //=======================================//
        public int calcPaging(
            Graphics g,
            int nParaOrderIndex,
            BookToc spineToc,
            PrefBook prefBk,
            int nContentWidth,
            int nContentHeight)
        {
            // The fields are assigned before anything else because the rest of the method reads
            // the book and preferences through them.
            this.SpineToc = spineToc;
            this.PrefBk = prefBk;

            ParaManager mgr = ParaManager.getInstance();
            PageManager pm = PageManager.getInstance();

            FontManager fm = FontManager.getInstance();
            // ws caches the width and height of a whitespace character per key. It persists across
            // calls and across books, so a space is measured at most once per key.
            WhiteSpaceSizeMgr ws = WhiteSpaceSizeMgr.getInstance();

            // This spacing is added to the running page height after each line that is placed on a
            // page.
            int nLineSpace = PrefBk.getValueLineSpace();
            int nParaSize = SpineToc.getParaSize();

            // The page is created lazily at the first paragraph. With zero paragraphs it stays
            // null and the final flush adds no page.
            PageInfo newPage = null;

            // A null lineInfo means no line is open, so the next element opens one.
            LineInfo lineInfo = null;
            int nDataWidth = 0;
            int nDataHeight = 0;
            int nLineWidth = 0;
            int nPageHeight = 0;
            int nLineHeight = 0;


            int nLoopPara;
            ParaElement para;
            int nLoopData;
            int nDataSize;
            DataElement data;
            Font font = null;
            string whiteSpaceKey;
            //1 string 문자 
            int nStrLen;
            int nLoopStr;
            SizeF sizef;

            // The caller's starting index is advanced once per paragraph. Line start and end
            // positions therefore use a paragraph order that continues across spines rather than
            // the local loop index.
            int nParaOrderIdx = nParaOrderIndex;

            for (nLoopPara = 0; nLoopPara < nParaSize; nLoopPara++)
            {
                para = SpineToc.getPara(nLoopPara);

                if (newPage == null)
                {
                    newPage = new PageInfo();
                }//end if

                nDataSize = para.getDataSize();
                for (
                    nLoopData = 0;
                    nLoopData < nDataSize;
                    nLoopData++)
                {
                    data = para.getData(nLoopData);

                    //============================================//
                    if (lineInfo == null)
                    {
                        // A freshly opened line already spans position 0 to 1 of the current
                        // element, so it covers that element's first character or its image.
                        lineInfo = new LineInfo();
                        lineInfo.StartParaIdx = nParaOrderIdx;
                        lineInfo.StartEleIdx = nLoopData;
                        lineInfo.StartDataPos = 0;

                        lineInfo.EndParaIdx = nParaOrderIdx;
                        lineInfo.EndEleIdx = nLoopData;
                        lineInfo.EndDataPos = 1;

                        nLineWidth = 0;
                        nLineHeight = 0;

                    }//end if
                    //============================================//


                    if (data.Type == RenderHTMLNodeType.D_Txt)
                    {
                        // The font combines the book-wide face, family and size preferences with
                        // the element's own face, size, italic and bold. data.FF is passed by ref,
                        // so getFont may write back to it.
                        font = fm.getFont(
                            PrefBk.getValueFontFaceType(),
                            PrefBk.getValueFontFamilyName(),
                            PrefBk.getValueFontSize(),
                            ref data.FF,
                            data.FS,
                            data.IsItalic,
                            data.IsBold);

                        // The key depends on the preferred font size, so a change of font size
                        // leads to a fresh whitespace measurement.
                        whiteSpaceKey = data.makeWhiteSpaceSizeKey(PrefBk.getValueFontSize());

                        nStrLen = data.TextData.Length;
                        for (nLoopStr = 0; nLoopStr < nStrLen; nLoopStr++)
                        {
                            // Characters are measured one at a time with a layout width of 100 and
                            // GenericTypographic. With that format a lone space measures zero
                            // width, which is why a width of zero or less is treated as whitespace
                            // below.
                            sizef = g.MeasureString(data.TextData[nLoopStr].ToString(), font, 100, StringFormat.GenericTypographic);

                            if (sizef.Width <= 0)
                            {
                                // Counts the whitespace characters in the current line.
                                lineInfo.WhiteSpaceCnt++;

                                Size s = ws.getSize(whiteSpaceKey);
                                // A cache miss returns a zero size. The width of a fixed wide
                                // glyph is then measured and halved to give the space width. For
                                // example, a glyph measuring 15.3 by 20.5 gives (int)16.2 = 16,
                                // halved to 8, and a height of (int)21.4 = 21.
                                if (s.Width == 0)
                                {
                                    sizef = g.MeasureString(@"동", font, 100, StringFormat.GenericTypographic);
                                    // Adding 0.9 and truncating rounds up any fraction above 0.1:
                                    // 12.2 becomes 13, while 12.05 stays 12.
                                    nDataWidth = (int)(sizef.Width + 0.9f);
                                    nDataWidth /= 2;
                                    nDataHeight = (int)(sizef.Height + 0.9f);

                                    ws.addSize(whiteSpaceKey, nDataWidth, nDataHeight);
                                }
                                else
                                {
                                    nDataWidth = s.Width;
                                    nDataHeight = s.Height;
                                }
                            }
                            else
                            {
                                nDataWidth = (int)(sizef.Width + 0.9f);
                                nDataHeight = (int)(sizef.Height + 0.9f);
                            }//end if

                             //============================================//
                             //============================================//
                            data.TextDataWidth.Add(nDataWidth);
                            // One width and one height are appended per character, in order, so
                            // list index nLoopStr matches the character index. The trailing-space
                            // trim below reads data.TextDataWidth[nLoopStr - 1], which relies on
                            // the lists holding no earlier entries for this element.
                            data.TextDataHeight.Add(nDataHeight);

                            // The line height follows the tallest character placed on the line so
                            // far.
                            nLineHeight = nDataHeight > nLineHeight ? nDataHeight : nLineHeight;

                            // The test is strict. With a content width of 300 and a line width of
                            // 290, a 10-pixel character gives 300, which is not less than 300, so
                            // the line breaks.
                            if (nLineWidth + nDataWidth < nContentWidth)
                            {
                                nLineWidth += nDataWidth;

                                lineInfo.EndParaIdx = nParaOrderIdx;
                                lineInfo.EndEleIdx = nLoopData;
                                lineInfo.EndDataPos = nLoopStr + 1;
                                lineInfo.LineWidth = nLineWidth;

                                lineInfo.LineHeight = nLineHeight;
                            }//end if
                            else if (data.TextData[nLoopStr].ToString().Equals(" "))
                            {
                                nLineWidth += nDataWidth;

                                lineInfo.EndParaIdx = nParaOrderIdx;
                                lineInfo.EndEleIdx = nLoopData;
                                lineInfo.EndDataPos = nLoopStr + 1;
                                lineInfo.LineWidth = nLineWidth;

                                lineInfo.LineHeight = nLineHeight;
                            }
                            else
                            {
                                // 라인간격을 첫라인의 높이 기준으로 한다.
                                // 그러다보니 다음 라인에 큰 글씨가 있으면 글씨가 줄간격에 하고 겹쳐서 문제가 된다.
                                // 그래서 그걸 방지하기 위해 강제로 라인높이를 현재 width로 한다.
                                //
                                // 그러나 또 문제가 발생되는 상황이 있다..
                                // 글씨가 겹치지 않도록 조정하고 보니 이번에는 글자크기 차이가 있는경우에 
                                // 위에 라인간에 큰 차이가 발생되는 애들도 있다..
                                // 
                                nLineHeight = nDataHeight;

                                // The page-break test uses the height of the character that caused
                                // the wrap, not the finished line's tallest height. If it fails,
                                // the finished line becomes the first line of a new page, and the
                                // page height restarts at that line's height plus spacing.
                                if (nPageHeight + nLineHeight > nContentHeight)
                                {
                                    lineInfo.LineWidth = nLineWidth;

                                    // Every page is passed through recalcPageInfo before it is
                                    // handed to SpineToc.addPage.
                                    newPage.recalcPageInfo();
                                    SpineToc.addPage(newPage);
                                    newPage = new PageInfo();

                                    newPage.addLineInfo(lineInfo);

                                    //시작행 위치
                                    nPageHeight = lineInfo.LineHeight;
                                    nPageHeight += nLineSpace;

                                }
                                else
                                {
                                    // When the character before the break is a space, its stored
                                    // width is removed from the finished line's width. For
                                    // example, a line width of 280 with a trailing space of 8 is
                                    // recorded as 272. At index 0 there is no earlier character in
                                    // this element, so no trim is made.
                                    if (nLoopStr == 0)
                                    {
                                        lineInfo.LineWidth = nLineWidth;
                                    }
                                    else
                                    {
                                        if (data.TextData[nLoopStr - 1].ToString().Equals(" "))
                                        {
                                            int nTmpDataW = data.TextDataWidth[nLoopStr - 1];
                                            lineInfo.LineWidth = nLineWidth - nTmpDataW;
                                        }
                                        else
                                        {
                                            lineInfo.LineWidth = nLineWidth;
                                        }//end if
                                    }//end

                                    newPage.addLineInfo(lineInfo);

                                    //시작행 위치
                                    nPageHeight += nLineHeight;
                                    nPageHeight += nLineSpace;

                                }//end if

                                // The width and height are set again after the new line is built;
                                // the values that remain are the breaking character's size.
                                nLineHeight = 0;
                                nLineWidth = nDataWidth;

                                //==========================================//                                    

                                lineInfo = new LineInfo();
                                // Every line that starts through wrapping is given division 2,
                                // whether it wrapped inside a page or across a page.
                                lineInfo.ParaDivision = 2;
                                lineInfo.StartParaIdx = nParaOrderIdx;
                                lineInfo.StartEleIdx = nLoopData;
                                // The new line starts at the character that did not fit, so that
                                // character is carried to the next line and not dropped.
                                lineInfo.StartDataPos = nLoopStr;

                                lineInfo.EndParaIdx = nParaOrderIdx;
                                lineInfo.EndEleIdx = nLoopData;
                                lineInfo.EndDataPos = nLoopStr + 1;

                                lineInfo.LineHeight = nDataHeight;

                                
                                nLineWidth = nDataWidth;
                                nLineHeight = nDataHeight;

                            }//end if

                        }//next
                    }//else if
                    else if (data.Type == RenderHTMLNodeType.D_Img)
                    {
                        int nTmpWidth = data.Width;
                        int nTmpHeight = data.Height;

                        // An image is scaled only when it is wider or taller than the content
                        // area; smaller images keep their own size.
                        if (nTmpWidth > nContentWidth || nTmpHeight > nContentHeight)
                        {                            
                            int nOutWidth = nContentWidth;
                            int nOutHeight = nContentHeight;
                            float fOutW = 0;
                            float fOutH = 0;

                            int nBoardW = nOutWidth;
                            int nBoardH = nOutHeight;
                            float fImgW = nTmpWidth;
                            float fImgH = nTmpHeight;

                            float m_fDefRatio = 0;
                            // Both ratios are percentages, and the smaller one is applied to both
                            // sides to keep the aspect ratio. For example, a 600x400 image in a
                            // 300x500 area gives W = 50 and H = 125. Choosing 50 yields 300x200.
                            float fRatioW =(float) 100 * nBoardW / fImgW;
                            float fRatioH =(float) 100 * nBoardH / fImgH;

                            if (fRatioW <= 1 && fRatioH <= 1)
                            {
                                fOutW = fImgW;
                                fOutH = fImgH;
                            }
                            else
                            {
                                if (fRatioW <= fRatioH)
                                {
                                    m_fDefRatio = fRatioW;
                                }
                                else
                                {
                                    m_fDefRatio = fRatioH;
                                }
                                fOutW = (m_fDefRatio * fImgW) / (float)100;
                                fOutH = (m_fDefRatio * fImgH) / (float)100;
                            }//end if

                            // Truncation to int can make the scaled size a pixel smaller than the
                            // exact value.
                            nTmpWidth = (int)fOutW;
                            nTmpHeight = (int)fOutH;
                        }

                        nDataWidth = nTmpWidth;
                        nDataHeight = nTmpHeight;

                        // An image records a single width and height entry because it counts as
                        // one unit.
                        data.TextDataWidth.Add(nDataWidth);
                        data.TextDataHeight.Add(nDataHeight);

                        nLineHeight = nDataHeight > nLineHeight ? nDataHeight : nLineHeight;

                        // Images use <= where text uses <, so an image that exactly fills the
                        // remaining width stays on the line.
                        if (nLineWidth + nDataWidth <= nContentWidth)
                        {
                            nLineWidth += nDataWidth;

                            lineInfo.EndParaIdx = nParaOrderIdx;
                            lineInfo.EndEleIdx = nLoopData;
                            // An EndDataPos of 1 marks the whole image as placed.
                            lineInfo.EndDataPos = 1;
                            lineInfo.LineWidth = nLineWidth;

                            lineInfo.LineHeight = nLineHeight;
                            
                        }//end if
                        else
                        {
                            // An image wrap follows the same page test as text, but no
                            // trailing-space trim is made.
                            nLineHeight = nDataHeight;

                            if (nPageHeight + nLineHeight > nContentHeight)
                            {
                                lineInfo.LineWidth = nLineWidth;

                                newPage.recalcPageInfo();
                                SpineToc.addPage(newPage);
                                newPage = new PageInfo();

                                newPage.addLineInfo(lineInfo);

                                //시작행 위치
                                nPageHeight = lineInfo.LineHeight;
                                nPageHeight += nLineSpace;

                            }
                            else
                            {
                                lineInfo.LineWidth = nLineWidth;

                                newPage.addLineInfo(lineInfo);

                                //시작행 위치
                                nPageHeight += nLineHeight;
                                nPageHeight += nLineSpace;

                            }//end if

                            nLineHeight = 0;
                            nLineWidth = nDataWidth;

                            //==========================================//                                    

                            lineInfo = new LineInfo();
                            // The wrapped line opens with the image as its whole content,
                            // positions 0 to 1.
                            lineInfo.ParaDivision = 2;
                            lineInfo.StartParaIdx = nParaOrderIdx;
                            lineInfo.StartEleIdx = nLoopData;
                            lineInfo.StartDataPos = 0;

                            lineInfo.EndParaIdx = nParaOrderIdx;
                            lineInfo.EndEleIdx = nLoopData;
                            lineInfo.EndDataPos = 1;

                            lineInfo.LineHeight = nDataHeight;                            

                            nLineWidth = nDataWidth;
                            nLineHeight = nDataHeight;

                        }//end if

                    }
                    else if (data.Type == RenderHTMLNodeType.D_NL)
                    {                                   
                        //==========================================================//
                        // <br> 도 한줄을 가지고 있다
                        nPageHeight += nLineHeight;
                        // A line break closes the current line and adds its height and spacing to
                        // the page first. The line is opened at the top of the element loop, so
                        // lineInfo is not null here.
                        nPageHeight += nLineSpace;

                        lineInfo.ParaDivision = 3;

                        // Unlike a text wrap, the closing line stays on the current page even when
                        // it overflows. Only after that is the page closed.
                        if (nPageHeight > nContentHeight)
                        {
                            lineInfo.LineWidth = nLineWidth;

                            newPage.addLineInfo(lineInfo);

                            newPage.recalcPageInfo();
                            SpineToc.addPage(newPage);
                            newPage = new PageInfo();

                            //페이지 종료라인으로 새로운 페이지 만들기
                            newPage.StartParaIdx = -1;
                            newPage.StartEleIdx = -1;
                            newPage.StartDataPos = -1;

                            lineInfo = null;
                            // The page height restarts at 0 because the line-break line stayed on
                            // the previous page.
                            nPageHeight = 0;

                        }
                        else
                        {
                            newPage.addLineInfo(lineInfo);
                        }//end if

                        // Clearing the line makes the next element, or the next paragraph, open a
                        // new one and reset the running width and height.
                        lineInfo = null;
                        //==========================================================//

                        continue;
                    }//end if
                }//next


                // ------------------------------------------------------//
                // 문단이 끝나서 빠져나가는 경우에도 행이 넘어가면 
                // 문단간 마진을 체크해서 페이지를 넘기는 작업을 한다.
                // 일단 최종적으로 가지고 잇다가 다음문단에서 페이지를 넘겨주는 작업 처리
                // ------------------------------------------------------//
                if (lineInfo != null)
                {
                    
                    // The end of a paragraph always closes its open line, in one of three ways. If
                    // the line plus spacing fits, it joins the page. If it does not fit but the
                    // line alone does, it joins the page, the page closes, and the height restarts
                    // at 0. If the line alone overflows, the page closes without it and the line
                    // starts the new page. With a content height of 800, a line of 30 and spacing
                    // of 15: a page height of 760 gives 805 > 800 but 790 ≤ 800, so the line
                    // stays; a page height of 780 moves the line.
                    if (nPageHeight + nLineHeight + nLineSpace > nContentHeight)
                    {
                        nPageHeight += nLineHeight;
                        if (nPageHeight > nContentHeight)
                        {
                            newPage.recalcPageInfo();
                            SpineToc.addPage(newPage);

                            lineInfo.ParaDivision = 3;   //0:일반, 1:문서의 맨앞, 2:페이지의 맨앞, 3: 문서의 맨뒤,4:페이지의 맨뒤, <br> 1pp 일경우
                            lineInfo.LineWidth = nLineWidth;

                            newPage = new PageInfo();
                            newPage.addLineInfo(lineInfo);

                            nPageHeight = nLineHeight + nLineSpace;
                        }
                        else
                        {
                            lineInfo.ParaDivision = 3;   //0:일반, 1:문서의 맨앞, 2:페이지의 맨앞, 3: 문서의 맨뒤,4:페이지의 맨뒤, <br> 1pp 일경우
                            lineInfo.LineWidth = nLineWidth;

                            //현재 페이지를 나누고 
                            newPage.addLineInfo(lineInfo);

                            //페이지를 넘기자
                            newPage.recalcPageInfo();
                            SpineToc.addPage(newPage);

                            newPage = new PageInfo();
                            nPageHeight = 0;
                        }//end if
                    }
                    else
                    {
                        nPageHeight += nLineHeight;
                        nPageHeight += nLineSpace;

                        lineInfo.ParaDivision = 3;   //0:일반, 1:문서의 맨앞, 2:페이지의 맨앞, 3: 문서의 맨뒤,4:페이지의 맨뒤, <br> 1pp 일경우
                        lineInfo.LineWidth = nLineWidth;

                        newPage.addLineInfo(lineInfo);

                    }//end if

                    // The open line is cleared so the next paragraph always begins on a new line.
                    lineInfo = null;
                }//end if
                // ------------------------------------------------------//

                nParaOrderIdx++;
            }//next

            // The last open page is flushed even when it holds no lines, for example after the
            // second end-of-paragraph case has just opened a fresh page.
            if (newPage != null)
            {
                newPage.recalcPageInfo();
                SpineToc.addPage(newPage);
            }//end if


            // Returns the order index after the last paragraph; starting at 10 with 5 paragraphs
            // gives 15. The next spine can continue numbering from that value.
            return nParaOrderIdx;

        }//end calcPaging()

    }//end class CalcPager
}
