/*
 * Runs a raw Begin or Commit statement on a caller's open connection, so commands issued on it
 * between the two calls commit together.
 */
using System.Data.SQLite;

namespace BriviVik.DB
{
    public class SqliteHelper
    {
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
    
    }
}
