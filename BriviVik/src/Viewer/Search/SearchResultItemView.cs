using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BriviVik.UI;
using BriviVik.Mgmt;
using BriviVik.Html.Rendering.Search;

namespace BriviVik.Viewer.Search
{
  public class SearchResultItemView : Panel
  {
    TextRenderHelper TxtRender;

    int ContentWidth;
    int ContentHeight;

    public SearchResultItem SearchItem;

    public SearchResultItemView(SearchResultItem searchItem)
    {
      SearchItem = searchItem;

      this.BackColor = Color.White;

      // Custom painting with double buffering lets OnPaint draw the whole item in one pass, and
      // ResizeRedraw repaints it after every size change.
      this.SetStyle(ControlStyles.UserPaint |
        ControlStyles.ResizeRedraw |
        ControlStyles.AllPaintingInWmPaint |
        ControlStyles.DoubleBuffer, true);

      this.UpdateStyles();
    }

    /// <summary>
    /// Must run before the first paint, because OnPaint uses the TxtRender and ContentHeight set
    /// here. It returns the text height that TextRenderHelper.init reports for the given content
    /// width.
    /// </summary>
    public int calcText(Graphics g, Font drawFont12, int nContentWidth, int wsWidth, int wsHeight)
    {
      ContentWidth = nContentWidth;

      TxtRender = new TextRenderHelper();
      ContentHeight = TxtRender.init(g, drawFont12, ref SearchItem.TextData, nContentWidth, wsWidth, wsHeight);

      return ContentHeight;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      Graphics g = e.Graphics;

      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      g.CompositingQuality = CompositingQuality.HighQuality;
      g.SmoothingMode = SmoothingMode.AntiAlias;
      g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

      Font drawFont12 = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 12);
      Font drawFont10 = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10);
      SolidBrush brHighLight = new SolidBrush(Color.Red);
      SolidBrush brPageInfoText = new SolidBrush(Color.FromArgb(112, 112, 112));
      SolidBrush brTextContent = new SolidBrush(Color.Black);

      // The text block starts at (20, 20). The search word start and end positions are passed with
      // the red brush.
      TxtRender.draw(g, drawFont12, 20, 20,
        ref SearchItem.TextData,
        brTextContent, SearchItem.TextData_SearchWordPosS, SearchItem.TextData_SearchWordPosE, brHighLight);

      // The page label sits 10 px below the text, at y = 30 + ContentHeight; for a height of 60 it
      // is drawn at y = 90. PageOrderIndex counts from zero, so index 0 shows page 1.
      g.DrawString(" - " + (SearchItem.PageOrderIndex + 1).ToString() + " 페이지", drawFont10, brPageInfoText, 20, 20 + ContentHeight + 10);
      // A one-pixel gray line runs along the panel's second-to-last row with a 10 px margin on
      // each side; for a width of 300 it spans x = 10 to 290.
      g.FillRectangle(new SolidBrush(Color.FromArgb(112, 112, 112)), new Rectangle(10, this.Height - 2, this.Width - 20, 1));

      // Fonts and brushes are created on every paint and released here once drawing ends.
      drawFont12.Dispose();
      drawFont10.Dispose();
      brHighLight.Dispose();
      brPageInfoText.Dispose();
      brTextContent.Dispose();
    }
  }
}
