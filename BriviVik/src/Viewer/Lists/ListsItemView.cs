/*
 * Draws one row of a list panel, either as a table-of-contents heading or as a bookmark entry with
 * a delete icon, a data line, a date line and an optional comment line. One of the init or setData
 * methods has to run before the control paints, because they fill the fields OnPaint reads.
 * initToc switches the row to heading mode, and the nine-argument setData switches it to comment
 * mode. OnPaint picks its layout from those two flags, and getIndex returns the stored position to
 * the caller.
 */
namespace BriviVik.Viewer.Lists
{
    public class ListsItemView : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Set only by initToc; when true, OnPaint draws just the heading text and returns before
        /// any bookmark drawing.
        /// </summary>
        bool m_bToc = false;
        /// <summary>
        /// Set only by the nine-argument setData and never cleared by the other setters, so a row
        /// that once got a comment keeps the three-line layout.
        /// </summary>
        bool m_bComment = false;

        /// <summary>
        /// Left x of every text line, and also the heading's x in table-of-contents mode, where
        /// initToc leaves it at its current value (60 unless set earlier).
        /// </summary>
        int m_nDeletePosRight = 60;

        System.Drawing.Rectangle m_rtView = new System.Drawing.Rectangle(0, 0, 0, 0);

        int m_nWidth = 0;
        /// <summary>
        /// OnPaint places the bottom separator from this stored height, not from the control's
        /// current Height.
        /// </summary>
        int m_nHeight = 0;

        string m_strTocName = "";
        string m_strData = "";
        string m_strDate = "";
        string m_strComment = "";

        int m_nIndex = 0;

        bool m_bDown = false;

        /// <summary>
        /// Sets heading mode; unlike the bookmark setters, it leaves the delete offset, data and
        /// date untouched.
        /// </summary>
        public void initToc(int sx, int sy, int nWidth, int nHeight, int nIndex, string strTocName)
        {
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 219);

            m_bToc = true;
            m_rtView = new System.Drawing.Rectangle(sx, sy, nWidth, nHeight);

            m_nWidth = nWidth;
            m_nHeight = nHeight;

            m_nIndex = nIndex;
            m_strTocName = strTocName;
        }

        /// <summary>
        /// Makes the same assignments as the eight-argument setData; neither one changes m_bToc or
        /// m_bComment.
        /// </summary>
        public void initBookMark(int nDeletePosRight, int sx, int sy, int nWidth, int nHeight, int nIndex, string strData, string strDate)
        {
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 219);

            m_nDeletePosRight = nDeletePosRight;

            m_rtView = new System.Drawing.Rectangle(sx, sy, nWidth, nHeight);

            m_nWidth = nWidth;
            m_nHeight = nHeight;

            m_nIndex = nIndex;

            m_strData = strData;
            m_strDate = strDate;
        }

        public void setData(int nDeletePosRight, int sx, int sy, int nWidth, int nHeight, int nIndex, string strData, string strDate)
        {
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 219);

            m_nDeletePosRight = nDeletePosRight;

            m_rtView = new System.Drawing.Rectangle(sx, sy, nWidth, nHeight);

            m_nWidth = nWidth;
            m_nHeight = nHeight;

            m_nIndex = nIndex;

            m_strData = strData;
            m_strDate = strDate;
        }

        /// <summary>
        /// Also turns on comment mode, which puts the comment between the data and date lines.
        /// </summary>
        public void setData(int nDeletePosRight, int sx, int sy, int nWidth, int nHeight, int nIndex, string strData, string strDate, string strComment)
        {
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 219);

            m_nDeletePosRight = nDeletePosRight;
            m_bComment = true;

            m_rtView = new System.Drawing.Rectangle(sx, sy, nWidth, nHeight);

            m_nWidth = nWidth;
            m_nHeight = nHeight;

            m_nIndex = nIndex;

            m_strData = strData;
            m_strDate = strDate;

            m_strComment = strComment;
        }

        /// <summary>
        /// Returns the index from the last init or setData call, or 0 if none has run.
        /// </summary>
        public int getIndex()
        {
            return m_nIndex;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Calling the base class OnPaint
            base.OnPaint(e);

            System.Drawing.Graphics g = e.Graphics;

            System.Drawing.Font drawFont12 = new System.Drawing.Font("맑은고딕", 14);
            System.Drawing.Font drawFont11 = new System.Drawing.Font("맑은고딕", 12);
            System.Drawing.Font drawFont9 = new System.Drawing.Font("맑은고딕", 10);            
            

            System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);


            // Heading rows draw only the title at y 20 and skip the icon, the text lines and the
            // separator.
            if (m_bToc)
            {
                g.DrawString(m_strTocName, drawFont12, blackBrush, new System.Drawing.Point(m_nDeletePosRight, 20));
                return;
            }
            else
            {
                if (m_bDown)
                {
                    g.FillRectangle(blackBrush, new System.Drawing.Rectangle(0, 0, this.Width, this.Height));
                }
            }

            // The delete icon is fixed at (20, 25), while the text lines start at
            // m_nDeletePosRight to its right.
            g.DrawImage(BriviVik.Properties.Resources.List_Delete, 20, 25);

            // Without a comment, the data goes at y 10 and the date at y 30; with one, the data
            // stays at 10, the comment takes 30 and the date moves down to 50.
            if (m_bComment == false)
            {
                System.Drawing.SolidBrush RedBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                g.DrawString(m_strData, drawFont11, RedBrush, m_nDeletePosRight, 10);
                g.DrawString(m_strDate, drawFont9, RedBrush, m_nDeletePosRight, 30);
            }
            else
            {
                System.Drawing.SolidBrush RedBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                g.DrawString(m_strData, drawFont11, RedBrush, m_nDeletePosRight, 10);
                g.DrawString(m_strComment, drawFont9, RedBrush, m_nDeletePosRight, 30);
                g.DrawString(m_strDate, drawFont9, RedBrush, m_nDeletePosRight, 50);
            }

            // Two-pixel separator from x 20 to the right edge; with m_nHeight 80 it covers rows 78
            // and 79.
            g.FillRectangle(blackBrush, new System.Drawing.Rectangle(20, m_nHeight - 2, Width - 20, 2));
        }
    }
}
