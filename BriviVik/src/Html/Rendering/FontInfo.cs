
/*
 * Carries the style of one paragraph: flags, face, color, alignment, a relative size FS and a PS
 * factor. The node-type constructor calls setBaseStyle, which picks FS and PS for each heading
 * level and turns bold on for headings. Other fields keep their initializers.
 */
namespace BriviVik.Html.Rendering
{
    public class FontInfo
    {
        public bool IsFB = false;
        public bool IsFU = false;
        public bool IsFS = false;
        public bool IsFI = false;
        public string FF = "";
        public float FS = 1;
        public string FC = "";

        public float PS = 1;
        public string Align = "";
        public float BaseFontSize = 12;

        public FontInfo()
        {

        }

        public FontInfo(Html.Core.RenderHTMLNodeType nodeType)
        {
            setBaseStyle(nodeType);
        }

        public void setBaseStyle(Html.Core.RenderHTMLNodeType nodeType)
        {
            // FS multiplies a base size: H1's 2 on a base of 12 gives 24 points in
            // FontManager.getFont. The default case matches P_P.
            switch (nodeType)
            {
                case Html.Core.RenderHTMLNodeType.P_P:
                    FS = 1;
                    PS = 0.761f;
                    break;
                case Html.Core.RenderHTMLNodeType.P_H1:
                    FS = 2;
                    // Only the heading cases set IsFB; P_P and the default leave it unchanged, so
                    // an instance reused after a heading stays bold.
                    IsFB = true;
                    PS = 0.5f;
                    break;
                case Html.Core.RenderHTMLNodeType.P_H2:
                    FS = 1.5f;
                    IsFB = true;
                    PS = 0.62f;
                    break;
                case Html.Core.RenderHTMLNodeType.P_H3:
                    FS = 1.25f;
                    IsFB = true;
                    PS = 0.7488f;
                    break;
                case Html.Core.RenderHTMLNodeType.P_H4:
                    FS = 1;
                    IsFB = true;
                    PS = 1.01f;
                    break;
                case Html.Core.RenderHTMLNodeType.P_H5:
                    FS = 0.83f;
                    IsFB = true;
                    PS = 1.304f;
                    break;
                case Html.Core.RenderHTMLNodeType.P_H6:
                    FS = 0.67f;
                    IsFB = true;
                    PS = 1.665f;
                    break;
                default:
                    FS = 1;
                    PS = 0.761f;
                    break;
            }
        }
    }
}
