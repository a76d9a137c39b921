using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;
using BriviVik.Shelf;

namespace BriviVik.Tests
{
    /// <summary>
    /// A signed-in reader and bought books registered as ShelfForm.doFileDownload registers them
    /// (on the database StoreServerFixture makes); running a form on a UI thread and answering
    /// the dialogs it opens.
    /// </summary>
    public static class ShelfTestEnv
    {
        /// <summary>What LoginForm does once the store accepted the reader.</summary>
        public static void SignIn(string userId)
        {
            BizMgr.login(null, ReaderManager.getInstance(), ShelfManager.getInstance(), false, userId, "", EmLoginSvcType.Evneren);
        }

        public static Book AddBook(string key, string title, string author, long regTime)
        {
            ReaderManager rm = ReaderManager.getInstance();
            BookPool pool = BookPool.getInstance();
            Book bk = new Book();
            bk.setOwnerId(rm.getUserId());
            bk.setGoodsType(EmGoodsType.ONE_VOLUME);
            bk.setBookKey(key);
            bk.setTitle(title);
            bk.setAuthor(author);
            bk.setBookCode(key);
            pool.addBuyBookItem(bk);

            bk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Ready);
            ImportBook.regMetaBookItem(null, bk, rm.StorageType, regTime, pool, rm.getUserId());
            bk.setBookStatus(EmBookStatus.Book_Metadata_Reg_Done);
            pool.updateDB_BookStatus(null, bk);
            return bk;
        }

        /// <summary>The keys of the books the window shows, in their order.</summary>
        public static List<string> ShownKeys(ShelfForm form)
        {
            return Get<BookViewLatPanel>(form, "BookViewLat").Controls.OfType<BookView>().Select(v => v.Bk.getBookKey()).ToList();
        }

        /// <summary>Runs on a thread of its own, as a UI thread, and rethrows what it threw.</summary>
        public static void RunUi(Action action)
        {
            Exception error = null;
            var t = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception("UI thread: " + error.Message, error);
        }

        /// <summary>Acts on the next open form of type T (a modal dialog) once it is shown.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            OnForm(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next message box and records its text.</summary>
        public static void OnMessageBox(DialogResult answer, Action<string> seen)
        {
            OnForm(f => f.GetType().Name == "MessageBoxForm", f => { seen(TextOf(f)); f.DialogResult = answer; });
        }

        static string TextOf(Control c)
        {
            string s = c.Text;
            foreach (Control child in c.Controls) s += "|" + TextOf(child);
            var field = c.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null) s += "|" + field.GetValue(c);
            return s;
        }

        public static void OnForm(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static void SetText(Form form, string controlName, string text)
        {
            form.Controls.Find(controlName, true)[0].Text = text;
        }

        public static void Click(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
        }
    }
}
