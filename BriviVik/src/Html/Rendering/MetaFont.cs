/*
 * Holds one Font object with its face name, relative size and style flags; the class itself links
 * none of these fields.
 */
using System.Drawing;

namespace BriviVik.Html.Rendering
{
    //font 하나만.
    public class MetaFont
    {

        public Font font = null;
        public bool IsFB = false;
        public bool IsFU = false;
        public bool IsFS = false;
        public bool IsFI = false;
        public string FF = "";
        public float FS = 1;

        public MetaFont()
        {

        }
    }
}
