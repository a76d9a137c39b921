/*
 * A panel that paints itself double-buffered and in full on every resize, to keep redraws from
 * flickering.
 */
using System.Windows.Forms;

namespace BriviVik.UI
{
    /// <summary>
    /// 表示用の枠パネルクラス
    /// </summary>
    public class BackPanel : System.Windows.Forms.Panel
    {
        public BackPanel()
            : base()
        {
            // ちらつきを抑える
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Applies the changed styles to the control.
            this.UpdateStyles();
        }
    }
}
