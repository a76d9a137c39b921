using System;

namespace BriviVik.Html.Core
{
    /// <summary>
    /// Img Data Element
    /// 
    /// <br/>
    /// </summary>
    public class ImgDataElement : DataElement
    {
        #region Contructors
        /// <summary>
        /// 생성자
        /// </summary>
        public ImgDataElement()
            : base()
        {
        }
        /// <summary>
        /// Sets the node type directly instead of passing it to a base constructor.
        /// </summary>
        public ImgDataElement(RenderHTMLNodeType type)
        {
            Type = type;
        }
        #endregion

        #region Attributes
        /// <summary>
        /// -1 marks a size that could not be determined, as the inline notes say.
        /// </summary>
        private int Width = -1; // 실패시 -1
        private int Height = -1; // 실패시 -1
        #endregion

    }
}
