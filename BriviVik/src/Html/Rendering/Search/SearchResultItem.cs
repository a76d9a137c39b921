/*
 * Holds one search hit: its start and end positions, the matched text, a page order index and two
 * drawing paths. calcRenderPosition has to run after the positions' indexes are set.
 */
using BriviVik.Html.Rendering;

namespace BriviVik.Html.Rendering.Search
{
    public class SearchResultItem
    {
        public int TextData_SearchWordPosS = 0;
        public int TextData_SearchWordPosE = 0;

        public void calcRenderPosition()
        {
            RenderUtility.calcRenderPosition(this);
        }

        public SelectPosition StartPos = new SelectPosition();
        public SelectPosition EndPos = new SelectPosition();
        public string TextData = ""; //해당하는 문자열을 담는다.

        /// <summary>
        /// -1 marks that no page has been set.
        /// </summary>
        public int PageOrderIndex = -1;

        public System.Drawing.Drawing2D.GraphicsPath SelectedGPath = new System.Drawing.Drawing2D.GraphicsPath();
        public System.Drawing.Drawing2D.GraphicsPath SelectedGPath_Thin = new System.Drawing.Drawing2D.GraphicsPath();
    }
}
