/*
 * Draws one list row on a flat background: a black first line, an optional blue second line, a
 * small gray date and a gray separator rule. OnPaint picks the layout by whether mData2 is empty.
 * With one text line, the rule ends at y 42. With two lines, it ends at y 62.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace BriviVik.Viewer.Lists
{
    public class ItemPanel : Panel
    {
        public int m_nIndex;

        private string mData1 = "가나다라마바사아자차카타파하가나다라마바사아자";
        private string mData2 = "";
        private string mDate = "2012년 02월 11일 03:55:00";
        private Font font12 = new Font("Malgun Gothic", 10, FontStyle.Regular);
        private Font font10 = new Font("Malgun Gothic", 8, FontStyle.Regular);

        public ItemPanel(int nIndex, string data1, string date)
        {
            m_nIndex = nIndex;

            mData1 = data1;
            mDate = date;

            this.BackColor = Color.FromArgb(229, 229, 219);

            // Double-buffered user painting keeps the row from flickering, and ResizeRedraw
            // repaints the whole row whenever its size changes. UpdateStyles applies these flags
            // at once.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        public ItemPanel(int nIndex, string data1, string data2, string date)
        {
            m_nIndex = nIndex;

            mData1 = data1;
            // Only this constructor shortens its text. For example, a 30-character value keeps its
            // first 22 characters plus "...", 25 characters in all. The three-argument constructor
            // leaves mData1 uncut and mData2 at its empty initial value.
            if (mData1.Length > 22)
            {
                mData1 = mData1.Substring(0, 22) + "...";
            }

            mData2 = data2;
            if (mData2.Length > 22)
            {
                mData2 = mData2.Substring(0, 22) + "...";
            }

            mDate = date;

            this.BackColor = Color.FromArgb(229, 229, 219);

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            // An empty mData2 selects the one-line layout, with the date at y 20 and the rule at y
            // 40. Otherwise the second line sits at y 22, which pushes the date down to y 40 and
            // the rule to y 60.
            if (mData2.Equals(""))
            {
                g.DrawString(mData1, font12, Brushes.Black, new RectangleF(64, 4, 324, 17));
                g.DrawString(mDate, font10, Brushes.LightGray, new RectangleF(64, 20, 324, 17));

                g.FillRectangle(Brushes.LightGray, new Rectangle(15, 40, 388, 2));
                return;
            }
            else
            {
                g.DrawString(mData1, font12, Brushes.Black, new RectangleF(64, 4, 324, 17));
                g.DrawString(mData2, font12, Brushes.Blue, new RectangleF(64, 22, 324, 17));
                g.DrawString(mDate, font10, Brushes.LightGray, new RectangleF(64, 40, 324, 17));

                g.FillRectangle(Brushes.LightGray, new Rectangle(15, 60, 388, 2));
                return;
            }
        }
    }
}
