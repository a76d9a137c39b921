using System;
using System.IO;
using BriviVik.DB;
using BriviVik.Html.Rendering;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;
using Xunit;

namespace BriviVik.Tests
{
    /// <summary>
    /// Tests that use the program's process-wide singletons and database run one at a time.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection
    {
    }

    public static class ProgramStart
    {
        /// <summary>
        /// Program.Main's start order on a fresh data folder (LocalApplicationData follows
        /// XDG_DATA_HOME under Mono), then the user's paths, shelves and books as a login loads them.
        /// Pass the returned folder back to start again on the same data.
        /// </summary>
        public static string Start(string uid, string dataDir = null)
        {
            dataDir = dataDir ?? TestUtil.NewTempDir("data");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataDir);
            // The program folder: the build copies the fonts next to the tests.
            ConfigPath.m_defProcExePath = Path.GetDirectoryName(new Uri(typeof(ProgramStart).Assembly.CodeBase).LocalPath);
            ConfigPath.initPath();
            if (SQLManager.createDB())
            {
                var conn = SQLManager.open();
                new DBHelper().Create(conn);
                conn.Close();
            }
            ReaderManager.getInstance().selectDB_ReaderUsedInfo(null);
            FontManager.getInstance().init();
            ConfigPath.initPath(null, uid);
            ShelfManager.getInstance().selectDB_Shelf(null, uid);
            BookPool.getInstance().deleteAllBook();
            BookPool.getInstance().selectDB_Book(null, uid);
            return dataDir;
        }
    }
}
