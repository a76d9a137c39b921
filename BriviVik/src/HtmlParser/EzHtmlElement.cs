/*
 * A node of a simple HTML tree: a node type, attributes kept sorted by EmEzAttrType with one value
 * per type, and a list of child elements. The parameterless constructor leaves Type at its enum
 * default.
 */
using System;
using System.Collections.Generic;

namespace BriviVik.HtmlParser
{
    /// <summary>
    /// Easy Way Html Element
    /// </summary>
    public class EzHtmlElement
    {
        #region Attributes

        private EmEzHtmlType Type; // Ex: eh_tag, eh_text
        private SortedList<EmEzAttrType, string> Attrs = new SortedList<EmEzAttrType, string>();
        private List<EzHtmlElement> Child = new List<EzHtmlElement>();
        #endregion

        #region Constructors
        public EzHtmlElement()
        {
        }
        public EzHtmlElement(EmEzHtmlType type)
        {
            Type = type;
        }

        #endregion
    }
}
