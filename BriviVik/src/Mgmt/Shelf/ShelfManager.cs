/*
 * Keeps a list of shelves and the reader's display settings in one shared instance reached through
 * getInstance, and mirrors them to an SQLite database. selectDB_Shelf replaces the in-memory list
 * with the user's rows from tbl_Shelf, and insertDB_Shelf, deleteDB_Shelf and updateDB_AllShelf
 * write changes back. Each public DB method opens a connection through SQLManager, passes it to a
 * worker method and closes it. A shelf's position in the list is its shelf order: addShelf and
 * updateDB_AllShelf set each shelf's Order from its index. The updateDB_ReaderUsedInfo methods
 * store the sort and view settings in the tbl_ReaderUsedInfo row whose Idx is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using BriviVik.DB;

namespace BriviVik.Mgmt.Shelf
{
    /**
     * @brief 서재 메니저 클래스
     */
    public class ShelfManager
    {
        /// <summary>
        /// Shelves in display order; the index into this list is what getShelf, removeShelf and
        /// insertShelf take as nOrder.
        /// </summary>
        List<ShelfInfo> ShelfList = new List<ShelfInfo>();

        /// <summary>
        /// Defaults that stay in effect until a setter changes them; the setter overloads that take
        /// an int cast a stored code to these enums.
        /// </summary>
        EmBookSort BuylistBookSortType = EmBookSort.RecentDate;
        EmBookSort ShelfBookSortType = EmBookSort.Shelf_RegDate;
        EmBookSort_OrderBy ShelfBookSortOrderBy = EmBookSort_OrderBy.Desc;
        EmShelfViewStyle ShelfViewStyle = EmShelfViewStyle.BookCover;
        bool IsRecentReadingBookVisible = true;

        EmBookDisplayStyle BookDisplayStyle = EmBookDisplayStyle.SinglePlusChildDisplay;

        EmActivityType EntryActivityType = EmActivityType.StoreAct;

        bool IsPushMsgReceive = true;      //Push Msg 수신 여부
        bool IsPushMsgUsedVibrator = true; //Push Msg 수신시 진동 사용 여부

        /** 싱글톤 패턴 */
        protected static ShelfManager mSingleton = new ShelfManager();

        /**
         * ctor
         */
        public ShelfManager()
        {
        } // ctor

        public static ShelfManager getInstance()
        {
            return mSingleton;
        }

        public bool isRecentReadingBookVisible()
        {
            return IsRecentReadingBookVisible;
        }

        /// <summary>
        /// Stores 1 as true and any other value, 0 included, as false; _updateDB_ReaderUsedInfo
        /// writes it back as 1 or 0.
        /// </summary>
        public void setRecentReadingBookVisible(int recentReadingBookVisible)
        {
            this.IsRecentReadingBookVisible = (recentReadingBookVisible == 1) ? true : false;
        }

        /// <summary>
        /// Returns ShelfAct regardless of what setEntryActivityType stored, and
        /// _updateDB_ReaderUsedInfo saves this returned value.
        /// </summary>
        public EmActivityType getEntryActivityType()
        {
            return EmActivityType.ShelfAct;
        }

        public void setEntryActivityType(EmActivityType entryActivityType)
        {
            this.EntryActivityType = entryActivityType;
        }

        public bool isPushMsgReceive()
        {
            return IsPushMsgReceive;
        }

        /// <summary>
        /// Same rule as setRecentReadingBookVisible: only 1 means true.
        /// </summary>
        public void setPushMsgReceive(int pushMsgReceive)
        {
            this.IsPushMsgReceive = (pushMsgReceive == 1) ? true : false;
        }

        public bool isPushMsgUsedVibrator()
        {
            return IsPushMsgUsedVibrator;
        }

        public void setPushMsgUsedVibrator(int pushMsgUsedVibrator)
        {
            this.IsPushMsgUsedVibrator = (pushMsgUsedVibrator == 1) ? true : false;
        }

        public void addShelf(ShelfInfo shelfInfo)
        {
            // The new shelf's Order is its index after appending: with three shelves already
            // listed it gets 3. The other shelves' Order values are not touched.
            shelfInfo.setOrder(ShelfList.Count());
            ShelfList.Add(shelfInfo);
        }

        public ShelfInfo createSecretShelf(Context ctx, String userId)
        {
            // Key is 0 here; insertDB_Shelf replaces it with the row id SQLite assigns.
            ShelfInfo secretShelfInfo = new ShelfInfo(EmShelfType.Secret, "비밀서재");
            // Inserting at index 0 shifts every other shelf's index by one, while their Order
            // fields keep their old values until updateDB_AllShelf renumbers them.
            ShelfList.Insert(0, secretShelfInfo);

            // The row is written with this shelf's Order field, which this constructor leaves at
            // 0.
            insertDB_Shelf(ctx, userId, secretShelfInfo);

            return secretShelfInfo;
        }

        public void insertShelf(int nOrder, ShelfInfo shelfInfo)
        {
            // nOrder must lie between 0 and the list count, or List.Insert throws
            // ArgumentOutOfRangeException; the shelf's Order field is not set here.
            ShelfList.Insert(nOrder, shelfInfo);
        }

        public void updateShelfInfoByBookSize()
        {
        }

        public ShelfInfo delShelfByKey(int shelfKey)
        {
            // Removes the first shelf with a matching key and returns it at once, so the loop does
            // not go on over the changed list; returns null when no key matches.
            foreach (ShelfInfo shelf in ShelfList)
            {
                if (shelf.getKey() == shelfKey)
                {
                    ShelfList.Remove(shelf);
                    return shelf;
                }
            }

            return null;
        }

        public void removeShelf(int nOrder)
        {
            // An index outside the list throws ArgumentOutOfRangeException. Remove deletes the
            // first element equal to shelfObj, which, since ShelfInfo does not override Equals, is
            // this same object.
            ShelfInfo shelfObj = ShelfList[nOrder];
            ShelfList.Remove(shelfObj);
        }

        public ShelfInfo getShelf(int nOrder)
        {
            // An out-of-range index is caught here and the method returns null instead of
            // throwing.
            try
            {
                return ShelfList[nOrder];
            }
            catch (Exception e)
            {
            }

            return null;
        }

        public ShelfInfo getShelfByKey(int shelfKey)
        {
            foreach (ShelfInfo shelf in ShelfList)
            {
                if (shelf.getKey() == shelfKey)
                {
                    return shelf;
                }
            }

            return null;
        }

        public ShelfInfo getDefShelf()
        {
            foreach (ShelfInfo shelf in ShelfList)
            {
                if (shelf.getShelfType() == EmShelfType.Default)
                {
                    return shelf;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the list index of the first Default shelf: with a Secret shelf at 0 and the
        /// Default shelf at 1 it returns 1. It also returns 0 when there is no Default shelf, the
        /// same as when the Default shelf is first.
        /// </summary>
        public int getDefShelfOrder()
        {
            int nDefShelfOrder = 0;
            foreach (ShelfInfo shelf in ShelfList)
            {
                if (shelf.getShelfType() == EmShelfType.Default)
                {
                    return nDefShelfOrder;
                }
                nDefShelfOrder++;
            }

            return 0;
        }

        public ShelfInfo getSecretShelf()
        {
            foreach (ShelfInfo shelf in ShelfList)
            {
                if (shelf.getShelfType() == EmShelfType.Secret)
                {
                    return shelf;
                }
            }

            return null;
        }

        public int getShelfSize()
        {
            return ShelfList.Count();
        }

        public List<ShelfInfo> getShelfList()
        {
            return ShelfList;
        }

        /// <summary>
        /// Sets every shelf's BookSize to 0; the return value is always null.
        /// </summary>
        public ShelfInfo initBookSizeAllShelf()
        {
            foreach (ShelfInfo shelf in ShelfList)
            {
                shelf.BookSize = 0;
            }

            return null;
        }


        public EmBookSort getBuylistBookSortType()
        {
            return BuylistBookSortType;
        }

        public void setBuylistBookSortType(EmBookSort bookSortType)
        {
            BuylistBookSortType = bookSortType;
        }

        /// <summary>
        /// Sets BuylistBookSortType, not ShelfBookSortType, casting the integer code to EmBookSort.
        /// </summary>
        public void setBookSortType(int bookSortType)
        {
            BuylistBookSortType = (EmBookSort)bookSortType;
        }

        public EmBookSort getShelfBookSortType()
        {
            return ShelfBookSortType;
        }

        public void setShelfBookSortType(EmBookSort shelfBookSortType)
        {
            this.ShelfBookSortType = shelfBookSortType;
        }

        /// <summary>
        /// Sets the sort field and its direction together; _updateDB_ReaderUsedInfo_OrderStyle
        /// saves exactly this pair.
        /// </summary>
        public void setShelfBookSortType(EmBookSort shelfBookSortType, EmBookSort_OrderBy sortOrderType)
        {
            ShelfBookSortType = shelfBookSortType;
            ShelfBookSortOrderBy = sortOrderType;
        }

        public EmBookSort_OrderBy getShelfBookSortOrderBy()
        {
            return ShelfBookSortOrderBy;
        }

        public void setShelfBookSortOrderBy(EmBookSort_OrderBy shelfBookSortOrderBy)
        {
            this.ShelfBookSortOrderBy = shelfBookSortOrderBy;
        }

        public EmShelfViewStyle getShelfViewStyle()
        {
            return ShelfViewStyle;
        }

        public void setShelfViewStyle(EmShelfViewStyle shelfViewStyle)
        {
            ShelfViewStyle = shelfViewStyle;
        }

        public void setShelfViewStyle(int shelfViewStyle)
        {
            ShelfViewStyle = (EmShelfViewStyle)shelfViewStyle;
        }

        public EmBookDisplayStyle getBookDisplayStyle()
        {
            return BookDisplayStyle;
        }

        public void setBookDisplayStyle(EmBookDisplayStyle displayStyle)
        {
            BookDisplayStyle = displayStyle;
        }

        /// <summary>
        /// Kept apart from each ShelfInfo's Order; in this class only its own getter and setter use
        /// it.
        /// </summary>
        int ShelfOrder;

        public int getShelfOrder()
        {
            return ShelfOrder;
        }

        public void setShelfOrder(int shelfOrder)
        {
            ShelfOrder = shelfOrder;
        }

        #region SQLDB

        public bool selectDB_Shelf(Context ctx, String userId)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            // ctx is not used; only the user id reaches the query.
            Boolean success = _selectDB_Shelf(sqlCon, userId);
            sqlCon.Close();

            return success;
        }

        protected bool _selectDB_Shelf(SQLiteConnection sqlCon, String userId)
        {
            // The list is cleared first, so afterwards it holds only this query's rows, and is
            // empty if the query returns none.
            ShelfList.Clear();
            String sqlSelect = "SELECT ShelfKey, ShelfType, Name, ShelfOrder";
            sqlSelect += " FROM " + "tbl_Shelf";
            sqlSelect += " WHERE OwnerId=@OwnerId";
            // Rows are grouped by the numeric ShelfType and ordered by ShelfOrder within each
            // group, so list indexes follow that grouping, not ShelfOrder alone.
            sqlSelect += " ORDER BY ShelfType asc, ShelfOrder asc";

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                // Declare command type and command text
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.CommandText = sqlSelect;
                sqlCmd.Parameters.AddWithValue("@OwnerId", userId);

                using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are read by their position in the SELECT: key, type, name,
                        // order; the constructor casts the int type to EmShelfType.
                        ShelfList.Add(new ShelfInfo(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3)));
                    }
                }

            }
            // Returns true whenever no exception was thrown.
            return true;
        }

        public bool insertDB_Shelf(Context ctx, String userId, ShelfInfo shelfObj)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            bool success = _insertDB_Shelf(sqlCon, userId, shelfObj);
            sqlCon.Close();

            return success;
        }

        public bool deleteDB_Shelf(Context ctx, String userId, EmShelfType delShelfType, int delShelfKey, int defaultShelfKey)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            bool success = _deleteDB_Shelf(sqlCon, userId, delShelfType, delShelfKey, defaultShelfKey);
            sqlCon.Close();

            return success;
        }

        public bool updateDB_AllShelf(Context ctx, String userId)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            bool success = _updateDB_AllShelf(sqlCon, userId);
            sqlCon.Close();

            return success;
        }



        private bool _deleteDB_Shelf(SQLiteConnection sqlCon, String userId, EmShelfType delShelf, int delShelfKey, int defaultShelfKey)
        {
            // The shelf delete and the book statement run in one transaction, begun and committed
            // through SQLManager.
            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = CommandType.Text;

                //선반 삭제
                String strQuery = "DELETE FROM " + "tbl_Shelf" + " Where ShelfKey in ("
                        + delShelfKey + ")";

                // The shelf row is deleted by key alone; the OwnerId condition applies only to the
                // book statements below.
                sqlCmd.CommandText = strQuery;
                sqlCmd.ExecuteNonQuery();

                // The parameter is added after the first statement has run and stays on the
                // command for whichever book statement follows.
                sqlCmd.Parameters.AddWithValue("@OwnerId", userId);

                // Deleting a Secret shelf deletes its books. Deleting any other type moves its
                // books to defaultShelfKey, so that key should belong to a shelf that still
                // exists.
                if (delShelf == EmShelfType.Secret)
                {
                    //비밀서재의 도서 삭제
                    strQuery = "DELETE FROM " + "tbl_books" + " Where ShelfKey="
                            + delShelfKey + " And OwnerId=@OwnerId";

                    sqlCmd.CommandText = strQuery;
                    sqlCmd.ExecuteNonQuery();

                }
                else
                {
                    //선반의 도서를 기본 선반으로 보낸다. (비밀서재가 아닌 경우)
                    String strQueryUpdate = "UPDATE " + "tbl_books" + " SET ";
                    strQueryUpdate += " ShelfKey = " + defaultShelfKey;
                    strQueryUpdate += " Where ShelfKey=" + delShelfKey + " And OwnerId=@OwnerId";

                    sqlCmd.CommandText = strQueryUpdate;
                    sqlCmd.ExecuteNonQuery();
                }
            }

            SQLManager.CommitTran(sqlCon);

            return true;
        }


        private bool _insertDB_Shelf(SQLiteConnection sqlCon, String userId, ShelfInfo shelfObj)
        {
            String sqlInsert = "INSERT INTO  " + "tbl_Shelf" + " (OwnerId, ShelfType, ShelfOrder, Name )";
            sqlInsert += " VALUES ( @OwnerId, @ShelfType, @ShelfOrder, @Name);";

            // The insert and the row-id query share one transaction and connection, because
            // last_insert_rowid reports the last insert made on that same connection.
            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                // Declare command type and command text
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.CommandText = sqlInsert;

                sqlCmd.Parameters.AddWithValue("@OwnerId", userId);
                sqlCmd.Parameters.AddWithValue("@ShelfType", shelfObj.getShelfType());
                sqlCmd.Parameters.AddWithValue("@ShelfOrder", shelfObj.getOrder());
                sqlCmd.Parameters.AddWithValue("@Name", shelfObj.getName());

                sqlCmd.ExecuteNonQuery();

                // Reads back the rowid SQLite assigned to the new row and stores it as the shelf's
                // key, replacing the 0 or other key it had.
                sqlCmd.CommandText = "select last_insert_rowid()";
                long lngRowId = (long)sqlCmd.ExecuteScalar();

                shelfObj.setKey(lngRowId);
            }

            SQLManager.CommitTran(sqlCon);

            return true;
        }


        protected bool _updateDB_AllShelf(SQLiteConnection sqlCon, String userId)
        {
            SQLManager.BeginTran(sqlCon);

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                int count = 0;
                // Walks the list in order and sets each shelf's Order, and the saved ShelfOrder,
                // to its index. After createSecretShelf puts the secret shelf first, it gets 0 and
                // the others get 1, 2 and so on.
                foreach (ShelfInfo shelf in ShelfList)
                {
                    shelf.setOrder(count);

                    String qEBook = " UPDATE " + "tbl_Shelf" + " SET ";
                    qEBook += " ShelfOrder = @ShelfOrder";
                    qEBook += ", Name = @Name";
                    qEBook += " Where ShelfKey=" + shelf.getKey() + " And OwnerId=@OwnerId";

                    sqlCmd.CommandType = CommandType.Text;
                    sqlCmd.CommandText = qEBook;

                    sqlCmd.Parameters.AddWithValue("@ShelfOrder", shelf.getOrder());
                    sqlCmd.Parameters.AddWithValue("@Name", shelf.getName());
                    sqlCmd.Parameters.AddWithValue("@OwnerId", userId);

                    sqlCmd.ExecuteNonQuery();

                    count++;
                }
            }

            SQLManager.CommitTran(sqlCon);

            return true;
        }


        public bool updateDB_ReaderUsedInfo(Context ctx)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            Boolean success = _updateDB_ReaderUsedInfo(sqlCon);
            sqlCon.Close();

            return success;
        }

        public bool updateDB_ReaderUsedInfo_OrderStyle(Context ctx)
        {
            SQLiteConnection sqlCon = SQLManager.open();
            Boolean success = _updateDB_ReaderUsedInfo_OrderStyle(sqlCon);
            sqlCon.Close();

            return success;
        }

        protected bool _updateDB_ReaderUsedInfo(SQLiteConnection sqlCon)
        {
            // Values are read from the shared instance rather than from this, so they differ only
            // when this is a second ShelfManager built with the public constructor.
            ShelfManager shelfMgr = getInstance();

            String qukNode = "UPDATE " + "tbl_ReaderUsedInfo" + " SET ";
            qukNode += " ShelfBookSortType = @ShelfBookSortType";
            qukNode += ", ShelfBookSortOrderType = @ShelfBookSortOrderType";
            qukNode += ", ShelfViewStyle = @ShelfViewStyle";
            qukNode += ", RecentReadingBookVisible = @RecentReadingBookVisible";
            qukNode += ", BookDisplayStyle = @BookDisplayStyle";
            qukNode += ", EntryActivity = @EntryActivity";
            // Only the row with Idx 1 is updated; if that row is missing nothing is written and
            // the method still returns true.
            qukNode += " Where Idx=1";

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                // Declare command type and command text
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.CommandText = qukNode;

                sqlCmd.Parameters.AddWithValue("@ShelfBookSortType", shelfMgr.getShelfBookSortType());
                sqlCmd.Parameters.AddWithValue("@ShelfBookSortOrderType", shelfMgr.getShelfBookSortOrderBy());
                sqlCmd.Parameters.AddWithValue("@ShelfViewStyle", shelfMgr.getShelfViewStyle());
                // The bool is stored as 1 or 0, the form that setRecentReadingBookVisible reads
                // back.
                sqlCmd.Parameters.AddWithValue("@RecentReadingBookVisible", (shelfMgr.isRecentReadingBookVisible()) ? 1 : 0);
                sqlCmd.Parameters.AddWithValue("@BookDisplayStyle", shelfMgr.getBookDisplayStyle());
                sqlCmd.Parameters.AddWithValue("@EntryActivity", shelfMgr.getEntryActivityType());

                sqlCmd.ExecuteNonQuery();
            }

            return true;
        }

        protected bool _updateDB_ReaderUsedInfo_OrderStyle(SQLiteConnection sqlCon)
        {
            // Writes only the two sort columns of the same Idx 1 row, leaving the view, display
            // and entry columns as they were.
            ShelfManager shelfMgr = getInstance();

            String qukNode = "UPDATE " + "tbl_ReaderUsedInfo" + " SET ";
            qukNode += " ShelfBookSortType = @ShelfBookSortType";
            qukNode += ", ShelfBookSortOrderType = @ShelfBookSortOrderType";
            qukNode += " Where Idx=1";

            using (SQLiteCommand sqlCmd = sqlCon.CreateCommand())
            {
                // Declare command type and command text
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.CommandText = qukNode;

                sqlCmd.Parameters.AddWithValue("@ShelfBookSortType", shelfMgr.getShelfBookSortType());
                sqlCmd.Parameters.AddWithValue("@ShelfBookSortOrderType", shelfMgr.getShelfBookSortOrderBy());
                sqlCmd.ExecuteNonQuery();
            }

            return true;
        }

        #endregion
    }
}
