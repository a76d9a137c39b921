/*
 * Creates the application's SQLite database file if it is absent, opens connections to it, and
 * runs plain Begin and Commit statements on a given connection. Each open() call returns a new,
 * already open connection that the caller owns and must close. BeginTran and CommitTran act on the
 * connection passed in, so statements run on it between the two calls form one transaction.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.DB;

namespace BriviVik.DB
{
    //SQLite는 필요할 시에 접근하고 닫는 형으로 한다.
    public class SQLManager
    {
        protected static SQLManager mSingleton = new SQLManager();

        public static void createInstance()
        {
            if (mSingleton == null)
            {
                lock(mSingleton)
                mSingleton = new SQLManager();
            }
        }

        public static SQLManager getInstance()
        {
            return mSingleton;
        }

        public static bool createDB()
        {
            // Returns true only when the file was missing and has just been created; an existing
            // file is left as is and false is returned.
            if (!File.Exists(ConfigPath.AppDBPath))
            {
                SQLiteConnection.CreateFile(ConfigPath.AppDBPath);
                return true;
            }
            return false;
        }

        public static void BeginTran(SQLiteConnection conn)
        {
            SQLiteCommand c = new SQLiteCommand("Begin", conn);
            c.ExecuteNonQuery();
            c.Dispose();
        }

        public static void CommitTran(SQLiteConnection conn)
        {
            SQLiteCommand c = new SQLiteCommand("Commit", conn);
            c.ExecuteNonQuery();
            c.Dispose();
        }

        public static SQLiteConnection open()
        {
            SQLiteConnection conn = new SQLiteConnection(ConfigPath.AppDBConnectionString);
            conn.Open();
            return conn;
        }
    }
}
