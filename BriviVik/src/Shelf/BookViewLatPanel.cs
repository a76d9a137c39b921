using System.Windows.Forms;

namespace BriviVik.Shelf
{
    /// <summary>
    /// The book area of ShelfForm: BookViews flow left to right and wrap, and it scrolls.
    /// </summary>
    public class BookViewLatPanel : System.Windows.Forms.FlowLayoutPanel
    {
        public BookViewLatPanel()
            : base()
        {
            // Same styles as BackPanel and LinePanel, to keep the book area from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }
    }
}
