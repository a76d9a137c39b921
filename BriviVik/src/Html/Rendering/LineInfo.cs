/*
 * Describes one laid-out line: its start and end as paragraph, element and character indexes (-1
 * until set), its size and space count, and position values that PageInfo.recalcPageInfo computes
 * from the indexes.
 */
namespace BriviVik.Html.Rendering
{
    public class LineInfo
    {
        public int Dsx = 0;
        public int Dsy = 0;
        public int ParaDivision = 1; //주의 [분할 분할:OrgPara][분할:OrgPara:OrgPara:분할][분할:OrgPara [분할]] 형태의 한계가 있음

        public int StartParaIdx = -1;
        public int StartEleIdx = -1;
        public int StartDataPos = -1;
        public int EndParaIdx = -1;
        public int EndEleIdx = -1;
        public int EndDataPos = -1;
        public int WhiteSpaceCnt = 0;
        public int LineHeight = 0;
        public int LineWidth = 0;

        public long StartPosValue = 0;
        public long EndPosValue = 0;

        public LineInfo()
        {
        }
    }
}
