/*
 * A Label that carries a navigation index; its text is either the index itself or a caller-given
 * string.
 */
using System;
using System.Windows.Forms;

namespace BriviVik.Shelf
{
    /// <summary>
    /// ナビゲーション用のLabelクラス
    /// </summary>
    public class MyPaperNavigationLabel : System.Windows.Forms.Label
    {
        public int nIndex;

        public MyPaperNavigationLabel(int nIndex)
            : base()
        {
            this.Text = nIndex.ToString();
            this.nIndex = nIndex;
        }

        /// <summary>
        /// Here the index and the shown text are independent.
        /// </summary>
        public MyPaperNavigationLabel(int nIndex, String strNavi)
        {
            this.nIndex = nIndex;
            this.Text = strNavi;
        }
    }
}
