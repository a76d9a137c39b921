/*
 * Tests of the program's start: the intro's version check and the update it offers, the version
 * info dialog, the editions' paths and databases, and how Program.Main handles store and editor
 * links. All of them share one StoreServerFixture through the "store" collection, and the assembly
 * turns off parallel test runs. Several tests change static settings (the app version code, the
 * service edition, the paths from ConfigPath.initPath) and put them back in a finally block. Work
 * that needs a window runs through RunUi on an STA thread of its own, with OnForm or OnDialog set
 * up beforehand to answer the windows it opens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriviVik.DB;
using BriviVik.Intro;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Preference;
using BriviVik.Shelf;
using BriviVik.Shelf.VersionInfo;
using BriviVik.Viewer;
using Xunit;
using static BriviVik.Tests.ShelfTestEnv;

namespace BriviVik.Tests
{
    // The start: intro's version check and the update, version info, the editions (preference
    // form, editors' list), store and editor links.
    [Collection("store")]
    public class StartTests
    {
        /// <summary>
        /// The shared store; only the link test uses it directly, to record a purchase and an OTP
        /// before the program asks for them.
        /// </summary>
        readonly StoreServerFixture store;

        public StartTests(StoreServerFixture fixture)
        {
            store = fixture;
        }

        // Shows the intro until its version check has closed it or asks about an update.
        static IntroForm RunIntro()
        {
            // Each run builds a new intro, so every version check starts fresh.
            var intro = new IntroForm();
            intro.Show();
            // Polls at most 300 times with 20 ms pauses, about 6 seconds. It stops once the intro
            // has hidden itself or shows UpdateBtn, and otherwise returns anyway, so the caller's
            // asserts report a timeout.
            for (int i = 0; i < 300 && intro.Visible && !intro.Controls["UpdateBtn"].Visible; i++)
            {
                // Pumps this thread's window messages so the shown intro can act and change its
                // visibility.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return intro;
        }

        [Fact]
        public void Intro_offers_the_update_when_the_store_has_a_newer_version_else_goes_to_the_shelf()
        {
            // The version code is static and shared by all tests, so it is restored in finally
            // even when an assert fails.
            int ownVersion = ConfigValue.gAppVersionCode;
            try
            {
                // The stub announces 31 as the current and the forced version.
                IntroForm intro = RunIntro();
                Assert.False(intro.Visible);
                Assert.Equal(0, intro.IsAppUpdate);

                // 30 is below the announced 31, so the next intro offers the update instead of
                // closing.
                ConfigValue.gAppVersionCode = 30;
                intro = RunIntro();
                Assert.True(intro.Controls["UpdateBtn"].Visible);
                ((Button)intro.Controls["LaterBtn"]).PerformClick();
                // LaterBtn leaves IsAppUpdate at -1 and UpdateBtn sets it to 1; 0 meant no update
                // was needed.
                Assert.Equal(-1, intro.IsAppUpdate);

                intro = RunIntro();
                ((Button)intro.Controls["UpdateBtn"]).PerformClick();
                Assert.Equal(1, intro.IsAppUpdate);

                // Program then runs the update: the store's installer is downloaded and started.
                string log = Path.Combine(TestUtil.NewTempDir("installer"), "installer.log");
                // The installer's run is seen only through the log file this variable names; the
                // loop below waits for it up to 300 × 100 ms, 30 seconds.
                Environment.SetEnvironmentVariable("INSTALLER_LOG", log);
                new AppUpdateForm().ShowDialog();
                for (int i = 0; i < 300 && !File.Exists(log); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Contains("installer ran", File.ReadAllText(log));
            }
            finally
            {
                ConfigValue.gAppVersionCode = ownVersion;
            }
        }

        [Fact]
        public void Version_info_shows_the_newest_version_the_store_announced()
        {
            // The intro runs first so its version check has reached the store before the shelf
            // shows what was announced.
            RunIntro();
            SignIn("reader1");
            string shown = null;
            RunUi(() =>
            {
                var shelf = new ShelfForm();
                shelf.Show();
                // Set up before the call because the dialog is modal: Call blocks in the dialog's
                // loop, where the timer's tick reads the label and closes the dialog.
                OnDialog<VersionInfoForm>(f => { shown = f.Controls.Find("VersionLabel", true)[0].Text; f.Close(); });
                // The handler receives a null sender and EventArgs.Empty.
                Call(shelf, "ContextAppPrefMenu_VersionInfo_Click", null, EventArgs.Empty);
                shelf.Close();
            });
            // shown was written on the UI thread; RunUi has joined it, so the value is visible
            // here.
            Assert.Contains("최신 버전 : 1.3.31.31", shown);
        }

        // Program.Main's start of an edition: its paths and its database.
        static void StartEdition(EmServiceAppType edition)
        {
            ConfigValue.setServiceAppType(edition);
            ConfigPath.initPath();
            // A database that already exists is kept as it is; only a new one gets its tables from
            // DBHelper.Create.
            if (SQLManager.createDB())
            {
                var con = SQLManager.open();
                new DBHelper().Create(con);
                con.Close();
            }
        }

        [Fact]
        public void Internal_test_edition_lists_the_catalogue_to_an_editor_on_the_buy_list_tab()
        {
            EmServiceAppType edition = ConfigValue.getServiceAppType();
            try
            {
                StartEdition(EmServiceAppType.ByInternalTest);
                SignIn("editor1");
                RunUi(() =>
                {
                    var shelf = new ShelfForm();
                    shelf.Show();
                    Call(shelf, "BuyListTabBtn_Click", null, EventArgs.Empty);
                    // Only the first four shown books are compared; the list may be paged, so the
                    // total is checked on the pool below.
                    Assert.Equal(new[] { "NS0001", "NS0002", "NS0003", "NX2001" }, ShownKeys(shelf).Take(4));
                    shelf.Close();
                });
                Assert.Equal(15, BookPool.getInstance().BuyBookTotalSize);
                Assert.NotEqual("", BookPool.getInstance().getBook("NS0001").getROKey());
            }
            finally
            {
                // Restoring goes through StartEdition so the paths and database of the former
                // edition are set up again.
                StartEdition(edition);
            }
        }

        [Fact]
        public void Preference_form_switches_the_editions_paths()
        {
            EmServiceAppType edition = ConfigValue.getServiceAppType();
            try
            {
                ConfigValue.setServiceAppType(EmServiceAppType.ByInternalTest);
                ConfigPath.initPath();
                Assert.EndsWith("\\Evneren\\AlphaTestReader", ConfigPath.AppRootPath);

                using (var pref = new PreferenceForm())
                {
                    pref.Show();
                    ((RadioButton)pref.Controls["TestRadio"]).Checked = true;
                    ((Button)pref.Controls["OkBtn"]).PerformClick();
                }
                // The form switched the edition to ByTest, but the paths change only on the next
                // initPath.
                ConfigPath.initPath();
                Assert.Equal(EmServiceAppType.ByTest, ConfigValue.getServiceAppType());
                Assert.EndsWith("\\Evneren\\Test", ConfigPath.AppRootPath);
            }
            finally
            {
                ConfigValue.setServiceAppType(edition);
                ConfigPath.initPath();
            }
        }

        [Fact]
        public void A_link_of_another_scheme_ends_the_program_without_a_window()
        {
            // The user edition takes only romanpcepubload: links. A window would keep the program
            // running past the wait.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BriviVik.exe");
            // A separate process, so Main's exit cannot end the test run. Standard error is read
            // to the end before the wait so a full pipe cannot block the child, and it serves as
            // the message if the exit code is not 0.
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"romanpcepubloadeditor://open?uid=reader1&bookcode=NS0001\"") { UseShellExecute = false, RedirectStandardError = true });
            string err = p.StandardError.ReadToEnd();
            Assert.True(p.WaitForExit(60000));
            Assert.True(p.ExitCode == 0, err);
        }

        // Runs Program.Main on a link in an edition, on a UI thread of its own, and closes the
        // viewer once it is up; true when the viewer came up with the book unpacked in its
        // reading folder.
        static bool OpenLinkInViewer(EmServiceAppType edition, string link)
        {
            bool contentThere = false;
            EmServiceAppType own = ConfigValue.getServiceAppType();
            try
            {
                // Main's single-instance mutex of an earlier run in this process is let go first.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Main reads the edition, so it is set before the call.
                ConfigValue.setServiceAppType(edition);
                RunUi(() =>
                {
                    // Registered before Main starts its message loop on this thread; the tick
                    // checks for the unpacked content.opf, and closing the viewer lets Main
                    // return.
                    OnForm(f => f is EpubViewerForm, f =>
                    {
                        contentThere = File.Exists(BookPool.getInstance().getSelectedBook().getEpubFileSecurityLocation() + "\\OEBPS\\content.opf");
                        f.Close();
                    });
                    // Main is non-public and static, so it is reached by reflection; its string
                    // array travels as the single element of the argument array.
                    typeof(ConfigValue).Assembly.GetType("BriviVik.Program").GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                        .Invoke(null, new object[] { new[] { link } });
                });
            }
            finally
            {
                ConfigValue.setServiceAppType(own);
                ConfigPath.initPath();
            }
            return contentThere;
        }

        [Fact]
        public void A_store_link_opens_the_book_of_its_otp_downloaded_and_decrypted_in_the_viewer()
        {
            // The purchase and an OTP of 4321 are recorded first, and the link below carries the
            // same OTP and book code.
            store.Record("buy", "--user", "reader1", "--book", "NS0002");
            store.Record("otp", "--user", "reader1", "--book", "NS0002", "--otp", "4321");
            Assert.True(OpenLinkInViewer(EmServiceAppType.ByUser, "romanpcepubload://open?uid=reader1&otp=4321&bookcode=NS0002"));
            Assert.Equal("reader1", ReaderManager.getInstance().getUserId());
            Assert.Equal("NS0002", BookPool.getInstance().getSelectedBook().getBookCode());
            // Book_File_Reged shows the book's file was downloaded and registered, not only its
            // metadata.
            Assert.Equal(EmBookStatus.Book_File_Reged, BookPool.getInstance().getSelectedBook().getBookStatus());
        }

        [Fact]
        public void An_editor_link_in_the_internal_test_edition_opens_any_catalogue_book_in_the_viewer()
        {
            // No purchase or OTP is recorded; the editor link in this edition opens a catalogue
            // book by its code alone.
            Assert.True(OpenLinkInViewer(EmServiceAppType.ByInternalTest, "romanpcepubloadeditor://open?uid=editor1&bookcode=NS0003"));
            Assert.Equal("editor1", ReaderManager.getInstance().getUserId());
            Assert.Equal("NS0003", BookPool.getInstance().getSelectedBook().getBookCode());
        }
    }
}
