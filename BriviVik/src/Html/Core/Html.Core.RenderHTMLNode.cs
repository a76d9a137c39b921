/*
 * Render node kinds; the P_ members match the HTML block tags p, h1 to h6, ol, ul, dl and hr.
 */
using BriviVik.HtmlParser;
using BriviVik.Mgmt;

namespace BriviVik.Html.Core
{
    public enum RenderHTMLNodeType
    {
        PG_Break,
        P_P,
        P_H1,
        P_H2,
        P_H3,
        P_H4,
        P_H5,
        P_H6,
        P_OL,
        P_UL,
        P_DL,
        P_HR,
        D_Txt,
        D_Img,
        D_NL,
    }

}
