/*
 * Exercises notes and search in the EPUB viewer opened by ViewerFixture.Open. Mouse selections
 * become a highlight and a memo, the left corner adds and removes a bookmark, and ListsForm
 * deletes notes. SearchForm results are checked against the pages. The helpers reach private
 * members by reflection: get reads a non-public instance field, call invokes a non-public instance
 * method, and raise calls a control's protected mouse handler. Persistence is checked by reading
 * the book back with reload or by reopening it, so assertions cover both the note list in memory
 * and the database.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using BriviVik.Html.Core;
using BriviVik.Html.Rendering;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Shelf;
using BriviVik.Viewer;
using BriviVik.Viewer.Lists;
using BriviVik.Viewer.Search;
using Xunit;

namespace BriviVik.Tests
{
    /// <summary>
    /// Highlights, memos, bookmarks, the lists window and the book search, through the viewer
    /// window on ViewerFixture's book.
    /// </summary>
    [Collection("viewer")]
    public class NotesTests
    {
        /// <summary>
        /// The shared book and viewer setup from the viewer collection.
        /// </summary>
        readonly ViewerFixture fx;

        public NotesTests(ViewerFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>The same book read back from the database, as the shelf opens it again.</summary>
        static Book reload(Book bk)
        {
            // Only key and owner are set, so all other data comes from the database rather than
            // from the object the viewer changed.
            var again = new Book();
            again.setBookKey(bk.getBookKey());
            again.setOwnerId(bk.getOwnerId());
            BookPool.getInstance().selectDB_BookDatas(null, again);
            return again;
        }

        static T get<T>(object o, string name)
        {
            // Finds only non-public instance fields of the runtime type; GetField with NonPublic
            // does not return private fields declared on a base class.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static void raise(Control c, string method, MouseEventArgs e)
        {
            // Filtering on the parameter type picks the MouseEventArgs overload, such as
            // OnMouseDown(MouseEventArgs).
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null).Invoke(c, new object[] { e });
        }

        /// <summary>Drags with the left button along the first line of the page shown.</summary>
        static string selectFirstLine(EpubViewerForm viewer, Book bk, int nPage)
        {
            var view = (EpubView)viewer.Controls.Find("ViewerPanel", true)[0];
            // x is 2 pixels past the content margin, so the press falls inside the text area.
            int x = bk.getPref().getValueContentMargin() + 2;
            // y is 26 plus half the first line's height on page nPage; a 20-pixel line gives 26 +
            // 10 = 36, the middle of that line.
            int y = 26 + ParaManager.getInstance().getPageInfo(nPage).getLineInfoList()[0].LineHeight / 2;
            raise(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            // Dragging to 5 pixels short of the right edge spans the whole first line.
            raise(view, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, view.Width - 5, y, 0));
            raise(view, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, view.Width - 5, y, 0));
            return view.SelectedText;
        }

        [Fact]
        public void HighlightAndMemo_OnAMouseSelection_AreStoredListedAndDrawnAfterReopening()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            Assert.Equal(ViewerFixture.Chapter1, selectFirstLine(viewer, bk, 0));
            // The highlight is made from the selection that selectFirstLine left in the view.
            call(viewer, "ContextBaseMenu_HighlightPanel_Click", null, EventArgs.Empty);

            viewer.movePage(1);
            Assert.Equal("둘째 장입니다.", selectFirstLine(viewer, bk, 1));
            // The memo dialog is answered in advance because ContextBaseMenu_MemoPanel_Click opens
            // it modally.
            ShelfTestEnv.OnDialog<MemoForms>(f =>
            {
                ShelfTestEnv.SetText(f, "MemoTextBox", "둘째 장의 메모");
                ShelfTestEnv.Click(f, "SaveBtn");
            });
            call(viewer, "ContextBaseMenu_MemoPanel_Click", null, EventArgs.Empty);

            var lists = new ListsForm(viewer, 0, 0, 1024, 768, bk);
            lists.Show();
            Control.ControlCollection rows = get<FlowLayoutPanel>(lists, "ListsItemPanel2").Controls;
            // Each note row sits under a label with its chapter title, and the labels come in
            // chapter order.
            Assert.Equal(new[] { "Chapter 1", "Chapter 2" }, rows.OfType<Label>().Select(l => l.Text));
            Assert.Equal(new[] { ViewerFixture.Chapter1, "둘째 장입니다." }, rows.OfType<NoteItemPanel>().Select(p => p.NoteItem.SelectedText));
            lists.Close();
            viewer.Close();

            var again = new Book();
            again.setBookKey(bk.getBookKey());
            again.setOwnerId(bk.getOwnerId());
            viewer = fx.Open(again, false);
            try
            {
                NoteAnnotation highlight = again.getNoteList().Single(n => n.NoteType == AnnotationType.Highlight);
                NoteAnnotation memo = again.getNoteList().Single(n => n.NoteType == AnnotationType.Memo);
                Assert.Equal(ViewerFixture.Chapter1, highlight.SelectedText);
                Assert.Equal("둘째 장의 메모", memo.CommentText);
                Assert.Equal("Chapter 2", memo.mTocTitle);
                // The memo keeps the default color of a new Memo annotation; ARGB values are
                // compared because Color equality also compares how the color was named.
                Assert.Equal(new NoteAnnotation(AnnotationType.Memo).SelectedColor.ToArgb(), memo.SelectedColor.ToArgb());
                // The book reopens on page 1, where the memo's underline is traced again.
                Assert.Equal(1, get<int>(viewer, "CurPageOrderIdx"));
                // The thin path has points only once the memo's underline has been traced on the
                // page shown.
                Assert.True(memo.SelectedGPath_Thin.PointCount > 0);
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void BookmarkCorner_AddsAndRemovesABookmarkOnThePage()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            try
            {
                // Page index 2 lies in Chapter 3, which the bookmark's title must match.
                viewer.movePage(2);
                call(viewer, "BkPanel_Left_Click", null, EventArgs.Empty);
                NoteAnnotation mark = reload(bk).getNoteList().Single();
                Assert.Equal(AnnotationType.Bookmark, mark.NoteType);
                Assert.Equal("Chapter 3", mark.mTocTitle);
                Assert.True(get<bool>(viewer, "IsBkmarkLeft"));

                // A second click on the same corner removes the mark from the book and from the
                // database.
                call(viewer, "BkPanel_Left_Click", null, EventArgs.Empty);
                Assert.Empty(bk.getNoteList());
                Assert.Empty(reload(bk).getNoteList());
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void TrashIconInTheList_DeletesTheNoteAndItsChapterHeading()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            try
            {
                // A bookmark on the first page gives the list one note row and its chapter
                // heading.
                call(viewer, "BkPanel_Left_Click", null, EventArgs.Empty);
                var lists = new ListsForm(viewer, 0, 0, 1024, 768, bk);
                lists.Show();
                var rows = get<FlowLayoutPanel>(lists, "ListsItemPanel2");
                Control trash = rows.Controls.OfType<NoteItemPanel>().Single().Controls.Find("btn_Delete", false)[0];
                call(lists, "btn_Delete_MouseClick", trash, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));

                // No controls at all means the chapter label went with the note row.
                Assert.Equal(0, rows.Controls.Count);
                Assert.Empty(bk.getNoteList());
                Assert.Empty(reload(bk).getNoteList());
                lists.Close();
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void BookSearch_ListsEveryHitWithItsPage_AndAClickShowsThatPage()
        {
            var bk = new Book();
            var viewer = fx.Open(bk, true);
            try
            {
                // "문장" is once in chapter 1 and once in each of the long chapter's 150 paragraphs.
                var search = new SearchForm(viewer, true, "문장", 0, 0, 1024, 768);
                search.Show();
                var rows = get<FlowLayoutPanel>(search, "ListsItemPanel2");
                var sw = Stopwatch.StartNew();
                // Pumps the message loop for up to 30 seconds until the first result row appears.
                while (rows.Controls.Count == 0 && sw.ElapsedMilliseconds < 30000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                var paraMgr = ParaManager.getInstance();
                var hits = paraMgr.getSearchResultList();
                // One hit in chapter 1 plus 150 in the long chapter gives 151; the first is on
                // page 0.
                Assert.Equal(151, hits.Count);
                Assert.Equal(0, hits[0].PageOrderIndex);
                foreach (var hit in hits)
                {
                    PageInfo page = paraMgr.getPageInfo(hit.PageOrderIndex);
                    // Each hit's start must lie within its page, whose end position is exclusive.
                    Assert.InRange(hit.StartPos.PosValue, page.StartPosValue, page.EndPosValue - 1);
                }
                // Only 50 of the 151 hits get a row.
                Assert.Equal(50, rows.Controls.Count);

                var last = (SearchResultItemView)rows.Controls[49];
                // The 50th row lies beyond page 2, so clicking it must really move the viewer.
                Assert.True(last.SearchItem.PageOrderIndex > 2);
                call(search, "SearchResultItemView_MouseClick", last, EventArgs.Empty);
                Assert.Equal(last.SearchItem.PageOrderIndex, get<int>(viewer, "CurPageOrderIdx"));
                // The viewer panel keeps the clicked result itself as the word to mark.
                Assert.Same(last.SearchItem, get<object>(viewer.Controls.Find("ViewerPanel", true)[0], "SearchedWord"));
                Assert.True(search.IsDisposed);
            }
            finally
            {
                viewer.Close();
            }
        }
    }
}
