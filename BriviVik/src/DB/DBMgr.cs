/*
 * Stores and loads an e-book reader's library data in SQLite, covering books, their bookmarks,
 * highlights and memos, and two single-row preference tables. Each public method opens a
 * connection with SQLManager.open, hands it to one protected or private helper, then closes it, so
 * no connection or transaction outlives a call. Helpers that write mostly wrap their statements in
 * SQLManager.BeginTran and CommitTran on the connection they are given. Annotation inserts write
 * the new row and then read last_insert_rowid on the same connection to store the generated key
 * back into the in-memory record. Multi-key operations take keys as one comma-separated string
 * that _bindBookKeys splits into numbered SQL parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;

using BriviVik.UI;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Viewer;

namespace BriviVik.DB
{
    /// <summary>
    /// DB 관리
    /// </summary>
    public class DBMgr
    {
        /// <summary>
        /// Has no fields, so an instance carries no state between calls and any instance behaves
        /// the same as any other.
        /// </summary>
        public DBMgr()
        {          
        }

        /// <summary>
        /// Runs the book-status update on a fresh connection and returns true whatever the helper
        /// reports, so callers cannot see a failure through this return value.
        /// </summary>
        public bool updateDB_BookStatus(Mgmt.Context ctx, Book book)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            _updateDB_BookStatus(sqlCon, book);
            sqlCon.Close();

            return true;
        }

        /// <summary>
        /// Opens a connection, passes every filter argument straight through to _selectDB_BookKey,
        /// closes the connection and returns the helper's result; matches go into the caller's
        /// bookList.
        /// </summary>
        public bool selectDB_BookKey(Mgmt.Context ctx, List<string> bookList
            , string strUserId, int SortType, int RegType, int nConditionGrpType, int nConditionSecretMode, string strSearchWord)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _selectDB_BookKey(ctx, bookList, sqlCon, strUserId, SortType, RegType, nConditionGrpType, nConditionSecretMode, strSearchWord);
            sqlCon.Close();
            return bRet;
        }

        /// <summary>
        /// Has the same body as selectDB_BookKey, calling the same helper with the same arguments,
        /// so both entry points give the same result for the same input.
        /// </summary>
        public bool selectDB_BookKey_SearchBook(Mgmt.Context ctx, List<string> bookList
            , string strUserId, int SortType, int RegType, int nConditionGrpType, int nConditionSecretMode, string strSearchWord)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _selectDB_BookKey(ctx, bookList, sqlCon, strUserId, SortType, RegType, nConditionGrpType, nConditionSecretMode, strSearchWord);
            sqlCon.Close();
            return bRet;
        }

        /// <summary>
        /// Collects the keys of the books in group GrpBookKey into listBook in their stored order;
        /// an exception from the query propagates out of this method.
        /// </summary>
        public bool selectDB_ChildBookKey(Mgmt.Context ctx, string GrpBookKey, List<string> listBook)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _selectDB_ChildBookKey(ctx, listBook, sqlCon, GrpBookKey);
            sqlCon.Close();
            return bRet;
        }

        /// <summary>
        /// strBookKeys is a comma-separated key list in the format _bindBookKeys parses; returns
        /// false if any of the delete statements throws.
        /// </summary>
        public bool deleteDB_Book(Mgmt.Context ctx, string strBookKeys)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _deleteDB_Book(sqlCon, strBookKeys);
            sqlCon.Close();
            return bRet;
        }

        /// <summary>
        /// Sets SecretMode to nSecretMode on every listed book owned by strUserId; the key list
        /// uses the format parsed by _bindBookKeys.
        /// </summary>
        public bool updateDB_Book_SecretMode(Mgmt.Context ctx, int nSecretMode, string strBookKeys, string strUserId)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _updateDB_Book_SecretMode(sqlCon, nSecretMode, strBookKeys, strUserId);
            sqlCon.Close();

            return bRet;
        }

        public bool updateDB_Book_SecretMode_Clear(Mgmt.Context ctx, string strUserId)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            sqlCon.Close();

            return true;
        }

        /// <summary>
        /// Opens a connection, runs _updateBookRO on the given book, closes the connection and
        /// returns the helper's result.
        /// </summary>
        public bool updateBookRO(Mgmt.Context ctx, Book book)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _updateBookRO(sqlCon, book);
            sqlCon.Close();

            return bRet;
        }

        /// <summary>
        /// Opens one connection for the whole list and hands it to _update_RO_Only, returning that
        /// helper's result.
        /// </summary>
        public bool update_RO_Only(Mgmt.Context ctx, List<Book> bookList)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            bool bRet = _update_RO_Only(sqlCon, bookList);
            sqlCon.Close();

            return bRet;
        }

        /// <summary>
        /// Opens a connection, runs _updateGrpBook on the group book, closes the connection and
        /// returns the helper's result.
        /// </summary>
        public bool updateGrpBook(Mgmt.Context ctx, Book grpBook)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _updateGrpBook(sqlCon, grpBook);
            sqlCon.Close();

            return bRet;
        }
        
        /// <summary>
        /// Inserts one bookmark for the book; on success bkMark.mDBKey holds the new row's key,
        /// which deleteBookmark later takes.
        /// </summary>
        public bool insertBookmark(Mgmt.Context ctx, Book book, BookListsData bkMark)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _insertDB_Bookmark(sqlCon, book, bkMark);
            sqlCon.Close();

            return bRet;
        }

        /// <summary>
        /// aKey is the row key an insert wrote into mDBKey; deleting a key that no longer exists
        /// still returns true.
        /// </summary>
        public bool deleteBookmark(Mgmt.Context ctx, long aKey)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _deleteBookmark(sqlCon, aKey);
            sqlCon.Close();

            return bRet;
        }

        /// <summary>
        /// Inserts one highlight for the book and writes the generated row key into
        /// highlight.mDBKey.
        /// </summary>
        public bool insertHighlight(Mgmt.Context ctx, Book book, BookListsData highlight)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _insertDB_Highlight(sqlCon, book, highlight);
            sqlCon.Close();

            return bRet;
        }

        /// <summary>
        /// Deletes the highlight row whose akey equals aKey; the helper returns true even when no
        /// row matches.
        /// </summary>
        public bool deleteHighlight(Mgmt.Context ctx, long aKey)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _deleteHighlight(sqlCon, aKey);
            sqlCon.Close();

            return bRet;
        }

        /// <summary>
        /// Inserts one memo for the book and writes the generated row key into memo.mDBKey.
        /// </summary>
        public bool insertMemo(Mgmt.Context ctx, Book book, BookListsData memo)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _insertDB_Memo(sqlCon, book, memo);
            sqlCon.Close();

            return bRet;
        }

        /// <summary>
        /// Deletes the memo row whose akey equals aKey; the helper returns true even when no row
        /// matches.
        /// </summary>
        public bool deleteMemo(Mgmt.Context ctx, long aKey)
        {
            bool bRet = false;
            SQLiteConnection sqlCon = SQLManager.open();
            bRet = _deleteMemo(sqlCon, aKey);
            sqlCon.Close();

            return bRet;
        }

        /// <summary>
        /// Fills pref from the stored device preference row; when no row exists pref keeps its
        /// current values and the result is still true.
        /// </summary>
        public bool selectDB_Pref_Device(Mgmt.Context ctx, PrefDevice pref)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            _selectDB_Pref_Device(sqlCon, pref);
            sqlCon.Close();

            return true;
        }

        /// <summary>
        /// Writes part of pref back to the device preference row; see _updateDB_Pref_Device for
        /// which fields are stored.
        /// </summary>
        public bool updateDB_Pref_Device(Mgmt.Context ctx, PrefDevice pref)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            bool bRet = _updateDB_Pref_Device(sqlCon, pref);
            sqlCon.Close();

            return bRet;
        }        

        #region .. Book

        protected bool _insertDB_Book(SQLiteConnection sqlCon, Book book)
        {
            return true;
        }
       
        /// <summary>
        /// Writes a book's viewer type, reading direction and status, matching the row on both its
        /// key and its owner so one owner's row never changes another's.
        /// </summary>
        protected bool _updateDB_BookStatus(SQLiteConnection sqlCon, Book book)
        {
            try
            {
                // The transaction is begun before the command is built, so the UPDATE runs inside
                // it and takes effect at CommitTran.
                SQLManager.BeginTran(sqlCon);

                using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
                {
                    string strSql = "UPDATE tbl_Books SET ";
                    strSql += " ViewerType = @ViewerType";
                    strSql += ", ReadDirection = @ReadDirection";
                    strSql += ", BookStatus = @BookStatus";
                    // The WHERE clause matches on key and owner together; if no row matches, the
                    // statement changes nothing and the method still returns true.
                    strSql += " Where BookKey=@BookKey And OwnerId=@OwnerId";

                    sqlCmd.CommandType = System.Data.CommandType.Text;
                     sqlCmd.CommandText = strSql;

                    // Each value is bound as a parameter, so book fields are not parsed as SQL
                    // text.
                    sqlCmd.Parameters.AddWithValue("@ViewerType", book.ViewerType);
                    sqlCmd.Parameters.AddWithValue("@ReadDirection", book.mReadDirection);
                    sqlCmd.Parameters.AddWithValue("@BookStatus", book.getBookStatus());
                    sqlCmd.Parameters.AddWithValue("@BookKey", book.BookKey);
                    sqlCmd.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
                    sqlCmd.ExecuteNonQuery();
                }

                // Committing only after ExecuteNonQuery succeeds means an exception skips the
                // commit and goes to the catch below.
                SQLManager.CommitTran(sqlCon);
            }
            catch (Exception)
            {
                // Any exception from the transaction calls or the statement is turned into a false
                // result instead of propagating.
                return false;
            }

            return true;
        }

        protected bool _insertDB_Pref_Book(SQLiteConnection sqlCon, Book book)
        { 
            return true;
        }

        protected bool _selectDB_BookKey(Mgmt.Context ctx, List<string> bookList, SQLiteConnection sqlCon
            , string strUserId, int SortType, int RegType, int nConditionGrpType, int nConditionSecretMode, string strSearchWord)

       { 
            return true;               
        }

        /// <summary>
        /// Appends, without clearing bookList first, the key of each book whose BkGrpKey is
        /// strGrpKey, ordered by BkOrder.
        /// </summary>
        protected bool _selectDB_ChildBookKey(Mgmt.Context ctx, List<string> bookList, SQLiteConnection sqlCon, string strGrpKey)
        {
            string strSql = "SELECT BkKey FROM tbl_Books ";
            // The BkOrder>-1 filter leaves out rows whose order is -1 or lower, so only ordered
            // members of the group are returned.
            strSql += "where BkGrpKey=@BkGrpKey and BkOrder>-1 ";
            strSql += " order by BkOrder asc";
            string strData = "";

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = System.Data.CommandType.Text;
                sqlCmd.CommandText = strSql;
                sqlCmd.Parameters.AddWithValue("@BkGrpKey", strGrpKey);

                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    // Each row yields one key; an empty group leaves bookList unchanged and still
                    // returns true.
                    while (reader.Read())
                    {
                        // GetString on column 0 expects a text key; a NULL value makes the reader
                        // throw, which this method does not catch.
                        strData = reader.GetString(0);
                        bookList.Add(strData);
                    }
                }
            }

            return true;
        }

        protected bool _selectDB_BookInfo(SQLiteConnection sqlCon, Book book)
        {
            return true;
        }

        /// <summary>
        /// Deletes the listed books together with their rows in the TOC, TOC resource, recent-info,
        /// bookmark, highlight and memo tables, all inside one transaction.
        /// </summary>
        protected bool _deleteDB_Book(SQLiteConnection sqlCon, string strBookKeys)
        {
            try
            {
                // All seven DELETE statements run between BeginTran and CommitTran, so they are
                // committed together.
                SQLManager.BeginTran(sqlCon);

                using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
                {
                    sqlCmd.CommandType = System.Data.CommandType.Text;

                    // Binding is done once on this command; the same @BkKeyList0, @BkKeyList1 and
                    // later parameters stay attached while CommandText changes, so every DELETE
                    // below reuses them.
                    string strKeyParams = _bindBookKeys(sqlCmd, strBookKeys);

                    // The book table and its TOC tables name the key column BkKey, while the
                    // annotation tables further down name it BookKey.
                    string strSql = "DELETE FROM tbl_Books Where BkKey in (" + strKeyParams + ")";
                    sqlCmd.CommandText = strSql;
                    sqlCmd.ExecuteNonQuery();

                    strSql = "DELETE FROM tbl_Books_Toc Where BkKey in (" + strKeyParams + ")";
                    sqlCmd.CommandText = strSql;
                    sqlCmd.ExecuteNonQuery();

                    strSql = "DELETE FROM tbl_Books_TocRes Where BkKey in (" + strKeyParams + ")";
                    sqlCmd.CommandText = strSql;
                    sqlCmd.ExecuteNonQuery();

                    strSql = "DELETE FROM tbl_Books_RecentInfo Where BkKey in (" + strKeyParams + ")";
                    sqlCmd.CommandText = strSql;
                    sqlCmd.ExecuteNonQuery();

                    // Annotation rows are matched only by book key, so every owner's bookmarks,
                    // highlights and memos for these books are removed.
                    strSql = "DELETE FROM tbl_Book_Bookmark Where BookKey in (" + strKeyParams + ")";
                    sqlCmd.CommandText = strSql;
                    sqlCmd.ExecuteNonQuery();

                    strSql = "DELETE FROM tbl_Book_Highlight Where BookKey in (" + strKeyParams + ")";
                    sqlCmd.CommandText = strSql;
                    sqlCmd.ExecuteNonQuery();

                    strSql = "DELETE FROM tbl_Book_Memo Where BookKey in (" + strKeyParams + ")";
                    sqlCmd.CommandText = strSql;
                    sqlCmd.ExecuteNonQuery();
                }

                // Reached only when all seven statements ran without throwing.
                SQLManager.CommitTran(sqlCon);
            }
            catch (Exception)
            {
                // An exception from any statement returns false; CommitTran is not reached in that
                // case.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets SecretMode on the listed books owned by strUserId; unlike the status update,
        /// exceptions here are not caught and propagate to the caller.
        /// </summary>
        protected bool _updateDB_Book_SecretMode(SQLiteConnection sqlCon, int nSecretMode, string strBookKeys, string strUserId)
        {
            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                string strSql = "UPDATE tbl_Books SET ";
                strSql += " SecretMode = @SecretMode";
                // _bindBookKeys runs while the SQL text is being built, adding the key parameters
                // to sqlCmd before the other two parameters are added; example: keys "a,b" produce
                // "BkKey in(@BkKeyList0, @BkKeyList1)".
                strSql += " Where  OwnerId=@OwnerId And BkKey in(" + _bindBookKeys(sqlCmd, strBookKeys) + ")";

                sqlCmd.CommandType = System.Data.CommandType.Text;
                sqlCmd.CommandText = strSql;

                // Added after the key parameters; named parameters are matched by name, so this
                // order does not affect the statement.
                sqlCmd.Parameters.AddWithValue("@SecretMode", nSecretMode);
                sqlCmd.Parameters.AddWithValue("@OwnerId", strUserId);
                sqlCmd.ExecuteNonQuery();
            }

            // Returns true whether or not any row matched the owner and keys.
            SQLManager.CommitTran(sqlCon);

            return true;
        }

        protected bool _selectDB_Pref_Book(SQLiteConnection sqlCon, Book book)
        {
            return true;
        }

        private static string _bindBookKeys(SQLiteCommand sqlCmd, string strBookKeys)
        {
            List<string> keys = new List<string>();
            // A null or empty string gives no keys, so the returned list is the empty string and
            // nothing is bound.
            if (!string.IsNullOrEmpty(strBookKeys))
            {
                StringBuilder sbKey = new StringBuilder();
                // Single quotes toggle a quoted state; while quoted, a comma is kept as part of
                // the key instead of ending it.
                bool bQuoted = false;
                for (int i = 0; i < strBookKeys.Length; i++)
                {
                    char c = strBookKeys[i];
                    // The quote characters themselves are never appended, so 'abc' yields the key
                    // abc.
                    if (c == '\'')
                    {
                        // Inside quotes a doubled quote is one literal quote and skips the second
                        // character; example: 'b''c' yields b'c.
                        if (bQuoted && i + 1 < strBookKeys.Length && strBookKeys[i + 1] == '\'') { sbKey.Append('\''); i++; }
                        else bQuoted = !bQuoted;
                    }
                    else if (c == ',' && !bQuoted) { keys.Add(sbKey.ToString().Trim()); sbKey.Length = 0; }
                    else sbKey.Append(c);
                }
                // The text after the last comma becomes the final key, so "a," yields a and an
                // empty key, and every key is trimmed of surrounding spaces, including spaces that
                // were inside quotes.
                keys.Add(sbKey.ToString().Trim());
            }

            // Worked example: input 'a','b''c', d gives keys a, b'c and d, and this loop returns
            // "@BkKeyList0, @BkKeyList1, @BkKeyList2".
            StringBuilder sbParams = new StringBuilder();
            for (int i = 0; i < keys.Count; i++)
            {
                // The index suffix keeps each parameter name unique within one command; calling
                // this twice on the same command would try to add the same names again.
                string strName = "@BkKeyList" + i;
                if (i > 0) sbParams.Append(", ");
                sbParams.Append(strName);
                sqlCmd.Parameters.AddWithValue(strName, keys[i]);
            }
            // Returns only the parameter names; the key values themselves travel as bound
            // parameters.
            return sbParams.ToString();
        }

        protected bool _updateBookRO(SQLiteConnection sqlCon, Book book)
        {
            return true;
        }

        protected bool _update_RO_Only(SQLiteConnection sqlCon, List<Book> bookList)
        {            
            return true;
        }

        protected bool _updateGrpBook(SQLiteConnection sqlCon, Book grpBook)
        {           
            return true;
        }
        
        #endregion

        #region .. Highlight

        private bool _loadHighlight(SQLiteConnection sqlCon)
        {
            return true;
        }

        #endregion

        #region .. Memo

        private bool _loadMemo(SQLiteConnection sqlCon)
        {
            return true;
        }

        #endregion

        #region .. Toc
        
        protected bool _insertDB_initTocRes(SQLiteConnection sqlCon, Book book)
        {
            return false;
        }

        #endregion

        #region .. Book_Toc_Resource (tbl_Book_TocRes)
       
        public bool _selectDB_TocResources(SQLiteConnection sqlCon, Book book)
        {
            return true;
        }
       
        #endregion

        /// <summary>
        /// Loads every bookmark stored for this book and owner and adds each to the book through
        /// addBookMark, leaving entries the book already holds in place.
        /// </summary>
        private bool _selectBookmark(SQLiteConnection sqlCon, Book book)
        {
            // Columns are read by position below, so this select list and the reader indexes must
            // stay in the same order.
            string strQuery = "SELECT akey, TocIndex, TocPath, NodeType, StartPos, PageNum, caption, RecentDate FROM tbl_Book_Bookmark";
            strQuery += " Where BookKey=@BookKey and OwnerId=@OwnerId ";

            try
            {
                using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
                {
                    sqlCmd.CommandType = System.Data.CommandType.Text;
                    sqlCmd.CommandText = strQuery;
                    sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                    sqlCmd.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

                    using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row becomes a new record created with the bookmark list type.
                            BookListsData bookBookmark = new BookListsData(ConfigValue.gListType_BookMark);
                            // GetInt32 reads the row key as a 32-bit value, so a key above
                            // Int32.MaxValue would not fit here.
                            bookBookmark.mDBKey = reader.GetInt32(0);
                            bookBookmark.m_nTocIndex = reader.GetInt32(1);
                            bookBookmark.m_strTocPath = reader.GetString(2);
                            bookBookmark.m_nSNodeType = reader.GetInt32(3);
                            bookBookmark.m_nSIndex = reader.GetInt32(4);
                            bookBookmark.m_nPageIndex = reader.GetInt32(5);
                            bookBookmark.m_strData = reader.GetString(6);
                            bookBookmark.m_strDate = reader.GetString(7);
                                                       
                            // Rows are added in the order the reader returns them; the query has
                            // no ORDER BY.
                            book.addBookMark(bookBookmark);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or conversion error, such as a NULL text column, returns false;
                // bookmarks already added before the failure remain on the book.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts every bookmark in book.m_listBookMark in one transaction and writes each new row
        /// key back into that bookmark's mDBKey.
        /// </summary>
        private bool _insertDB_Bookmark(SQLiteConnection sqlCon, Book book)
        {
            string strSql = "INSERT INTO  tbl_Book_Bookmark (BookKey, OwnerId, TocIndex, TocPath" 
                    + " , NodeType, StartPos, PageNum, RecentDate, caption)"
                    + " VALUES (@BookKey, @OwnerId, @TocIndex, @TocPath"
                    + " , @NodeType, @StartPos, @PageNum, @RecentDate, @caption);";


            // One transaction around the whole loop means all bookmarks are committed together at
            // CommitTran.
            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                // An empty bookmark list runs no statements and still commits and returns true.
                foreach (BookListsData bookMark in book.m_listBookMark)
                {
                    // CommandText must be reset each pass because the end of the previous pass
                    // switched it to the last_insert_rowid query.
                    sqlCmd.CommandText = strSql;
                    // Clearing is needed because every pass adds parameters with the same names
                    // again.
                    sqlCmd.Parameters.Clear();
                    sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                    sqlCmd.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
                    sqlCmd.Parameters.AddWithValue("@TocIndex", bookMark.m_nTocIndex);
                    sqlCmd.Parameters.AddWithValue("@TocPath", bookMark.m_strTocPath);
                    sqlCmd.Parameters.AddWithValue("@NodeType", bookMark.m_nSNodeType);
                    sqlCmd.Parameters.AddWithValue("@StartPos", bookMark.m_nSIndex);
                    sqlCmd.Parameters.AddWithValue("@PageNum", bookMark.m_nPageIndex);
                    sqlCmd.Parameters.AddWithValue("@RecentDate", bookMark.m_strDate);
                    sqlCmd.Parameters.AddWithValue("@caption", bookMark.m_strData);

                    sqlCmd.ExecuteNonQuery();

                    // last_insert_rowid returns the rowid of the most recent insert on this
                    // connection, so it must run right after the INSERT and before any other
                    // insert on the same connection.
                    sqlCmd.CommandText = "select last_insert_rowid()";
                    // SQLite returns the rowid as a 64-bit integer, which is why the scalar is
                    // cast to long.
                    long nLastRowID = (long)sqlCmd.ExecuteScalar();
                    bookMark.mDBKey = nLastRowID;
                }
            }
         
            // Exceptions are not caught here; a failing insert throws out of the method before
            // CommitTran.
            SQLManager.CommitTran(sqlCon);
            return true;
        }

        /// <summary>
        /// Single-record form: inserts only bkMark, not the book's list, and stores the new key in
        /// bkMark.mDBKey.
        /// </summary>
        private bool _insertDB_Bookmark(SQLiteConnection sqlCon, Book book, BookListsData bkMark)
        {
            string strSql = "INSERT INTO  tbl_Book_Bookmark (BookKey, OwnerId, TocIndex, TocPath"
                    + " , NodeType, StartPos, PageNum, RecentDate, caption)"
                    + " VALUES (@BookKey, @OwnerId, @TocIndex, @TocPath"
                    + " , @NodeType, @StartPos, @PageNum, @RecentDate, @caption);";

            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                // The command runs once, so parameters are added without clearing first.
                sqlCmd.CommandText = strSql;
                sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                sqlCmd.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
                sqlCmd.Parameters.AddWithValue("@TocIndex", bkMark.m_nTocIndex);
                sqlCmd.Parameters.AddWithValue("@TocPath", bkMark.m_strTocPath);
                sqlCmd.Parameters.AddWithValue("@NodeType", bkMark.m_nSNodeType);
                sqlCmd.Parameters.AddWithValue("@StartPos", bkMark.m_nSIndex);
                sqlCmd.Parameters.AddWithValue("@PageNum", bkMark.m_nPageIndex);
                sqlCmd.Parameters.AddWithValue("@RecentDate", bkMark.m_strDate);
                sqlCmd.Parameters.AddWithValue("@caption", bkMark.m_strData);
                sqlCmd.ExecuteNonQuery();

                // Same key read-back as the list form, run on the same command and connection
                // right after the insert.
                sqlCmd.CommandText = "select last_insert_rowid()";
                long nLastRowID = (long)sqlCmd.ExecuteScalar();
                bkMark.mDBKey = nLastRowID;
            }

            SQLManager.CommitTran(sqlCon);
            return true;
        }

        /// <summary>
        /// Removes one bookmark row by its akey; the number of affected rows is not checked.
        /// </summary>
        private bool _deleteBookmark(SQLiteConnection sqlCon, long aKey)
        {
            SQLManager.BeginTran(sqlCon);
            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = System.Data.CommandType.Text;

                // aKey is a long, so it is written into the SQL text as a plain decimal number.
                string strSql = "DELETE FROM tbl_Book_Bookmark Where akey = " + aKey;
                sqlCmd.CommandText = strSql;
                sqlCmd.ExecuteNonQuery();
            }
            // Exceptions from the delete are not caught and propagate before the commit.
            SQLManager.CommitTran(sqlCon);
            return true;
        }

        /// <summary>
        /// Loads every highlight stored for this book and owner and adds each to the book through
        /// addHighlight.
        /// </summary>
        private bool _selectHighlight(SQLiteConnection sqlCon, Book book)
        {
            // Column order here differs from the bookmark query: NodeType comes ninth and bgColor
            // tenth, and the reader indexes below follow this order.
            string strQuery = "SELECT akey, TocIndex, TocPath, StartPos, EndPos, PageNum,  Caption, RecentDate, NodeType, bgColor FROM tbl_Book_Highlight ";
            strQuery += " Where BookKey=@BookKey and OwnerId=@OwnerId ";

            try
            {
                using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
                {
                    sqlCmd.CommandType = System.Data.CommandType.Text;
                    sqlCmd.CommandText = strQuery;
                    sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                    sqlCmd.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

                    using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            BookListsData bookHigh = new BookListsData(ConfigValue.gListType_Highlight);
                            bookHigh.mListType = ConfigValue.gListType_Highlight;
                            // The row key is read with GetInt32 here as in the bookmark loader,
                            // whereas the memo loader uses GetInt64.
                            bookHigh.mDBKey = reader.GetInt32(0);
                            bookHigh.m_nTocIndex = reader.GetInt32(1);
                            bookHigh.m_strTocPath = reader.GetString(2);
                            bookHigh.m_nSIndex = reader.GetInt32(3);
                            bookHigh.m_nEIndex = reader.GetInt32(4);
                            bookHigh.m_nPageIndex = reader.GetInt32(5);
                            bookHigh.m_strData = reader.GetString(6);
                            bookHigh.m_strDate = reader.GetString(7);
                            bookHigh.m_nSNodeType = reader.GetInt32(8);
                            bookHigh.m_strBgColor = reader.GetString(9);

                            // A failure part way through leaves earlier highlights on the book and
                            // returns false from the catch below.
                            book.addHighlight(bookHigh);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts every highlight in book.m_listHighlight in one transaction and writes each new
        /// row key into the matching record's mDBKey.
        /// </summary>
        private bool _insertDB_Highlight(SQLiteConnection sqlCon, Book book)
        {
            string strSql = "INSERT INTO  tbl_Book_Highlight (BookKey, OwnerId, TocIndex, TocPath, NodeType"
                        + ", StartPos, EndPos, PageNum, RecentDate, caption, bgColor)"
                        + " VALUES (@BookKey, @OwnerId, @TocIndex, @TocPath, @NodeType"
                        + ", @StartPos, @EndPos, @PageNum, @RecentDate, @caption, @bgColor );";

            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                // Each pass resets CommandText and clears parameters, for the same reasons as the
                // bookmark list insert.
                foreach (BookListsData bookHigh in book.m_listHighlight)
                {
                    sqlCmd.CommandText = strSql;
                    sqlCmd.Parameters.Clear();
                    sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                    sqlCmd.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
                    sqlCmd.Parameters.AddWithValue("@TocIndex", bookHigh.m_nTocIndex);
                    sqlCmd.Parameters.AddWithValue("@TocPath", bookHigh.m_strTocPath);
                    sqlCmd.Parameters.AddWithValue("@NodeType", bookHigh.m_nSNodeType);
                    sqlCmd.Parameters.AddWithValue("@StartPos", bookHigh.m_nSIndex);
                    sqlCmd.Parameters.AddWithValue("@EndPos", bookHigh.m_nEIndex);
                    sqlCmd.Parameters.AddWithValue("@PageNum", bookHigh.m_nPageIndex);
                    sqlCmd.Parameters.AddWithValue("@RecentDate", bookHigh.m_strDate);
                    sqlCmd.Parameters.AddWithValue("@caption", bookHigh.m_strData);
                    sqlCmd.Parameters.AddWithValue("@bgColor", bookHigh.m_strBgColor);
                    
                    sqlCmd.ExecuteNonQuery();
                    // The rowid query reuses the same command, which is why CommandText is set
                    // back to the INSERT at the top of the next pass.
                    sqlCmd.CommandText = "select last_insert_rowid()";
                    long nLastRowID = (long)sqlCmd.ExecuteScalar();

                    // Once the list is committed, each highlight carries the key that
                    // deleteHighlight expects.
                    bookHigh.mDBKey = nLastRowID;
                }
            }

            SQLManager.CommitTran(sqlCon);
            return true;
        }

        /// <summary>
        /// Single-record form: inserts only the given highlight and writes its generated key into
        /// highlight.mDBKey.
        /// </summary>
        private bool _insertDB_Highlight(SQLiteConnection sqlCon, Book book, BookListsData highlight)
        {
            string strSql = "INSERT INTO  tbl_Book_Highlight (BookKey, OwnerId, TocIndex, TocPath, NodeType"
                        + ", StartPos, EndPos, PageNum, RecentDate, caption, bgColor)"
                        + " VALUES (@BookKey, @OwnerId, @TocIndex, @TocPath, @NodeType"
                        + ", @StartPos, @EndPos, @PageNum, @RecentDate, @caption, @bgColor );";

            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandText = strSql;
                sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                sqlCmd.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
                sqlCmd.Parameters.AddWithValue("@TocIndex", highlight.m_nTocIndex);
                sqlCmd.Parameters.AddWithValue("@TocPath", highlight.m_strTocPath);
                sqlCmd.Parameters.AddWithValue("@NodeType", highlight.m_nSNodeType);
                sqlCmd.Parameters.AddWithValue("@StartPos", highlight.m_nSIndex);
                sqlCmd.Parameters.AddWithValue("@EndPos", highlight.m_nEIndex);
                sqlCmd.Parameters.AddWithValue("@PageNum", highlight.m_nPageIndex);
                sqlCmd.Parameters.AddWithValue("@RecentDate", highlight.m_strDate);
                sqlCmd.Parameters.AddWithValue("@caption", highlight.m_strData);
                sqlCmd.Parameters.AddWithValue("@bgColor", highlight.m_strBgColor);
                sqlCmd.ExecuteNonQuery();
                // last_insert_rowid is read on the same connection immediately after the INSERT,
                // before the transaction commits.
                sqlCmd.CommandText = "select last_insert_rowid()";
                long nLastRowID = (long)sqlCmd.ExecuteScalar();

                highlight.mDBKey = nLastRowID;
            }

            SQLManager.CommitTran(sqlCon);
            return true;
        }

        /// <summary>
        /// Removes one highlight row by akey inside its own transaction; returns true whether or
        /// not a row matched.
        /// </summary>
        private bool _deleteHighlight(SQLiteConnection sqlCon, long aKey)
        {
            // The key is a long, so its decimal text is built into the statement instead of being
            // bound as a parameter.
            string strSql = "DELETE FROM tbl_Book_Highlight Where akey=" + aKey;

            SQLManager.BeginTran(sqlCon);
            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = System.Data.CommandType.Text;
                sqlCmd.CommandText = strSql;
                sqlCmd.ExecuteNonQuery();

            }
            SQLManager.CommitTran(sqlCon);
            return true;
        }
                
        /// <summary>
        /// Loads every memo stored for this book and owner and adds each to the book through
        /// addMemo.
        /// </summary>
        private bool _selectMemo(SQLiteConnection sqlCon, Book book)
        {
            // Memos carry one more column than highlights, Comment, placed at position 8 ahead of
            // NodeType and bgColor.
            string strQuery = "SELECT akey, TocIndex, TocPath, StartPos, EndPos, PageNum,  Caption, RecentDate, Comment, NodeType, bgColor FROM tbl_Book_Memo ";
            strQuery += " Where BookKey=@BookKey and OwnerId=@OwnerId ";

            try
            {
                using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
                {
                    sqlCmd.CommandType = System.Data.CommandType.Text;
                    sqlCmd.CommandText = strQuery;
                    sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                    sqlCmd.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

                    using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            BookListsData bookMemo = new BookListsData(ConfigValue.gListType_Memo);
                            // The row key is read as a 64-bit value here, matching the long that
                            // the insert writes into mDBKey.
                            bookMemo.mDBKey = reader.GetInt64(0);
                            bookMemo.m_nTocIndex = reader.GetInt32(1);
                            bookMemo.m_strTocPath = reader.GetString(2);
                            bookMemo.m_nSIndex = reader.GetInt32(3);
                            bookMemo.m_nEIndex = reader.GetInt32(4);
                            bookMemo.m_nPageIndex = reader.GetInt32(5);
                            bookMemo.m_strData = reader.GetString(6);
                            bookMemo.m_strDate = reader.GetString(7);
                            // GetString throws on a NULL comment, which ends the load through the
                            // catch below.
                            bookMemo.m_strComment = reader.GetString(8);
                            bookMemo.m_nSNodeType = reader.GetInt32(9);
                            bookMemo.m_strBgColor = reader.GetString(10);

                            book.addMemo(bookMemo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Memos added before an error stay on the book; the caller only sees false.
                return false;
            }          

            return true;
        }

        /// <summary>
        /// Inserts every memo in book.m_listMemo in one transaction, storing each generated key in
        /// the memo's mDBKey.
        /// </summary>
        private bool _insertDB_Memo(SQLiteConnection sqlCon, Book book)
        {
            string strSql = "INSERT INTO  tbl_Book_Memo (BookKey, OwnerId, TocIndex, TocPath, NodeType"
                    + ", StartPos, EndPos, PageNum, RecentDate, caption, Comment, bgColor)"
                    + " VALUES (@BookKey, @OwnerId, @TocIndex, @TocPath, @NodeType"
                    + ", @StartPos, @EndPos, @PageNum, @RecentDate, @caption, @Comment, @bgColor );";

            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                // Same loop shape as the bookmark and highlight list inserts: reset the text,
                // clear parameters, insert, then read the rowid back.
                foreach (BookListsData bookMemo in book.m_listMemo)
                {
                    sqlCmd.CommandText = strSql;
                    sqlCmd.Parameters.Clear();
                    sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                    sqlCmd.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
                    sqlCmd.Parameters.AddWithValue("@TocIndex", bookMemo.m_nTocIndex);
                    sqlCmd.Parameters.AddWithValue("@TocPath", bookMemo.m_strTocPath);
                    sqlCmd.Parameters.AddWithValue("@NodeType", bookMemo.m_nSNodeType);
                    sqlCmd.Parameters.AddWithValue("@StartPos", bookMemo.m_nSIndex);
                    sqlCmd.Parameters.AddWithValue("@EndPos", bookMemo.m_nEIndex);
                    sqlCmd.Parameters.AddWithValue("@PageNum", bookMemo.m_nPageIndex);
                    sqlCmd.Parameters.AddWithValue("@RecentDate", bookMemo.m_strDate);
                    sqlCmd.Parameters.AddWithValue("@caption", bookMemo.m_strData);
                    // Comment is the one field memos bind that highlights do not.
                    sqlCmd.Parameters.AddWithValue("@Comment", bookMemo.m_strComment);
                    sqlCmd.Parameters.AddWithValue("@bgColor", bookMemo.m_strBgColor);

                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = "select last_insert_rowid()";
                    long nLastRowID = (long)sqlCmd.ExecuteScalar();

                    bookMemo.mDBKey = nLastRowID;
                }
            }

            SQLManager.CommitTran(sqlCon);
            return true;
        }

        /// <summary>
        /// Single-record form: inserts only the given memo, with its comment, and stores its
        /// generated key in memo.mDBKey.
        /// </summary>
        private bool _insertDB_Memo(SQLiteConnection sqlCon, Book book, BookListsData memo)
        {
            string strSql = "INSERT INTO  tbl_Book_Memo (BookKey, OwnerId, TocIndex, TocPath, NodeType"
                    + ", StartPos, EndPos, PageNum, RecentDate, caption, Comment, bgColor)"
                    + " VALUES (@BookKey, @OwnerId, @TocIndex, @TocPath, @NodeType"
                    + ", @StartPos, @EndPos, @PageNum, @RecentDate, @caption, @Comment, @bgColor );";

            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandText = strSql;
                sqlCmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
                sqlCmd.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
                sqlCmd.Parameters.AddWithValue("@TocIndex", memo.m_nTocIndex);
                sqlCmd.Parameters.AddWithValue("@TocPath", memo.m_strTocPath);
                sqlCmd.Parameters.AddWithValue("@NodeType", memo.m_nSNodeType);
                sqlCmd.Parameters.AddWithValue("@StartPos", memo.m_nSIndex);
                sqlCmd.Parameters.AddWithValue("@EndPos", memo.m_nEIndex);
                sqlCmd.Parameters.AddWithValue("@PageNum", memo.m_nPageIndex);
                sqlCmd.Parameters.AddWithValue("@RecentDate", memo.m_strDate);
                sqlCmd.Parameters.AddWithValue("@caption", memo.m_strData);
                sqlCmd.Parameters.AddWithValue("@Comment", memo.m_strComment);
                sqlCmd.Parameters.AddWithValue("@bgColor", memo.m_strBgColor);
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = "select last_insert_rowid()";
                long nLastRowID = (long)sqlCmd.ExecuteScalar();

                // The key becomes available to deleteMemo only after CommitTran below completes
                // without throwing.
                memo.mDBKey = nLastRowID;
            }

            SQLManager.CommitTran(sqlCon);
            return true;
        }

        /// <summary>
        /// Removes one memo row by akey inside its own transaction; returns true even when no row
        /// matched.
        /// </summary>
        private bool _deleteMemo(SQLiteConnection sqlCon, long aKey)
        {
            // The long key is written into the SQL text as a decimal number.
            string strSql = "DELETE FROM tbl_Book_Memo Where akey=" + aKey;

            SQLManager.BeginTran(sqlCon);
            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = System.Data.CommandType.Text;
                sqlCmd.CommandText = strSql;
                sqlCmd.ExecuteNonQuery();

            }
            SQLManager.CommitTran(sqlCon);
            return true;
        }

        #region .. Pref Device
        /// <summary>
        /// Reads the device preference row identified by pref_index=1 and passes its five integer
        /// columns to pref.setPref in select-list order.
        /// </summary>
        protected bool _selectDB_Pref_Device(SQLiteConnection sqlCon, PrefDevice pref)
        {
            // The argument order to setPref follows this column order, so adding or moving a
            // column means changing both places.
            string strSql = "SELECT ViewMode, PageNumberVisible, PageTurnEffect, VolumnKeyUsed, StatusBarVisible "
                                + " FROM tbl_Books_Pref_Device where pref_index=1;";

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = System.Data.CommandType.Text;
                sqlCmd.CommandText = strSql;

                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    // Only the first matching row is used; when there is none, setPref is never
                    // called and pref keeps its existing values.
                    while (reader.Read())
                    {
                        pref.setPref(
                              reader.GetInt32(0)
                            , reader.GetInt32(1)
                            , reader.GetInt32(2)
                            , reader.GetInt32(3)
                            , reader.GetInt32(4)
                            );
                        // The break stops after one row even if several rows share pref_index 1.
                        break;
                    }
                }
            }

            // Exceptions are not caught here; a NULL column or missing table throws to the caller.
            return true;
        }

        /// <summary>
        /// Writes ViewMode, PageNumberVisible and StatusBarVisible to the preference row;
        /// PageTurnEffect and VolumnKeyUsed, which the select reads, are left as stored.
        /// </summary>
        protected bool _updateDB_Pref_Device(SQLiteConnection sqlCon, PrefDevice pref)
        {
            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                string strSql = "UPDATE tbl_Books_Pref_Device SET ";
                strSql += " ViewMode = @ViewMode";
                strSql += ", PageNumberVisible = @PageNumberVisible";
                strSql += ", StatusBarVisible = @StatusBarVisible";
                // The row must already exist, because an UPDATE with no matching pref_index 1 row
                // changes nothing and the method still returns true.
                strSql += " Where pref_index=1";

                sqlCmd.CommandType = System.Data.CommandType.Text;
                sqlCmd.CommandText = strSql;

                // PageNumberVisible is filled from pref.mPageNumber; the field and column names
                // differ, so keep that pairing when changing either.
                sqlCmd.Parameters.AddWithValue("@ViewMode", pref.mViewMode);
                sqlCmd.Parameters.AddWithValue("@PageNumberVisible", pref.mPageNumber);
                sqlCmd.Parameters.AddWithValue("@StatusBarVisible", pref.mStatusBarVisible);
                sqlCmd.ExecuteNonQuery();
            }

            return true;
        }
        #endregion

        #region .. Pref Content        
        /// <summary>
        /// Reads the content preference row with pref_index=1 and passes its sixteen columns,
        /// FontFace as text and all others as integers, to pref.setPref in select-list order.
        /// </summary>
        protected bool _selectDB_Pref_Book(SQLiteConnection sqlCon, PrefBook pref)
        {
            // The select list continues over the next three lines, and the reader indexes 0 to 15
            // below follow its exact order.
            string strSql = "SELECT ContentFormat, FontFace, FontSize, ContentGravity, LineSpace";
            strSql += ", ContentMargin, PageTemplate,BgColor, FontColor, NightMode";
            strSql += ", ScreenNumber, IsSinglePage, ScreenStartX, ScreenStartY, ScreenSizeW, ScreenSizeH";
            strSql += " FROM tbl_Books_Pref_Contents where pref_index=1;";
            
            try
            {
                using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
                {
                    sqlCmd.CommandType = System.Data.CommandType.Text;
                    sqlCmd.CommandText = strSql;

                    using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                    {
                        // Only the first row is used; when none matches, pref is unchanged and the
                        // method still returns true.
                        while (reader.Read())
                        {
                            // Argument positions must match setPref's parameter order: FontFace is
                            // the only GetString, at index 1, and the last four are the screen
                            // number, start position and size values.
                            pref.setPref(
                                  reader.GetInt32(0)
                                , reader.GetString(1)
                                , reader.GetInt32(2)
                                , reader.GetInt32(3)
                                , reader.GetInt32(4)
                                , reader.GetInt32(5)
                                , reader.GetInt32(6)
                                , reader.GetInt32(7)
                                , reader.GetInt32(8)
                                , reader.GetInt32(9)
                                , reader.GetInt32(10)
                                , reader.GetInt32(11)

                                , reader.GetInt32(12)
                                , reader.GetInt32(13)
                                , reader.GetInt32(14)
                                , reader.GetInt32(15)
                                );
                            // Stops after the first row, as in the device preference loader.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read error, such as a NULL column, returns false; pref may already have been
                // set from a row before the error occurred.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the ten display columns of the content preference row; the screen columns that
        /// the select reads are not written here.
        /// </summary>
        protected bool _updateDB_Pref_Book(SQLiteConnection sqlCon, PrefBook pref)
        {
            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                string strSql = "UPDATE tbl_Books_Pref_Contents SET ";
                strSql += " ContentFormat = @ContentFormat";
                strSql += ", FontFace = @FontFace";
                strSql += ", FontSize = @FontSize";
                strSql += ", ContentGravity = @ContentGravity";
                strSql += ", LineSpace = @LineSpace";
                strSql += ", ContentMargin = @ContentMargin";
                strSql += ", PageTemplate = @PageTemplate";
                strSql += ", BgColor = @BgColor";
                strSql += ", FontColor = @FontColor";
                strSql += ", NightMode = @NightMode";
                // Like the device update, this needs an existing pref_index 1 row, since nothing
                // is inserted when none matches.
                strSql += " Where pref_index=1";

                sqlCmd.CommandType = System.Data.CommandType.Text;
                sqlCmd.CommandText = strSql;

                // PageTemplate is filled from pref.mPageStyle; the other parameters take the field
                // whose name matches the column.
                sqlCmd.Parameters.AddWithValue("@ContentFormat", pref.mContentFormat);
                sqlCmd.Parameters.AddWithValue("@FontFace", pref.mFontFace);
                sqlCmd.Parameters.AddWithValue("@FontSize", pref.mFontSize);
                sqlCmd.Parameters.AddWithValue("@ContentGravity", pref.mContentGravity);
                sqlCmd.Parameters.AddWithValue("@LineSpace", pref.mLineSpace);
                sqlCmd.Parameters.AddWithValue("@ContentMargin", pref.mContentMargin);
                sqlCmd.Parameters.AddWithValue("@PageTemplate", pref.mPageStyle);
                sqlCmd.Parameters.AddWithValue("@BgColor", pref.mBgColor);
                sqlCmd.Parameters.AddWithValue("@FontColor", pref.mFontColor);
                sqlCmd.Parameters.AddWithValue("@NightMode", pref.mNightMode);

                sqlCmd.ExecuteNonQuery();
            }

            return true;
        }
        #endregion

    }
}
