namespace BriviVik.HtmlParser
{
    /// <summary>
    /// TEXT and A both have the value 1, so a TEXT value cannot be told apart from A. Every later
    /// tag is counted up from A, so ABBR is 2 and B is 7.
    /// </summary>
    public enum EmEzHtmlType
    {
        /// <summary>
        /// Inserting or reordering a member shifts the numbers of every tag after it, so any stored
        /// or compared numbers change too.
        /// </summary>
        COMMENT = 0,
        TEXT = 1,
        A = 1,
        ABBR,
        ACRONYM,
        ADDRESS,
        APPLET,
        AREA,
        B,
        BASE,
        BASEFONT,
        BDO,
        BIG,
        BLOCKQUOTE,
        BODY,
        BR,
        BUTTON,
        CAPTION,
        CENTER,
        CITE,
        CODE,
        COL,
        COLGROUP,
        DD,
        DEL,
        DFN,
        DIR,
        DIV,
        DL,
        DT,
        EM,
        FIELDSET,
        FONT,
        FORM,
        FRAME,
        FRAMESET,
        H1,
        H2,
        H3,
        H4,
        H5,
        H6,
        HEAD,
        HR,
        HTML,
        I,
        IFRAME,
        IMG,
        INPUT,
        INS,
        ISINDEX,
        KBD,
        LABEL,
        LEGEND,
        LI,
        LINK,
        MAP,
        MENU,
        META,
        NOFRAMES,
        NOSCRIPT,
        OBJECT,
        OL,
        OPTGROUP,
        OPTION,
        P,
        PARAM,
        PRE,
        Q,
        S,
        SAMP,
        SCRIPT,
        SELECT,
        SMALL,
        SPAN,
        STRIKE,
        STRONG,
        STYLE,
        SUB,
        SUP,
        TABLE,
        TBODY,
        TD,
        TEXTAREA,
        TFOOT,
        TH,
        THEAD,
        TITLE,
        TR,
        TT,
        U,
        UL,
        VAR,
    }

    //종류
    public enum EmEzAttrType
    {
        /// <summary>
        /// Values start at 0 in declaration order, so a new attribute should be added at the end to
        /// keep the existing numbers.
        /// </summary>
        Id,
        Class,
        Src,
        Href,
        Align,
        Color,
        Bold,
        Italic,
        Strike,
        Underline,
        Style,
    }


}
