/*
 * Groups the integer and string constants the renderer shares: paragraph type codes, element type
 * codes, resource-string separators and sentinels, and per-paragraph CSS selector names.
 */
namespace BriviVik.Html.Core
{
    public class HtmlConst
    {
        #region 렌더링 Para타입
        /// <summary>
        /// Heading codes 1 to 6 match the heading level, and 7 is a plain paragraph.
        /// </summary>
        public const int RndrType_P_H1 = 1;
        public const int RndrType_P_H2 = 2;
        public const int RndrType_P_H3 = 3;
        public const int RndrType_P_H4 = 4;
        public const int RndrType_P_H5 = 5;
        public const int RndrType_P_H6 = 6;

        public const int RndrType_P_P = 7;
        #endregion
        #region 렌더링 Element타입
        public const int RndrType_E_Txt_NL = 0;
        public const int RndrType_E_Txt = 1;//개행은 텍스트 정보 개행이 로직이소 xml에 텍스트 정보에 무시할 수 있음.
        public const int RndrType_E_Img = 8;
        #endregion
        #region 리소스 구분

        /// <summary>
        /// RscPosNo and RscDataNo share the same character, and RscData_Def and RscData_No share
        /// -1, so code cannot tell either pair apart by value.
        /// </summary>
        public const string RscSeparateOutside = "!";
        public const string RscSeparateInside = "#";
        public const string RscPosNo = "@";
        public const string RscDataNo = "@";
        public const int RscData_Def = -1;
        public const int RscData_No = -1;

        #endregion

        #region RomanCSS  [홀더,, 정의CSS예약어.. 존재 여부에 따라 적용규칙 예외 배제..]
        public const string RomanCSSKey_P = "RoStyleP";
        public const string RomanCSSKey_H1 = "RoStyleH1";
        public const string RomanCSSKey_H2 = "RoStyleH2";
        public const string RomanCSSKey_H3 = "RoStyleH3";
        public const string RomanCSSKey_H4 = "RoStyleH4";
        public const string RomanCSSKey_H5 = "RoStyleH5";
        public const string RomanCSSKey_H6 = "RoStyleH6";

        public const int CSS_PARAGRAPH_GAP = 19;
        #endregion
    }
}
