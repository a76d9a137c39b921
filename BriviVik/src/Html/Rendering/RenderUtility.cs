/*
 * Fills a search result's start and end PosValue from their paragraph, element and character
 * indexes, using the same encoding as SelectPosition.recalcPos.
 */
using BriviVik.Html.Rendering.Search;

namespace BriviVik.Html.Rendering
{
    public class RenderUtility
    {
        public static void calcRenderPosition(SearchResultItem item)
        {
            item.StartPos.PosValue = item.StartPos.ParaIdx * 10000000L + item.StartPos.EleIdx * 10000 + item.StartPos.DataPos;
            item.EndPos.PosValue = item.EndPos.ParaIdx * 10000000L + item.EndPos.EleIdx * 10000 + item.EndPos.DataPos;
        }
    }
}
