using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BriviVik.Viewer.ContextMenu
{
    /// <summary>
    /// Colour swatch of a menu row: a filled circle in the colour of the note (or of the note
    /// about to be made). The viewer sets the colour with changeColor before it shows the menu.
    /// </summary>
    public class NoteColorPanel : Panel
    {
        private Color mColor = Color.Purple;

        public NoteColorPanel()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }

        public void changeColor(Color color)
        {
            mColor = color;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush br = new SolidBrush(mColor))
            {
                e.Graphics.FillEllipse(br, 1, 1, this.Width - 3, this.Height - 3);
            }
            e.Graphics.DrawEllipse(Pens.Gray, 1, 1, this.Width - 3, this.Height - 3);
        }
    }
}
