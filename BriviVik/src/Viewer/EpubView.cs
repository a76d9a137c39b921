/*
 * Draws the current page or page pair into an off-screen bitmap and records each drawn character
 * and image with its rectangle and packed text position, so that mouse points, selections, notes
 * and search marks can be matched to text. drawPage stores the page index and preferences, clears
 * the selection and runs _drawPages. That method lays out every page rectangle line by line,
 * traces notes under the text, then draws the characters. Only measured runs replace DrawnList;
 * virtualDrawPage re-measures for a preview and leaves DrawnList unchanged. resetViewSize must run
 * first, because drawing writes into PageImage. The mouse methods turn points into boundary
 * positions and trace the range between press and pointer into SelectedGPath, which OnPaint fills
 * over the bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Html.Core;
using BriviVik.Html.Rendering;
using BriviVik.Html.Rendering.Search;

namespace BriviVik.Viewer
{
    /// <summary>
    /// The page area of the viewer. It draws one page (two in double-page mode) from ParaManager's
    /// PageInfo/LineInfo into a bitmap, placing every character with the widths and heights that
    /// CalcPager measured, and keeps each drawn character's place so that text selection, notes
    /// and search marks can be traced on the page.
    /// </summary>
    public class EpubView : Panel
    {
        /// <summary>
        /// One drawn character or image with its rectangle on the panel and its text position.
        /// </summary>
        private class DrawnData
        {
            /// <summary>
            /// Starts as (x, 0, w, h) relative to the line start; _layoutPage moves it onto the
            /// panel and stretches it to the full line height, so hit tests and highlight fills
            /// cover the whole line band.
            /// </summary>
            public Rectangle Rect;
            public int ParaIdx;
            public int EleIdx;
            public int DataPos;
            /// <summary>
            /// Packed by PageInfo.calcPostionValue from paragraph, element and character index;
            /// selection, note and search ranges are decided by comparing this number.
            /// </summary>
            public long PosValue;
            /// <summary>
            /// Null for images, so _traceRange adds their rectangle to a path but no text.
            /// </summary>
            public string Text;
            public DataElement Data;
            public Font DataFont;
            public Color DataColor;
            /// <summary>
            /// Drawing is bottom-aligned: glyphs and images are drawn upward from here by
            /// CharHeight, and the memo strip covers the last 3 pixels above it.
            /// </summary>
            public int LineBottom;
            /// <summary>
            /// The glyph's own height, kept apart because Rect.Height is overwritten with the line
            /// height.
            /// </summary>
            public int CharHeight;
        }

        private EpubViewerForm ViewerForm;
        internal Book OpenBk;

        /// <summary>
        /// Null until resetViewSize creates it; each drawing run paints into it.
        /// </summary>
        private Bitmap PageImage;
        private Color PageBgColor = Color.White;

        /// <summary>
        /// Space kept above and below the text of a page; UCPagingProcess hands it over.
        /// </summary>
        internal int PageSpace = 26;

        /// <summary>
        /// Stays -1 until drawPage runs; redrawPage repeats the last drawPage with this value and
        /// CurPref.
        /// </summary>
        private int CurPageOrderIdx = -1;
        private PrefBook CurPref;

        /// <summary>
        /// Swapped for a new list after each measured run, never edited in place; every hit test
        /// reads it.
        /// </summary>
        private List<DrawnData> DrawnList = new List<DrawnData>();
        private SearchResultItem SearchedWord;

        /// <summary>
        /// An alpha of 80 lets the text stay visible under the selection fill.
        /// </summary>
        private static readonly Color SelectionColor = Color.FromArgb(80, 0, 120, 215);
        private static readonly Color SearchedWordColor = Color.Red;

        public GraphicsPath SelectedGPath = new GraphicsPath();
        /// <summary>
        /// The same characters as SelectedGPath, but as 3-pixel strips along each line bottom.
        /// </summary>
        public GraphicsPath SelectedGPath_Thin = new GraphicsPath();
        public SelectPosition CursorDownPosition = new SelectPosition();
        public SelectPosition CursorMovePosition = new SelectPosition();
        public string SelectedText = "";

        public EpubView()
        {
            // The page is composed in PageImage; painting only copies it and adds the selection.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void init(EpubViewerForm form, Book bk)
        {
            this.ViewerForm = form;
            this.OpenBk = bk;
        }

        #region Page geometry

        /// <summary>
        /// The text rectangles of the page(s) in a view of nViewW x nViewH. The paging run and the
        /// drawing both take the page size from here, so what is drawn is what was measured.
        /// </summary>
        internal Rectangle[] calcPageRects(PrefBook pf, bool isSinglePage, int nViewW, int nViewH)
        {
            int nMarginX = pf.getValueContentMargin();
            // PageSpace is taken off the top and the bottom. For example, nViewH 600 gives a
            // height of 548; Math.Max keeps it at 1 or more when the view is shorter than twice
            // the space.
            int nHeight = Math.Max(1, nViewH - this.PageSpace * 2);

            if (isSinglePage)
            {
                return new Rectangle[] { new Rectangle(nMarginX, this.PageSpace, Math.Max(1, nViewW - nMarginX * 2), nHeight) };
            }

            // For example, nViewW 1000 with margin 40 gives nHalf 500, width 420, and pages at x
            // 40 and x 540; an odd width leaves its last pixel unused.
            int nHalf = nViewW / 2;
            int nWidth = Math.Max(1, nHalf - nMarginX * 2);
            return new Rectangle[] {
                new Rectangle(nMarginX, this.PageSpace, nWidth, nHeight),
                new Rectangle(nHalf + nMarginX, this.PageSpace, nWidth, nHeight) };
        }

        public void resetViewSize(int nWidth, int nHeight, Color bgColor)
        {
            this.PageBgColor = bgColor;
            this.BackColor = bgColor;

            if (this.PageImage != null)
            {
                this.PageImage.Dispose();
            }
            this.PageImage = new Bitmap(Math.Max(1, nWidth), Math.Max(1, nHeight));
            using (Graphics g = Graphics.FromImage(this.PageImage))
            {
                g.Clear(bgColor);
            }
            // Drawn positions and the selection belong to the old size, so they are dropped; hit
            // tests find nothing until the next drawPage.
            this.DrawnList.Clear();
            this.initSelectedRegion();
        }

        #endregion

        #region Drawing

        public bool drawPage(int nPageOrderIndex, PrefBook pfBk)
        {
            this.CurPageOrderIdx = nPageOrderIndex;
            this.CurPref = pfBk;
            // The selection path belongs to the previous layout, so it is cleared before the page
            // changes.
            this.initSelectedRegion();

            bool result = this._drawPages(nPageOrderIndex, pfBk, this.PageImage.Width, this.PageImage.Height, true);
            this.Invalidate();
            return result;
        }

        /// <summary>
        /// Preview with other preferences (PrefForm): the current page's lines are drawn with the
        /// given fonts, spacing, margin and colours, each character measured as CalcPager does.
        /// </summary>
        public void virtualDrawPage(int nPageOrderIndex, PrefBook pfBk, int nFormWidth, int nFormHeight)
        {
            // The menu bar height is taken off the form height. isMeasured false makes every
            // character be measured anew with pfBk's fonts, and oversized images shrink to fit.
            this._drawPages(nPageOrderIndex, pfBk, nFormWidth, nFormHeight - ConfigValue.gSystemMenu_Height, false);
        }

        public void redrawPage()
        {
            // Does nothing before the first drawPage, since there is no page or preference yet to
            // repeat.
            if (this.CurPref == null)
            {
                return;
            }
            this.drawPage(this.CurPageOrderIdx, this.CurPref);
        }

        public void resetInvalidate()
        {
            this.Invalidate();
        }

        private bool _drawPages(int nPageOrderIndex, PrefBook pfBk, int nViewW, int nViewH, bool isMeasured)
        {
            ParaManager paraMgr = ParaManager.getInstance();
            Rectangle[] rects = this.calcPageRects(pfBk, pfBk.getValueIsSinglePage(), nViewW, nViewH);
            Color bgColor = pfBk.getValueBgColor();
            Color fontColor = pfBk.getValueFontColor();

            // Built locally and swapped in only on a measured run, so a preview never changes the
            // hit data of the shown page.
            List<DrawnData> drawnList = new List<DrawnData>();
            bool hasPage = false;

            using (Graphics g = Graphics.FromImage(this.PageImage))
            {
                g.Clear(bgColor);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                for (int i = 0; i < rects.Length; i++)
                {
                    // Page i of a pair is nPageOrderIndex + i; a null page leaves its half blank,
                    // and the result is false only when no page of the view exists.
                    PageInfo pgInfo = paraMgr.getPageInfo(nPageOrderIndex + i);
                    if (pgInfo == null)
                    {
                        continue;
                    }
                    hasPage = true;
                    this._layoutPage(g, paraMgr, pgInfo, rects[i], pfBk, fontColor, isMeasured, drawnList);
                }

                if (isMeasured)
                {
                    // Notes are traced before any character is drawn so their fills lie under the
                    // text. This happens only on measured runs, so note paths match the DrawnList
                    // that isSelectedNote hit-tests against.
                    this._traceNotes(g, drawnList);
                }

                // One brush and one pen serve all characters; _drawData recolours them for each
                // entry.
                using (SolidBrush brush = new SolidBrush(fontColor))
                using (Pen pen = new Pen(fontColor))
                {
                    foreach (DrawnData d in drawnList)
                    {
                        this._drawData(g, d, brush, pen);
                    }
                }
            }

            if (isMeasured)
            {
                this.DrawnList = drawnList;
            }
            this.BackColor = bgColor;
            return hasPage;
        }

        /// <summary>
        /// Places the lines of one page from the top of rc down: each line advances by its height
        /// plus the preference's line space, as CalcPager counted it; characters sit side by side
        /// with their measured widths, on the line's bottom.
        /// </summary>
        private void _layoutPage(Graphics g, ParaManager paraMgr, PageInfo pgInfo, Rectangle rc, PrefBook pfBk, Color fontColor, bool isMeasured, List<DrawnData> drawnList)
        {
            FontManager fm = FontManager.getInstance();
            int nLineSpace = pfBk.getValueLineSpace();
            int y = rc.Top;

            foreach (LineInfo line in pgInfo.getLineInfoList())
            {
                // The paragraph is looked up from StartParaIdx only, and every element from
                // StartEleIdx to EndEleIdx is read from it.
                ParaElement para = paraMgr.getRenderParaElement(line.StartParaIdx);
                if (para == null)
                {
                    continue;
                }

                List<DrawnData> lineList = new List<DrawnData>();
                // x is relative to the line start; the left offset is added only once the line's
                // full width is known.
                int x = 0;
                int nLineHeight = 0;

                for (int iData = line.StartEleIdx; iData <= line.EndEleIdx; iData++)
                {
                    DataElement data = para.getData(iData);
                    if (data == null || data.Type == RenderHTMLNodeType.D_NL)
                    {
                        continue;
                    }

                    // Only the line's first element can start part-way through, at StartDataPos;
                    // later elements start at 0.
                    int nStart = (iData == line.StartEleIdx) ? line.StartDataPos : 0;

                    if (data.Type == RenderHTMLNodeType.D_Img)
                    {
                        // The size measured by paging, stored at index 0, is used when present;
                        // otherwise the element's own Width and Height are used.
                        int nW = data.TextDataWidth.Count > 0 ? data.TextDataWidth[0] : data.Width;
                        int nH = data.TextDataHeight.Count > 0 ? data.TextDataHeight[0] : data.Height;
                        // Previews shrink oversized images to fit the page. For example, 800x600
                        // in a 400x500 rectangle gives a ratio of min(0.5, 0.83) = 0.5, so
                        // 400x300. Measured runs keep the paging size.
                        if (!isMeasured && (nW > rc.Width || nH > rc.Height))
                        {
                            float ratio = Math.Min((float)rc.Width / nW, (float)rc.Height / nH);
                            nW = (int)(nW * ratio);
                            nH = (int)(nH * ratio);
                        }
                        if (nW <= 0 || nH <= 0)
                        {
                            continue;
                        }
                        lineList.Add(this._newData(line.StartParaIdx, iData, 0, null, data, null, fontColor, x, nW, nH));
                        x += nW;
                        nLineHeight = Math.Max(nLineHeight, nH);
                        continue;
                    }

                    if (data.TextData == null)
                    {
                        continue;
                    }

                    // EndDataPos is exclusive on the line's last element, and it is clamped to the
                    // text length.
                    int nEnd = (iData == line.EndEleIdx) ? line.EndDataPos : data.TextData.Length;
                    nEnd = Math.Min(nEnd, data.TextData.Length);

                    Font font = fm.getFont(pfBk.getValueFontFaceType(), pfBk.getValueFontFamilyName(), pfBk.getValueFontSize(),
                                           ref data.FF, data.FS, data.IsItalic, data.IsBold);
                    // An empty TxtColor falls back to the preference font colour; otherwise the
                    // CSS colour string is parsed.
                    Color color = data.TxtColor.Equals("") ? fontColor : ColorManager.parseCSSColor(data.TxtColor);

                    for (int nPos = nStart; nPos < nEnd; nPos++)
                    {
                        int nW;
                        int nH;
                        // Widths stored by paging are reused on measured runs; a position past the
                        // stored list is measured here instead.
                        if (isMeasured && nPos < data.TextDataWidth.Count)
                        {
                            nW = data.TextDataWidth[nPos];
                            nH = data.TextDataHeight[nPos];
                        }
                        else
                        {
                            this._measureChar(g, font, data, pfBk, nPos, out nW, out nH);
                        }

                        lineList.Add(this._newData(line.StartParaIdx, iData, nPos, data.TextData[nPos].ToString(), data, font, color, x, nW, nH));
                        x += nW;
                        nLineHeight = Math.Max(nLineHeight, nH);
                    }
                }

                if (isMeasured)
                {
                    // Measured runs take the line height counted by paging, so vertical places
                    // match the page breaks; previews use the tallest element drawn.
                    nLineHeight = line.LineHeight;
                }

                // Centred paragraphs share the free width on both sides; others start at the margin.
                int nLeft = rc.Left;
                if (para.IsAlignCenter && x < rc.Width)
                {
                    nLeft += (rc.Width - x) / 2;
                }

                foreach (DrawnData d in lineList)
                {
                    d.Rect.Offset(nLeft, y);
                    d.LineBottom = y + nLineHeight;
                    // Every entry of the line gets the line height, so a point anywhere in the
                    // line band hits a character.
                    d.Rect.Height = nLineHeight;
                    drawnList.Add(d);
                }

                // The next line starts below this one's height plus the preference line space.
                y += nLineHeight + nLineSpace;
            }
        }

        /// <summary>
        /// Same measure as CalcPager: the typographic width rounded up, and a blank takes half the
        /// width of a full-width glyph.
        /// </summary>
        private void _measureChar(Graphics g, Font font, DataElement data, PrefBook pfBk, int nPos, out int nW, out int nH)
        {
            // A layout width of 100 and GenericTypographic give the glyph width without the
            // default padding.
            SizeF sizef = g.MeasureString(data.TextData[nPos].ToString(), font, 100, StringFormat.GenericTypographic);
            // A zero width, as for a blank, takes half the reference glyph. For example, 13.2
            // becomes (int)14.1 = 14, then 14 / 2 = 7; the cast happens before the halving.
            if (sizef.Width <= 0)
            {
                sizef = g.MeasureString(@"동", font, 100, StringFormat.GenericTypographic);
                nW = (int)(sizef.Width + 0.9f) / 2;
            }
            else
            {
                // Adding 0.9 and truncating rounds up any fraction above 0.1: 7.3 becomes 8, but
                // 7.05 stays 7.
                nW = (int)(sizef.Width + 0.9f);
            }
            // For a blank, sizef was replaced, so the height is the reference glyph's height.
            nH = (int)(sizef.Height + 0.9f);
        }

        private DrawnData _newData(int nParaIdx, int nEleIdx, int nDataPos, string text, DataElement data, Font font, Color color, int x, int w, int h)
        {
            DrawnData d = new DrawnData();
            d.ParaIdx = nParaIdx;
            d.EleIdx = nEleIdx;
            d.DataPos = nDataPos;
            d.PosValue = PageInfo.calcPostionValue(nParaIdx, nEleIdx, nDataPos);
            d.Text = text;
            d.Data = data;
            d.DataFont = font;
            d.DataColor = color;
            // y is 0 here; _layoutPage offsets the rectangle by the line top once the line is
            // placed.
            d.Rect = new Rectangle(x, 0, w, h);
            d.CharHeight = h;
            return d;
        }

        private void _drawData(Graphics g, DrawnData d, SolidBrush brush, Pen pen)
        {
            if (d.Data.Type == RenderHTMLNodeType.D_Img)
            {
                Image img = ImgManager.getInstance().hasImg(d.Data.TextData2);
                // When hasImg returns null nothing is drawn, but the entry still takes its space
                // and can be selected.
                if (img != null)
                {
                    g.DrawImage(img, d.Rect.X, d.LineBottom - d.CharHeight, d.Rect.Width, d.CharHeight);
                }
                return;
            }

            Color color = d.DataColor;
            // The search range is half-open: characters from StartPos up to, but not including,
            // EndPos are drawn red.
            if (this.SearchedWord != null
                && this.SearchedWord.StartPos.PosValue <= d.PosValue && d.PosValue < this.SearchedWord.EndPos.PosValue)
            {
                color = SearchedWordColor;
            }
            brush.Color = color;
            pen.Color = color;

            int nCharH = d.CharHeight;
            // Bottom alignment lets mixed font sizes share a line bottom. For example, a 30-pixel
            // line with a 20-pixel glyph draws the glyph 10 pixels below the line top.
            int nTop = d.LineBottom - nCharH;
            g.DrawString(d.Text, d.DataFont, brush, d.Rect.X, nTop, StringFormat.GenericTypographic);

            if (d.Data.IsUnderLine)
            {
                // The underline sits 1 pixel above the line bottom; the strike runs through the
                // middle of the glyph's own height.
                g.DrawLine(pen, d.Rect.Left, d.LineBottom - 1, d.Rect.Right, d.LineBottom - 1);
            }
            if (d.Data.IsStrike)
            {
                g.DrawLine(pen, d.Rect.Left, nTop + nCharH / 2, d.Rect.Right, nTop + nCharH / 2);
            }
        }

        /// <summary>
        /// Traces every highlight and memo again on the page now drawn (their paths only hold for
        /// one layout) and paints them under the text: a highlight fills its characters, a memo
        /// underlines them.
        /// </summary>
        private void _traceNotes(Graphics g, List<DrawnData> drawnList)
        {
            if (this.OpenBk == null)
            {
                return;
            }

            foreach (NoteAnnotation note in this.OpenBk.getNoteList())
            {
                // Every note's paths are emptied, including notes of other types, so paths left
                // from an earlier page can't be hit-tested here.
                note.SelectedGPath.Reset();
                note.SelectedGPath_Thin.Reset();

                if (note.NoteType != AnnotationType.Highlight && note.NoteType != AnnotationType.Memo)
                {
                    continue;
                }

                // A note with no characters on this page gets empty paths, and filling them paints
                // nothing.
                this._traceRange(drawnList, note.StartPos.PosValue, note.EndPos.PosValue, note.SelectedGPath, note.SelectedGPath_Thin, null);

                using (SolidBrush brush = new SolidBrush(note.SelectedColor))
                {
                    // A highlight fills full line-height boxes; a memo fills only the thin strips
                    // at the line bottom.
                    g.FillPath(brush, note.NoteType == AnnotationType.Highlight ? note.SelectedGPath : note.SelectedGPath_Thin);
                }
            }
        }

        /// <summary>
        /// Adds the characters in [startPos, endPos) to the paths and returns their text.
        /// </summary>
        private string _traceRange(List<DrawnData> drawnList, long startPos, long endPos, GraphicsPath path, GraphicsPath pathThin, System.Text.StringBuilder sbText)
        {
            foreach (DrawnData d in drawnList)
            {
                // Half-open test: a character belongs to the range when startPos <= PosValue <
                // endPos.
                if (d.PosValue < startPos || endPos <= d.PosValue)
                {
                    continue;
                }
                path.AddRectangle(d.Rect);
                // The thin strip is the last 3 pixels above the line bottom, under the character.
                pathThin.AddRectangle(new Rectangle(d.Rect.X, d.LineBottom - 3, d.Rect.Width, 3));
                if (sbText != null && d.Text != null)
                {
                    sbText.Append(d.Text);
                }
            }
            return sbText == null ? "" : sbText.ToString();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.PageImage != null)
            {
                // The page bitmap is copied as it is, and the selection is filled over it.
                e.Graphics.DrawImageUnscaled(this.PageImage, 0, 0);
            }
            else
            {
                e.Graphics.Clear(this.PageBgColor);
            }

            using (SolidBrush brush = new SolidBrush(SelectionColor))
            {
                e.Graphics.FillPath(brush, this.SelectedGPath);
            }
        }

        /// <summary>
        /// Left empty: no separate background is painted before OnPaint draws the page bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #endregion

        #region Search word

        public void setSearchedWord(SearchResultItem srcWord)
        {
            // No redraw here; the mark appears on the next drawPage or redrawPage.
            this.SearchedWord = srcWord;
        }

        public void clearSearchedWord()
        {
            // Skips the redraw when no word is marked.
            if (this.SearchedWord == null)
            {
                return;
            }
            this.SearchedWord = null;
            this.redrawPage();
        }

        #endregion

        #region Selection and notes

        public void initSelectedRegion()
        {
            this.SelectedGPath.Reset();
            this.SelectedGPath_Thin.Reset();
            this.CursorDownPosition = new SelectPosition();
            this.CursorMovePosition = new SelectPosition();
            this.SelectedText = "";
        }

        public void Cursor_MouseClear()
        {
            this.initSelectedRegion();
            this.Invalidate();
        }

        /// <summary>
        /// A press on a character starts a selection drag; the return value says so.
        /// </summary>
        public bool Cursor_MouseLButtonDown(object sender, MouseEventArgs e)
        {
            // A press must fall exactly on a drawn entry to start a selection; a press in the
            // margin or between lines returns false.
            DrawnData d = this._findData(e.X, e.Y, true);
            if (d == null)
            {
                return false;
            }

            this._setPosition(this.CursorDownPosition, d, e.X);
            this.CursorDownPosition.copyPosition(this.CursorMovePosition);
            return true;
        }

        public void Cursor_MouseLButtonMove(object sender, MouseEventArgs e)
        {
            // Movement also accepts the nearest entry in the same line band, so dragging past a
            // line end keeps following; points between lines are ignored.
            DrawnData d = this._findData(e.X, e.Y, false);
            if (d == null)
            {
                return;
            }

            this._setPosition(this.CursorMovePosition, d, e.X);
            this._makeSelection();
            this.Invalidate();
        }

        /// <summary>
        /// True when the drag selected text: the selection menu is then shown at the pointer.
        /// </summary>
        public bool Cursor_MouseLButtonUp(object sender, MouseEventArgs e)
        {
            DrawnData d = this._findData(e.X, e.Y, false);
            if (d != null)
            {
                this._setPosition(this.CursorMovePosition, d, e.X);
            }
            // The range is rebuilt even when the release point misses text, using the last move
            // position.
            this._makeSelection();

            // An empty path means press and release gave the same boundary, so the selection is
            // cleared and no menu is shown.
            if (this.SelectedGPath.PointCount == 0)
            {
                this.Cursor_MouseClear();
                return false;
            }

            this.Invalidate();
            this.ViewerForm.showMenu_Selection(this, e.X, e.Y);
            return true;
        }

        public NoteAnnotation isSelectedNote(int x, int y)
        {
            // Checks the full line-height path of each note, even for memos; the first match in
            // list order is returned when notes overlap.
            foreach (NoteAnnotation note in this.OpenBk.getNoteList())
            {
                if (note.NoteType != AnnotationType.Highlight && note.NoteType != AnnotationType.Memo)
                {
                    continue;
                }
                if (note.SelectedGPath.IsVisible(x, y))
                {
                    return note;
                }
            }
            return null;
        }

        public void addAnnotation(NoteAnnotation note)
        {
            this.OpenBk.addNote(note);
        }

        /// <summary>
        /// A position is a boundary between characters: the left half of a character gives the
        /// boundary before it, the right half the boundary after it.
        /// </summary>
        private void _setPosition(SelectPosition pos, DrawnData d, int x)
        {
            pos.ParaIdx = d.ParaIdx;
            pos.EleIdx = d.EleIdx;
            // For example, a rectangle with left 100 and width 14 has its midpoint at 107: x 106
            // gives DataPos, and x 107 gives DataPos + 1.
            pos.IsLeft_DataPosHalf = x < d.Rect.Left + d.Rect.Width / 2;
            pos.DataPos = pos.IsLeft_DataPosHalf ? d.DataPos : d.DataPos + 1;
            pos.recalcPos();
        }

        private void _makeSelection()
        {
            this.SelectedGPath.Reset();
            this.SelectedGPath_Thin.Reset();

            // Taking min and max lets a drag run backwards as well as forwards.
            long startPos = Math.Min(this.CursorDownPosition.PosValue, this.CursorMovePosition.PosValue);
            long endPos = Math.Max(this.CursorDownPosition.PosValue, this.CursorMovePosition.PosValue);
            // For example, a press on the left half of character 5 gives boundary 5, and a release
            // on the right half of character 7 gives 8, so characters 5 to 7 are selected.
            this.SelectedText = this._traceRange(this.DrawnList, startPos, endPos, this.SelectedGPath, this.SelectedGPath_Thin, new System.Text.StringBuilder());
        }

        /// <summary>
        /// The drawn character under (x, y); unless isExact, the nearest one on that line.
        /// </summary>
        private DrawnData _findData(int x, int y, bool isExact)
        {
            DrawnData nearest = null;
            int nDistance = int.MaxValue;
            foreach (DrawnData d in this.DrawnList)
            {
                // Only entries whose line band contains y are considered; Rect.Bottom is
                // exclusive.
                if (y < d.Rect.Top || d.Rect.Bottom <= y)
                {
                    continue;
                }
                if (d.Rect.Left <= x && x < d.Rect.Right)
                {
                    return d;
                }
                // Distance is measured to the nearer edge. Entries from both pages of a pair share
                // a band and compete, and the first exact hit returns at once.
                int nDist = Math.Min(Math.Abs(x - d.Rect.Left), Math.Abs(x - d.Rect.Right));
                if (nDist < nDistance)
                {
                    nDistance = nDist;
                    nearest = d;
                }
            }
            // An exact search returns null on a miss, even when a character on the line is near.
            return isExact ? null : nearest;
        }

        #endregion
    }
}
