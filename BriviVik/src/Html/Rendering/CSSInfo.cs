/*
 * Plain holder for one style: a face name, a relative size defaulting to 1, and three flags,
 * filled either by the initializers or by the five-argument constructor.
 */
namespace BriviVik.Html.Rendering
{
    public class CSSInfo
    {
        public bool IsFB = false;
        public bool IsFU = false;
        public bool IsFS = false;
        public string FF = "";
        public float FS = 1;

        public CSSInfo()
        {
        }

        public CSSInfo(string strFF, float fFS, bool isFB, bool isFU, bool isFS)
        {
            this.FF = strFF;
            this.FS = fFS;
            this.IsFB = isFB;
            this.IsFU = isFU;
            this.IsFS = isFS;
        }
    }
}
