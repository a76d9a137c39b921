/*
 * Paints one entry of an annotation list: a color marker for highlight or memo notes, the wrapped
 * selected text, an optional divider and comment, a page caption and a bottom rule. The owner
 * calls calcText, and calcCommentText when there is a comment, before the panel paints. Those
 * calls build the text helpers that OnPaint draws with and return the measured heights. OnPaint
 * reuses the stored selected-text height to place the divider and the comment under the text.
 */
using BriviVik.Html.Rendering;
using BriviVik.Mgmt;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BriviVik.Viewer.Lists
{
    public class NoteItemPanel : Panel
    {       
        /// <summary>
        /// Label and table-of-contents index come from the constructor; this class only stores them
        /// and exposes them.
        /// </summary>
        public Label TocTitlePanel;
        public int NcxTocTitleRefIndex = -1;

        public NoteAnnotation NoteItem;
        
        /// <summary>
        /// Set by calcCommentText and chooses the two-block layout in OnPaint.
        /// </summary>
        bool HasComment = false;
        UI.TextRenderHelper TxtRender = null;
        UI.TextRenderHelper CommentTxtRender = null;

        int ContentWidth;
        /// <summary>
        /// Height returned by the selected text's helper; OnPaint uses it to place the divider and
        /// the comment below the text.
        /// </summary>
        int ContentHeight;
        int ContentHeightComment;

        /// <summary>
        /// Builds a new helper on each call, so calling again with another width measures the text
        /// again; the text is passed by ref, so the helper can write back into
        /// NoteItem.SelectedText.
        /// </summary>
        public int calcText(Graphics g, System.Drawing.Font drawFont12, int nContentWidth, int wsWidth, int wsHeight)
        {
            ContentWidth = nContentWidth;
            TxtRender = new UI.TextRenderHelper();
            ContentHeight = TxtRender.init(g, drawFont12, ref NoteItem.SelectedText, nContentWidth, wsWidth, wsHeight);
            return ContentHeight;
        }
        /// <summary>
        /// Also marks the panel as having a comment, and nothing in this class clears that flag
        /// again.
        /// </summary>
        public int calcCommentText(Graphics g, System.Drawing.Font drawFont10, int nContentWidth, int wsWidth, int wsHeight)
        {
            HasComment = true;

            CommentTxtRender = new UI.TextRenderHelper();
            ContentHeightComment = CommentTxtRender.init(g, drawFont10, ref NoteItem.CommentText, nContentWidth, wsWidth, wsHeight);
            return ContentHeightComment;
        }

        public NoteItemPanel(Label lblTocTitlePanel, int nNcxTocTitleRefIndex, NoteAnnotation noteAnnoItem)
        {
            TocTitlePanel = lblTocTitlePanel;
            NcxTocTitleRefIndex = nNcxTocTitleRefIndex;

            NoteItem = noteAnnoItem;

            BackColor = System.Drawing.Color.FromArgb(229, 229, 219);

            // Double-buffered user painting with redraw on resize, so the whole item repaints in
            // one pass when its size changes.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();            
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            System.Drawing.Font drawFont12 = new System.Drawing.Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 12);
            System.Drawing.Font drawFont10 = new System.Drawing.Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10);            

            System.Drawing.SolidBrush redBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.SolidBrush commentBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(112, 112, 112));
            System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(70, 70, 70));

            // Highlights get a 16-pixel dot at (20, 60), and memos get a 16x4 bar at (20, 72) that
            // ends at the same bottom edge, y 76; other types get no marker.
            if (NoteItem.NoteType == AnnotationType.Highlight)
            {
                System.Drawing.Rectangle SmallCircleRect = new System.Drawing.Rectangle(20, 60, 16, 16);
                using (System.Drawing.SolidBrush tempBlackBrush = new System.Drawing.SolidBrush(NoteItem.SelectedColor))
                {
                    g.FillEllipse(tempBlackBrush, SmallCircleRect);
                }
            }
            else if (NoteItem.NoteType == AnnotationType.Memo)
            {                
                System.Drawing.Rectangle SmallCircleRect = new System.Drawing.Rectangle(20, 72, 16, 4);
                using (System.Drawing.SolidBrush tempBlackBrush = new System.Drawing.SolidBrush(NoteItem.SelectedColor))
                {
                    g.FillRectangle(tempBlackBrush, SmallCircleRect);
                }
            }
            
            if (HasComment)
            {
                // The selected text starts at (50, 30) in both layouts.
                TxtRender.draw(g, drawFont12, 50, 30, ref NoteItem.SelectedText);

                // With ContentHeight 40, the one-pixel divider sits at y 80 and the comment starts
                // at y 90; the divider ends 40 pixels before the right edge.
                g.FillRectangle(System.Drawing.Brushes.LightGray, new Rectangle(50, 30 + ContentHeight + 10, Width - 90, 1));

                CommentTxtRender.draw(g, drawFont10, 50, 30 + ContentHeight + 20, ref NoteItem.CommentText);

                // The page caption is one-based, so StartPageOrderIndex 0 prints as page 1, drawn
                // 30 pixels above the bottom.
                g.DrawString(" - " + (NoteItem.StartPageOrderIndex + 1).ToString() + " 페이지", drawFont10, commentBrush, 50, this.Height - 30);
            }
            else
            {
                TxtRender.draw(g, drawFont12, 50, 30, ref NoteItem.SelectedText);

                g.DrawString(" - " + (NoteItem.StartPageOrderIndex + 1).ToString() + " 페이지", drawFont10, commentBrush, 50, this.Height - 30);
            }

            // The rule runs from x 20 to Width - 20 on the second-to-last pixel row.
            g.DrawLine(pen, new Point(20, this.Height - 2), new Point(20 + this.Width - 40, this.Height - 2));

            // Fonts, brushes and the pen are created on each paint and released here.
            drawFont12.Dispose();
            drawFont10.Dispose();
            redBrush.Dispose();
            commentBrush.Dispose();
            blackBrush.Dispose();
            pen.Dispose();
        }
    }
}
