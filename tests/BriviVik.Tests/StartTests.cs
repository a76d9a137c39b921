using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BriviVik.Intro;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Preference;
using BriviVik.Viewer;
using Xunit;

namespace BriviVik.Tests
{
    // The start: intro's version check, the test editions' preference form, store links.
    [Collection("store")]
    public class StartTests
    {
        readonly StoreServerFixture store;

        public StartTests(StoreServerFixture fixture)
        {
            store = fixture;
        }

        // Shows the intro until its version check has closed it or asks about an update.
        static IntroForm RunIntro()
        {
            var intro = new IntroForm();
            intro.Show();
            for (int i = 0; i < 300 && intro.Visible && !intro.Controls["UpdateBtn"].Visible; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return intro;
        }

        [Fact]
        public void Intro_offers_the_update_when_the_store_has_a_newer_version_else_goes_to_the_shelf()
        {
            int ownVersion = ConfigValue.gAppVersionCode;
            try
            {
                // The stub announces 31 as the current and the forced version.
                IntroForm intro = RunIntro();
                Assert.False(intro.Visible);
                Assert.Equal(0, intro.IsAppUpdate);

                ConfigValue.gAppVersionCode = 30;
                intro = RunIntro();
                Assert.True(intro.Controls["UpdateBtn"].Visible);
                ((Button)intro.Controls["LaterBtn"]).PerformClick();
                Assert.Equal(-1, intro.IsAppUpdate);

                intro = RunIntro();
                ((Button)intro.Controls["UpdateBtn"]).PerformClick();
                Assert.Equal(1, intro.IsAppUpdate);
                Assert.Equal("http://img2.novelshop.example/app/BriviVikSetup.exe", ReaderManager.getInstance().getAppDownloadUrl());
            }
            finally
            {
                ConfigValue.gAppVersionCode = ownVersion;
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
            // The user edition takes only romanpcepubload: links; a link with no scheme at all
            // ends the same way. A window would keep the program running past the wait.
            foreach (string link in new[] { "romanpcepubloadeditor://open?uid=reader1&bookcode=NS0001", "NS0001" })
            {
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BriviVik.exe");
                Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + link + "\"") { UseShellExecute = false, RedirectStandardError = true });
                string err = p.StandardError.ReadToEnd();
                Assert.True(p.WaitForExit(60000));
                Assert.True(p.ExitCode == 0, err);
            }
        }

        [Fact]
        public void A_store_link_opens_the_book_of_its_otp_downloaded_and_decrypted_in_the_viewer()
        {
            store.Record("buy", "--user", "reader1", "--book", "NS0002");
            store.Record("otp", "--user", "reader1", "--book", "NS0002", "--otp", "4321");

            // Closes the viewer once it is up, noting what the book's reading folder holds then.
            bool viewerShown = false, contentThere = false;
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is EpubViewerForm)
                    {
                        viewerShown = true;
                        Book bk = BookPool.getInstance().getSelectedBook();
                        contentThere = File.Exists(bk.getEpubFileSecurityLocation() + "\\OEBPS\\content.opf");
                        f.Close();
                        return;
                    }
            };
            closer.Start();
            EmServiceAppType edition = ConfigValue.getServiceAppType();
            try
            {
                typeof(ConfigValue).Assembly.GetType("BriviVik.Program").GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { "romanpcepubload://open?uid=reader1&otp=4321&bookcode=NS0002" } });
                Assert.Equal(EmServiceAppType.ByUserAx, ConfigValue.getServiceAppType());
            }
            finally
            {
                closer.Stop();
                ConfigValue.setServiceAppType(edition);
            }
            Assert.Equal("reader1", ReaderManager.getInstance().getUserId());
            Assert.Equal("NS0002", BookPool.getInstance().getSelectedBook().getBookCode());
            Assert.Equal(EmBookStatus.Book_File_Reged, BookPool.getInstance().getSelectedBook().getBookStatus());
            Assert.True(viewerShown);
            Assert.True(contentThere);
        }
    }
}
