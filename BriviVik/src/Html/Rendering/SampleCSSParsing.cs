/*
 * Declares an empty class that holds no state and has only a parameterless constructor.
 */
namespace BriviVik.Html.Rendering
{
    public class SampleCSSParsing
    {
        public SampleCSSParsing()
        {
        }
    }
}
