/*
 * A Panel that paints itself double-buffered and redraws whole on resize, to avoid flicker.
 */
using System.Windows.Forms;

namespace BriviVik.Shelf
{
    /// <summary>
    /// 表示用の行パネルクラス
    /// </summary>
    public class LinePanel : System.Windows.Forms.Panel
    {
        public LinePanel()
        {
            // ちらつきを抑える
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }
    }
}
