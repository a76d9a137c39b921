/*
 * Declares an empty class with a parameterless constructor and no state.
 */
namespace BriviVik.Html.Rendering
{
    internal class CSSPool
    {
        public CSSPool()
        {
        }
    }

}
