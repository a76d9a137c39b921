using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;

namespace BriviVik.Shelf
{
    /// <summary>
    /// One book in ShelfForm's book area: the cover in its shadow, the title and author under it,
    /// the selection check box in the shelf's edit mode, and the download mark on the buy list.
    /// Size: ConfigValue.BkViewWidth x BkViewHeight (10 + shadow + 70 for the text).
    /// </summary>
    public class BookView : System.Windows.Forms.Panel
    {
        public Book Bk;

        /// <summary>
        /// true on the shelf tab, false on the buy list.
        /// </summary>
        private bool IsShelf;

        private string TitleLine1 = "";
        private string TitleLine2 = "";

        public BookView(Book bk, bool isShelf)
        {
            this.Bk = bk;
            this.IsShelf = isShelf;

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Splits the title into at most two lines of the view's width, the second cut with "...".
        /// Runs before Size is set, so it measures against ConfigValue.BkViewWidth.
        /// </summary>
        public void calcTitle()
        {
            string title = Bk.getTitle() == null ? "" : Bk.getTitle();
            int width = ConfigValue.BkViewWidth;

            TitleLine1 = title;
            TitleLine2 = "";

            using (Font font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 9F))
            {
                int len = title.Length;
                while (len > 1 && TextRenderer.MeasureText(title.Substring(0, len), font).Width > width)
                {
                    len--;
                }
                if (len >= title.Length)
                {
                    return;
                }

                TitleLine1 = title.Substring(0, len);
                string rest = title.Substring(len).Trim();
                if (TextRenderer.MeasureText(rest, font).Width > width)
                {
                    while (rest.Length > 1 && TextRenderer.MeasureText(rest + "...", font).Width > width)
                    {
                        rest = rest.Substring(0, rest.Length - 1);
                    }
                    rest += "...";
                }
                TitleLine2 = rest;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            int shadowW = ConfigValue.BkThumShdowWidth;
            int shadowH = ConfigValue.BkThumShdowHeight;
            int coverX = (shadowW - ConfigValue.BkThumWidth) / 2;
            int coverY = 10 + (shadowH - ConfigValue.BkThumHeight) / 2;
            Rectangle coverRect = new Rectangle(coverX, coverY, ConfigValue.BkThumWidth, ConfigValue.BkThumHeight);

            g.DrawImage(global::BriviVik.Properties.Resources.book_cover_shadow, 0, 10, shadowW, shadowH);

            using (Font font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 9F))
            {
                Image cover = Bk.getCover();
                if (cover != null)
                {
                    g.DrawImage(cover, coverRect);
                }
                else
                {
                    // No cover file yet: a white page with the title on it.
                    g.FillRectangle(Brushes.White, coverRect);
                    g.DrawRectangle(Pens.LightGray, coverRect);
                    StringFormat sfCenter = new StringFormat();
                    sfCenter.Alignment = StringAlignment.Center;
                    sfCenter.LineAlignment = StringAlignment.Center;
                    g.DrawString(Bk.getTitle(), font, Brushes.Black, coverRect, sfCenter);
                }

                int textY = 10 + shadowH + 4;
                g.DrawString(TitleLine1, font, Brushes.Black, 0, textY);
                g.DrawString(TitleLine2, font, Brushes.Black, 0, textY + 16);
                g.DrawString(Bk.getAuthor(), font, Brushes.Gray, new RectangleF(0, textY + 34, ConfigValue.BkViewWidth, 16));
            }

            if (IsShelf)
            {
                if (ReaderManager.getInstance().isEditMode())
                {
                    Image check = Bk.mUxSeletedStatus ? global::BriviVik.Properties.Resources.Ctrl_Check_On : global::BriviVik.Properties.Resources.Ctrl_Check_Off;
                    g.DrawImage(check, coverRect.Right - 20, coverRect.Top + 4, 16, 16);
                }
            }
            else if (Bk.getBookStatus() != EmBookStatus.Book_File_Reged)
            {
                // On the buy list a book not yet on this PC shows the download mark.
                Image download = global::BriviVik.Properties.Resources.book_download;
                g.DrawImage(download, coverRect.Right - 28, coverRect.Bottom - 28, 24, 24);
            }
        }
    }
}
