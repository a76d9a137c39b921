using System.Drawing;
using System.IO;
using System.Linq;
using BriviVik.Html.Core;
using BriviVik.Html.Rendering;
using BriviVik.Mgmt.Books;
using BriviVik.Shelf;
using BriviVik.Viewer;
using Xunit;

namespace BriviVik.Tests
{
    [Collection("Program")]
    public class LayoutTests
    {
        [Fact]
        public void ChapterIsLaidOutIntoPagesWithCssBoldAndCentre()
        {
            ProgramStart.Start("layout");
            string text = string.Concat(Enumerable.Repeat("<p>가나다라 마바사 아자차카 타파하 abc def ghi.</p>", 40));
            string file = TestEpub.Write(Path.Combine(TestUtil.NewTempDir("layout"), "l.epub"), "Layout",
                "h1 { text-align: center }\n.note { font-weight: bold; text-align: center }",
                "<h1>Title</h1><p class=\"note\">Centred bold</p>" + text);
            var bk = new Book();
            bk.setBookKey("L1");
            ImportBook.unzipFolder(file, bk.getEpubFileSecurityLocation(), "", false);
            bk.addTocSpine(1, "ch1", "OEBPS/ch1.xhtml", "");

            // The viewer's paging run: a clean ParaManager, the chapter parsed, then paged.
            var pm = ParaManager.getInstance();
            pm.createCSSParser();
            pm.clear();
            pm.createCSSParser();
            pm.addSpineToc(bk.getSpineTocList());
            pm.addNcxToc(bk.getNcxTocList());
            bk.setTocListOrderIndex();
            BookToc toc = bk.getSpineTocList()[0];
            new CreateRenderTag().createRenderHtml(toc);
            using (var bmp = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bmp))
            {
                new CalcPager().calcPaging(g, 0, toc, new PrefBook(), 400, 300);
            }
            pm.rebuildRenderPageInfo();

            Assert.Equal(42, pm.getRenderParaTotalSize());
            ParaElement h1 = pm.getRenderParaElement(0), note = pm.getRenderParaElement(1), p = pm.getRenderParaElement(2);
            Assert.True(h1.IsAlignCenter);
            Assert.True(note.IsAlignCenter && note.IsBold && note.getData(0).IsBold);
            Assert.False(p.IsAlignCenter || p.IsBold || p.getData(0).IsBold);

            int pages = pm.getRenderPageTotalSize();
            Assert.True(pages > 1);
            Assert.Equal(0, pm.getPageInfo(0).StartParaIdx);
            Assert.Equal(41, pm.getPageInfo(pages - 1).EndParaIdx);
        }

        [Fact]
        public void BundledFacesDrawText()
        {
            // A manager of its own: the shared one keeps whatever font folder it was first given.
            ProgramStart.Start("fonts");
            FontManager fm = new FontManager();
            fm.init();
            foreach (int face in new[] { Mgmt.ConfigValue.gPrefBook_ContentFormat_Custom_Myoungjo, Mgmt.ConfigValue.gPrefBook_ContentFormat_Custom_Gothic })
            {
                string ff = "";
                using (var bmp = new Bitmap(200, 60))
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.DrawString("가나다 abc", fm.getFont(face, "", 15, ref ff, 1, false, false), Brushes.Black, 5, 5);
                    bool inked = false;
                    for (int x = 0; x < 200 && !inked; x++)
                        for (int y = 0; y < 60 && !inked; y++)
                            inked = bmp.GetPixel(x, y).R < 128;
                    Assert.True(inked, "face " + face + " drew nothing");
                }
            }
        }
    }
}
