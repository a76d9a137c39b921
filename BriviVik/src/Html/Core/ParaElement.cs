/*
 * Holds one paragraph (P or Div) for rendering: its node type, style flags, colour and decoration
 * strings, and an ordered list of the data elements inside it. Data elements are added only
 * through create, which builds each one and appends it, so list order is creation order; the
 * getters read that same list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace BriviVik.Html.Core
{
    /// <summary>
    /// Paragraph Element
    /// 
    /// P, Div
    /// <br/>
    /// </summary>
    public class ParaElement
    {
        #region Attributes
        public RenderHTMLNodeType Type = RenderHTMLNodeType.P_P;
        public bool IsAlignCenter = false;
        public bool IsItalic = false;
        public bool IsBold = false;
        public List<DataElement> DataList = new List<DataElement>();

        public string TxtColor = ""; // Color
        public string TxtDeco = ""; // Decoration
        #endregion

        #region Contructors
        /// <summary>
        /// 생성자
        /// </summary>
        public ParaElement(RenderHTMLNodeType type)
        {
            Type = type;
        }
        #endregion

        #region Methods
        public RenderHTMLNodeType getRenderType()
        {
            return this.Type;
        }       

        /// <summary>
        /// DataEle Object를 생성한다.
        /// </summary>
        /// <param name="rndrPType"></param>
        /// <returns></returns>
        public DataElement create(RenderHTMLNodeType rndrPType)
        {
            DataElement pEle = new DataElement(rndrPType);

            // Appends before returning, so the caller gets the same instance that is now stored at
            // index getDataSize() - 1 and can fill it in afterwards.
            DataList.Add(pEle);
            
            return pEle;
        }

       
        /// <summary>
        /// Data List Count
        /// </summary>
        /// <returns></returns>
        public int getDataSize()
        {
            return this.DataList.Count;
        }
        public List<DataElement> getDataEleList()
        {
            return this.DataList;
        }
        public DataElement getData(int idx)
        {
            // An index below 0 or at or beyond DataList.Count makes the list indexer throw; the
            // catch swallows that and the method returns null instead, so callers must check for
            // null.
            try
            {
                return this.DataList[idx];
            }
            catch
            {

            }
            return null;
        }
        #endregion





    }
}
