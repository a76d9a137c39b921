/*
 * Records which span of rendered text one page covers, as start and end indexes plus combined
 * position values, and keeps the page's lines. After lines are added, recalcPageInfo takes the
 * page bounds from the first and last line and fills in every line's position values.
 * getPgSumaryText walks those lines through the shared ParaManager to build a short text preview.
 */
using System;
using System.Collections.Generic;

namespace BriviVik.Html.Rendering
{
    #region PageInfo

    public class PageInfo
    {
        /// <summary>
        /// Packs a position into one ordered number: paragraph times 10,000,000, plus element times
        /// 10,000, plus character, so (3, 2, 15) gives 30,020,015. Ordering by this value matches
        /// index ordering only while elements stay below 1000 and characters below 10,000.
        /// </summary>
        public static long calcPostionValue(int nParaIdx, int nEleIdx, int nDataPos)
        {
            return nParaIdx * 10000000L + nEleIdx * 10000 + nDataPos;
        }

        public long StartPosValue = -1;
        public long EndPosValue = -1;

        public int StartParaIdx = -1;
        public int StartEleIdx = -1;
        public int StartDataPos = -1;

        public int EndParaIdx = -1;
        public int EndEleIdx = -1;
        public int EndDataPos = -1;

        public List<LineInfo> LineInfoList = new List<LineInfo>(); 

        public PageInfo()
        {

        }

        public List<LineInfo> getLineInfoList()
        {
            return LineInfoList;
        }

        /// <summary>
        /// startInfo and endInfo store the given values as they are; nothing checks that posValue
        /// agrees with the indexes.
        /// </summary>
        public void startInfo(int paraIndex, int eleIndex, int charIndex, long posValue)
        {
            StartParaIdx = paraIndex;
            StartEleIdx = eleIndex;
            StartDataPos = charIndex;
            StartPosValue = posValue;
        }

        public void endInfo(int paraIndex, int eleIndex, int charIndex, long posValue)
        {
            EndParaIdx = paraIndex;
            EndEleIdx = eleIndex;
            EndDataPos = charIndex;
            EndPosValue = posValue;
        }

        public void addLineInfo(LineInfo line)
        {
            LineInfoList.Add(line);
        }

        public void recalcPageInfo()
        {
            // An empty line list makes the first index throw; the exception is swallowed and the
            // page keeps its previous values.
            try
            {
                LineInfo firstLn = LineInfoList[0];
                StartParaIdx = firstLn.StartParaIdx;
                StartEleIdx = firstLn.StartEleIdx;
                StartDataPos = firstLn.StartDataPos;

                LineInfo lastLn = LineInfoList[LineInfoList.Count - 1];
                EndParaIdx = lastLn.EndParaIdx;
                EndEleIdx = lastLn.EndEleIdx;
                EndDataPos = lastLn.EndDataPos;

                foreach (LineInfo item in LineInfoList)
                {
                    // This is the same encoding as calcPostionValue written out inline, so a
                    // change to one has to be mirrored in the other.
                    item.StartPosValue = item.StartParaIdx * 10000000L + item.StartEleIdx * 10000 + item.StartDataPos;
                    item.EndPosValue = item.EndParaIdx * 10000000L + item.EndEleIdx * 10000 + item.EndDataPos;
                }


                StartPosValue = LineInfoList[0].StartPosValue;
                EndPosValue = LineInfoList[LineInfoList.Count - 1].EndPosValue;
            }
            catch (Exception)
            { }

        }

        public void getPageStartPosInfo(SelectPosition pos)
        {
            // Copies only the start indexes and value; the target's IsLeft_DataPosHalf is left as
            // it was.
            pos.ParaIdx = StartParaIdx;
            pos.EleIdx = StartEleIdx;
            pos.DataPos = StartDataPos;
            pos.PosValue = StartPosValue;
        }

        public String getPgSumaryText()
        {
            string strSum = "";

            Core.ParaManager pManager = Core.ParaManager.getInstance();
            foreach (LineInfo ln in this.LineInfoList)
            {
                // The same StartEleIdx to EndEleIdx range is applied to each paragraph the line
                // spans.
                for (int iPara = ln.StartParaIdx; iPara <= ln.EndParaIdx; iPara++)
                {
                    Core.ParaElement pEle = pManager.getRenderParaElement(iPara);
                    if(pEle!=null)
                    {
                        for (int iData = ln.StartEleIdx; iData <= ln.EndEleIdx; iData++)
                        {
                            Core.DataElement dEle = pEle.getData(iData);
                            if(dEle!=null)
                            {
                                if (dEle.getRenderType() == Core.RenderHTMLNodeType.D_Txt)
                                {
                                    int startPos = 0;
                                    // Text is cut from StartDataPos in the line's first element to
                                    // EndDataPos in its last; elements in between contribute their
                                    // whole TextData.
                                    if (iData == ln.StartEleIdx)
                                    {
                                        startPos = ln.StartDataPos;
                                    }
                                    else
                                    {
                                        startPos = 0;
                                    }

                                    int endPos = 0;
                                    if(iData == ln.EndEleIdx)
                                    {
                                        endPos = ln.EndDataPos;
                                    }
                                    else
                                    {
                                        endPos = dEle.TextData.Length;
                                    }

                                    strSum += dEle.TextData.Substring(startPos, endPos - startPos);
                                    // The check runs after appending, so the result can exceed 100
                                    // characters: 95 gathered plus a 30-character piece returns
                                    // 125.
                                    if(strSum.Length>100)
                                    {
                                        return strSum;
                                    }
                                }
                                else if (dEle.getRenderType() == Core.RenderHTMLNodeType.D_Img)
                                {
                                    // Images add a fixed placeholder string instead of text; other
                                    // render types add nothing.
                                    strSum += " 이미지데이터 ";
                                }
                            }

                            
                            
                        }
                    }
                    
                }
            }
            // Reached when every line is walked without passing 100 characters; an empty line list
            // gives an empty string.
            return strSum;
        }
    }
    #endregion
}
