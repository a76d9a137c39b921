/*
 * Paints a fixed-layout detail card for one Book: the title centered across the top, the cover at
 * the left, and the author, publisher and publication date at the right. OnPaint does all of the
 * drawing. It asks the Book to load its cover when none is held yet. When still no cover exists,
 * it draws the title in the cover area instead.
 */
using System.Windows.Forms;
using System.Drawing;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt;

namespace BriviVik.Viewer.Lists
{
    public class BookInfoView : Panel
    {
        private Book m_BookItem;

        public BookInfoView(Book bookItem)
        {
            m_BookItem = bookItem;

            this.BackColor = Color.FromArgb(229, 229, 219);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            SolidBrush bChar = new SolidBrush(Color.Black);

            // Both fonts take their family name from ConfigValue on every paint, so a change there
            // shows at the next repaint.
            string sFontFamilyName = ConfigValue.gPrefBook_FontFace_FamilyName_Base;

            Font fontBFT12 = new Font(sFontFamilyName, 12);

            StringFormat strFormatCenter = new StringFormat();
            strFormatCenter.Alignment = StringAlignment.Center;
            strFormatCenter.LineAlignment = StringAlignment.Center;

            // The title box runs from x 15 to 388 and is 30 pixels tall, with the text centered
            // both ways inside it.
            g.DrawString(m_BookItem.getTitle(), fontBFT12, Brushes.Black, new RectangleF(15, 0, 373, 30), strFormatCenter);

            fontBFT12.Dispose();
            fontBFT12 = new Font(sFontFamilyName, 10);

            // loadCover is called only while m_bitmapCover is null, and the check after it decides
            // between the cover image and the text fallback.
            if (m_BookItem.m_bitmapCover == null)
            {
                m_BookItem.loadCover();
            }

            if (m_BookItem.m_bitmapCover != null)
            {
                // Backslashes in BkThumbPath are swapped for the platform separator so the path
                // resolves where that differs. The image is scaled into a 158 by 227 box at (25,
                // 45) and disposed right after drawing.
                Image image = Image.FromFile(m_BookItem.BkThumbPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));

                g.DrawImage(image, 25, 45, 158, 227);

                image.Dispose();
            }
            else
            {
                StringFormat strFormatCenter2 = new StringFormat();
                strFormatCenter2.Alignment = StringAlignment.Center;

                g.DrawString(m_BookItem.getTitle(), fontBFT12, Brushes.Black, new RectangleF(40, 60, 128, 50), strFormatCenter2);
            }

            g.DrawString("저  자 : ", fontBFT12, bChar, 198, 60);
            g.DrawString(m_BookItem.getAuthor(), fontBFT12, bChar, new Rectangle(248, 60, 140, 58));

            g.DrawString("출판사 : ", fontBFT12, bChar, 198, 120);
            g.DrawString(m_BookItem.getPubliser(), fontBFT12, bChar, new Rectangle(248, 120, 140, 58));

            g.DrawString("출판일 : " + m_BookItem.mPubDate, fontBFT12, bChar, new Rectangle(198, 180, 190, 28));

            fontBFT12.Dispose();
        }
    }
}
