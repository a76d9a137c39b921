using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;


using BriviVik.Mgmt.Shelf;

using BriviVik.Html;
using BriviVik.Html.Rendering;

using BriviVik.DB;

using System.Data.SQLite;

namespace BriviVik.Mgmt.Books
{
	//============================================================
	//
	//============================================================
	public class BookPool
	{
		/// <summary>
		/// The single shared instance is built when the type is initialised, so getInstance returns
		/// a usable pool without any earlier setup call.
		/// </summary>
		protected static BookPool mSingleton = new BookPool();

			//=== 現在ビューワに表示されている書籍。
		private Book SelectedBook = null;

		public int mSelectedBookParaIndex;
		public int mSelectedBookElementIndex;
		public int mSelectedBookCharIndex;

		/// <summary>
		/// Every Book known to this process, keyed by book key. The shelf load, the buy list and
		/// the search list all share this dictionary, so one key maps to one Book object. The key
		/// lists below hold only keys and resolve them through this pool.
		/// </summary>
		private Dictionary<string, Book> Pool = new Dictionary<string, Book>();
		/// <summary>
		/// Zero-based position in SelectedBkAutoPagingInfo_Ver of the page being shown. It starts
		/// at 1, but setSelectedBook and clearAutoPagingInfo reset it to 0.
		/// </summary>
		private int AutoPagingIndex = 1;

			//=== Epub book paging list
		private List<PageInfo> SelectedBkAutoPagingInfo_Ver = new List<PageInfo>();

			//=== store, RentalBookKey, 配下の書籍情報のみ保有する。各booklist書籍の共通情報は保有しない。

		private EmServiceGoodsType ServiceGoodsType = EmServiceGoodsType.EBook;

			//=== Entry in Shopping list.
		private string SearchBookLastNumber_EBook = "";
		/// <summary>
		/// Search result keys, in the order they were added. The matching Book objects live in
		/// Pool. addSearchBookKey skips keys that are already present, but addSearchBook appends
		/// without that check.
		/// </summary>
		private List<string> SearchBookKeyList_EBook = new List<string>();

		
			//=== Entry in Shopping list.
		private string BuyBookLastNumber_EBook = "";
		/// <summary>
		/// Buy list keys used while ServiceGoodsType is EBook. BuyBookKeyList_Serial takes the same
		/// role for every other goods type, and getBuyBookKeyList and the add and delete methods
		/// choose between the two lists by the current type.
		/// </summary>
		private List<string> BuyBookKeyList_EBook = new List<string>();

			//=== Entre in Shopping list.
		private List<string> BuyBookKeyList_Serial = new List<string>();

		public int BuyBookTotalSize = 0;
		public int SearchBookTotalSize = 0;
		/// <summary>
		/// One-based page counter for the serial buy list. deleteAllBook, and deleteBuyBookKeyList
		/// in non-EBook mode, set it back to 1.
		/// </summary>
		private int PageIndex_BuyBookList_Serial = 1;

		public List<Book>			FreeloadBookItemList = new List<Book>();

		//----------------------------------------------------------
		// CTOR
		//----------------------------------------------------------
		public BookPool()
		{
		}

		//----------------------------------------------------------
		// 本棚WebApi格納用のメモリとして、静的メモリ数を作る。
		// ディバイス側には、静的プールを作らずに、本棚WebApiの
		//  情報は格納しない。
		// 閲覧済みデータ(webから取得してはいるが)は、DBを押さえる。
		//----------------------------------------------------------
		public static void createInstance()
		{
			if (mSingleton == null)
			{
				lock (mSingleton) //guard for thread safety
				{
					mSingleton = new BookPool();
				}
			}
		}

		/// <summary>
		/// Returns the shared instance that holds the pool, key lists and paging state.
		/// _selectDB_Book_PagingInfo also writes through this instance rather than through the
		/// object it is called on.
		/// </summary>
		public static BookPool getInstance()
		{
			return mSingleton;
		}

		//----------------------------------------------------------
		// ロケール非依存処理群
		//----------------------------------------------------------
		public void addBook(string key, Book book)
		{
			// Dictionary.Add throws on a duplicate or null key, and the empty catch discards that
			// exception, so the Book first registered under a key stays and the new one is dropped
			// without notice.
			try
			{
				Pool.Add(key, book);
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Switching books throws away the previous book's page boundaries and returns to page 0.
		/// Because selectDB_BookDatas loads paging rows into the same list, this must be called
		/// before that load, or the rows just read are cleared.
		/// </summary>
		public void setSelectedBook(Book selectedBook)
		{
			SelectedBook = selectedBook;
			SelectedBkAutoPagingInfo_Ver.Clear();

			AutoPagingIndex = 0;
		}

		/// <summary>
		/// Same reset as setSelectedBook but keeps the current book, so the list can be rebuilt
		/// with addPageItemInfo_Ver from an empty state.
		/// </summary>
		public void clearAutoPagingInfo()
		{
			SelectedBkAutoPagingInfo_Ver.Clear();

			AutoPagingIndex = 0;
		}

		public Book getSelectedBook()
		{
			return SelectedBook;
		}

		/// <summary>
		/// Number of page entries currently known for the selected book, which is also the total
		/// page count passed to Book.setPageIndex.
		/// </summary>
		public int getPageItemInfoSize(Activity act)
		{ 
			return SelectedBkAutoPagingInfo_Ver.Count();
		}   

		public void addPageItemInfo_Ver(int nPageIndex, PageInfo pageItem)
		{
			// List.Insert requires 0 ≤ nPageIndex ≤ Count and throws ArgumentOutOfRangeException
			// otherwise. Inserting 0, 1, 2 in turn simply appends them, while inserting at 1 into
			// a list of three shifts the old entries 1 and 2 up to 2 and 3.
			SelectedBkAutoPagingInfo_Ver.Insert(nPageIndex, pageItem);
		}

		public PageInfo getPageItemInfo(int nPageIndex, Activity act)
		{
			// Plain list indexing with no clamp, so an index outside 0..Count-1 throws
			// ArgumentOutOfRangeException.
			return SelectedBkAutoPagingInfo_Ver[nPageIndex];
		}   

		/// <summary>
		/// Builds the tuple list that insertDB_Book_PagingInfo appends after "Values". It reads
		/// SelectedBook directly, so a book must be selected first.
		/// </summary>
		public StringBuilder getPageItemInfo_Ver()
		{
			// Single quotes are doubled because the key and owner id go into SQL string literals,
			// so a key ab'c is written as 'ab''c'. A null id becomes an empty literal.
			string strOwnerId = (SelectedBook.getOwnerId() ?? "").Replace("'", "''");
			string strBookKey = (SelectedBook.getBookKey() ?? "").Replace("'", "''");

			StringBuilder strPagingInfo = new StringBuilder();

			// With no pages the builder is returned empty and no tuple text is produced.
			if ( SelectedBkAutoPagingInfo_Ver.Count() == 0 )
				return strPagingInfo;

			PageInfo pageItemInfo = null;

			pageItemInfo = SelectedBkAutoPagingInfo_Ver[0];
			// The first tuple carries no leading comma and always has page number 0. Its eleven
			// values follow the column list in insertDB_Book_PagingInfo: BookKey, OwnerId,
			// PageIndex, the start paragraph, element and data position, the end paragraph,
			// element and data position, then StartPosValue and EndPosValue.
			strPagingInfo.Append("( '" + strBookKey + "', '" + strOwnerId + "', 0, " + pageItemInfo.StartParaIdx + ", " + pageItemInfo.StartEleIdx + ", " + pageItemInfo.StartDataPos + ", "
									 + pageItemInfo.EndParaIdx + ", " + pageItemInfo.EndEleIdx + ", " + pageItemInfo.EndDataPos + ", " + pageItemInfo.StartPosValue + ", " + pageItemInfo.EndPosValue + ")");
			
			int nPageItemCount = SelectedBkAutoPagingInfo_Ver.Count();
			// Starts at 1 because entry 0 was written above. For three pages the result is "( …,
			// 0, … ) , ( …, 1, … ) , ( …, 2, … )".
			for (int i = 1; i < nPageItemCount; i++)
			{
				pageItemInfo = SelectedBkAutoPagingInfo_Ver[i];

				// The third value is the list position, so page numbers in the stored rows run 0, 1,
				// 2 … in list order.
				strPagingInfo.Append(" , ( '" + strBookKey + "', '" + strOwnerId + "', " + i + ", " + pageItemInfo.StartParaIdx 
															+ ", " + pageItemInfo.StartEleIdx + ", " + pageItemInfo.StartDataPos + ", " 
															+ pageItemInfo.EndParaIdx + ", " + pageItemInfo.EndEleIdx + ", " + pageItemInfo.EndDataPos
															+ ", " + pageItemInfo.StartPosValue + ", " + pageItemInfo.EndPosValue + ")");
			}

			return strPagingInfo;
		}

		public int searchAutoPageItem(int paraIndex, int eleIndex, int charIndex, Activity act)
		{
			return searchAutoPageItem_Ver(paraIndex, eleIndex, charIndex);

		}

		private int searchAutoPageItem_Ver(int paraIndex, int eleIndex, int charIndex)
		{
			int nTotalPageCount = SelectedBkAutoPagingInfo_Ver.Count();

			return -1;

		}

		public int getAutoPagingIndex()
		{
			return AutoPagingIndex;
		}

		/// <summary>
		/// Clamps the requested page into the list and reports the result to the selected book
		/// together with the page total. With 10 pages, a request for 15 becomes 9 and a request
		/// for -3 becomes 0.
		/// </summary>
		public void setAutoPagingIndex(int nPageIndex, Activity act)
		{
			// Negative requests become the first page.
			if (nPageIndex <= 0)
			{
				nPageIndex = 0;
			}

			int nTotalPage = 0;

			// The upper clamp runs after the lower one, so with an empty list the Count - 1 of -1
			// wins and the stored index becomes -1, with a total of 0 passed to setPageIndex.
			if (nPageIndex >= SelectedBkAutoPagingInfo_Ver.Count() - 1)
			{
				nPageIndex = SelectedBkAutoPagingInfo_Ver.Count() - 1;
			}

			nTotalPage = SelectedBkAutoPagingInfo_Ver.Count();
			
			AutoPagingIndex = nPageIndex;

			// SelectedBook must be set, or this line throws NullReferenceException after
			// AutoPagingIndex has already changed.
			SelectedBook.setPageIndex(AutoPagingIndex, nTotalPage);
		}

		/// <summary>
		/// Steps one page forward. At the last page it returns the current index without calling
		/// setPageIndex, so with 5 pages an index of 4 stays 4. Otherwise the new index and the
		/// total go to the selected book.
		/// </summary>
		public int AutoPagingIndex_Increase()
		{
			if (AutoPagingIndex == SelectedBkAutoPagingInfo_Ver.Count() - 1)
				return AutoPagingIndex;

			AutoPagingIndex++;
			SelectedBook.setPageIndex( AutoPagingIndex, SelectedBkAutoPagingInfo_Ver.Count());

			return AutoPagingIndex;
		}

		/// <summary>
		/// Steps one page back and stops at page 0 without notifying the book. Any other index is
		/// decremented and pushed to SelectedBook together with the current page total.
		/// </summary>
		public int AutoPagingIndex_Decrease()
		{
			if (AutoPagingIndex == 0)
				return AutoPagingIndex;
			
			AutoPagingIndex--;
			SelectedBook.setPageIndex( AutoPagingIndex, SelectedBkAutoPagingInfo_Ver.Count());

			return AutoPagingIndex;
		}

		/// <summary>
		/// Appends the placeholder key ConfigValue.gBookKeyByNull to the buy list chosen by the
		/// current goods type. There is no duplicate check here, so repeated calls add repeated
		/// placeholders.
		/// </summary>
		public void addBuyBookKey_ByNullBook()
		{
			if (ServiceGoodsType == EmServiceGoodsType.EBook)
			{
				BuyBookKeyList_EBook.Add(ConfigValue.gBookKeyByNull);
			}
			else
			{
				BuyBookKeyList_Serial.Add(ConfigValue.gBookKeyByNull);
			}
		}

		/// <summary>
		/// List.Remove deletes only the first matching placeholder, so each call undoes one
		/// addBuyBookKey_ByNullBook call. With none present it does nothing.
		/// </summary>
		public void deleteBuyBookKey_ByNullBook()
		{
			if (ServiceGoodsType == EmServiceGoodsType.EBook)
			{
				BuyBookKeyList_EBook.Remove(ConfigValue.gBookKeyByNull);
			}
			else
			{
				BuyBookKeyList_Serial.Remove(ConfigValue.gBookKeyByNull);
			}
		}
		/// <summary>
		/// Appends incoming keys that are not already in the list for the current goods type,
		/// keeping their order. Because each check runs against the list as it grows, a key
		/// repeated inside addBuyBookKeyList is added only once.
		/// </summary>
		public void addBuyBookKey(List<string> addBuyBookKeyList)
		{
			if (ServiceGoodsType == EmServiceGoodsType.EBook)
			{
				foreach (string strBookKey in addBuyBookKeyList)
				{
					if (!BuyBookKeyList_EBook.Contains(strBookKey))
					{
						BuyBookKeyList_EBook.Add(strBookKey);
					}
				}
			}
			else
			{
				foreach (string strBookKey in addBuyBookKeyList)
				{
					if (!BuyBookKeyList_Serial.Contains(strBookKey))
					{
						BuyBookKeyList_Serial.Add(strBookKey);
					}
				}
			}
		}

		/// <summary>
		/// Merges a book into the pool without touching any key list. If the key is already pooled,
		/// only the thumbnail server path of the existing Book is refreshed and newBook is
		/// discarded; otherwise newBook itself is stored. Both goods-type branches do the same
		/// thing.
		/// </summary>
		public void addBuyBookItem(Book newBook)
		{
			try
			{
				if (ServiceGoodsType == EmServiceGoodsType.EBook)
				{
					// A null book key makes ContainsKey throw ArgumentNullException, which the
					// catch below discards, leaving the pool unchanged.
					if (Pool.ContainsKey(newBook.getBookKey()))
					{
						Pool[newBook.getBookKey()].setThumbImageServerPath( newBook.gtThumbImageServerPath());
					}
					else
					{
						Pool.Add(newBook.getBookKey(), newBook);
					}
				}
				else
				{
					if (Pool.ContainsKey(newBook.getBookKey()))
					{
						Pool[newBook.getBookKey()].setThumbImageServerPath(newBook.gtThumbImageServerPath());
					}
					else
					{
						Pool.Add(newBook.getBookKey(), newBook);
					}
				}
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Appends search keys that are not yet listed. Both branches write
		/// SearchBookKeyList_EBook, so the goods type does not change the target list.
		/// </summary>
		public void addSearchBookKey(List<string> addSearchBookKeyList)
		{ 
			if (ServiceGoodsType == EmServiceGoodsType.EBook)
			{
				foreach (string strBookKey in addSearchBookKeyList)
				{
					if (!SearchBookKeyList_EBook.Contains(strBookKey))
					{
						SearchBookKeyList_EBook.Add(strBookKey);
					}
				}
			}
			else
			{
				foreach (string strBookKey in addSearchBookKeyList)
				{
					if (!SearchBookKeyList_EBook.Contains(strBookKey))
					{
						SearchBookKeyList_EBook.Add(strBookKey);
					}
				}
			}
		}

		/// <summary>
		/// Same pool merge as addBuyBookItem, then the key is appended to the search list with no
		/// duplicate check, so adding one book twice lists it twice. If the pool step throws, the
		/// catch also skips adding the key.
		/// </summary>
		public void addSearchBook(Book newBook)
		{
			try
			{
				if (ServiceGoodsType == EmServiceGoodsType.EBook)
				{
					if (Pool.ContainsKey(newBook.getBookKey()))
					{
						Pool[newBook.getBookKey()].setThumbImageServerPath(newBook.gtThumbImageServerPath());
					}
					else
					{
						Pool.Add(newBook.getBookKey(), newBook);
					}

					SearchBookKeyList_EBook.Add(newBook.getBookKey());
				}
				else
				{
					if (Pool.ContainsKey(newBook.getBookKey()))
					{
						Pool[newBook.getBookKey()].setThumbImageServerPath(newBook.gtThumbImageServerPath());
					}
					else
					{
						Pool.Add(newBook.getBookKey(), newBook);
					}

					SearchBookKeyList_EBook.Add(newBook.getBookKey());
				}
			}
			catch (Exception e)
			{
			}
		}

		public bool containBook(string key)
		{
			return Pool.ContainsKey(key);
		}

		public int getPoolSize()
		{
			return Pool.Count();
		}

		/// <summary>
		/// Returns null instead of throwing when the key is missing (KeyNotFoundException) or null
		/// (ArgumentNullException), because the catch discards both.
		/// </summary>
		public Book getBook(string key)
		{
			try
			{
				return Pool[key];
			}
			catch (Exception e)
			{
			}

			return null;
		}

		public int getPageIndex_BuyBookList_Serial()
		{
			return PageIndex_BuyBookList_Serial;
		}

		public void setPageIndex_BuyBookList_Serial(int nPageIndex)
		{
			PageIndex_BuyBookList_Serial = nPageIndex;
		}


		/// <summary>
		/// The last-number strings are kept exactly as given. deleteAllBook, deleteBuyBookKeyList
		/// in EBook mode and deleteSearchBookKeyList reset them to empty.
		/// </summary>
		public string getBuyBookLastNumber()
		{
			return BuyBookLastNumber_EBook;
		}

		public void setBuyBookLastNumber(string lastNumber)
		{
			BuyBookLastNumber_EBook = lastNumber;
		}

		public string getSearchBookLastNumber()
		{
			return SearchBookLastNumber_EBook;
		}

		public void setSearchBookLastNumber(string lastNumber)
		{
			SearchBookLastNumber_EBook = lastNumber;
		}

		/// <summary>
		/// Returns the live list rather than a copy, so changes made by the caller change the
		/// pool's own buy list. The list returned depends on the goods type at the time of the
		/// call.
		/// </summary>
		public List<string> getBuyBookKeyList()
		{
			if (ServiceGoodsType == EmServiceGoodsType.EBook)
			{
				return BuyBookKeyList_EBook;
			}

			return BuyBookKeyList_Serial;
		}


		/// <summary>
		/// There is a single search list, so the goods type does not matter here.
		/// </summary>
		public List<string> getSearchBookKeyList()
		{
				return SearchBookKeyList_EBook;
		}

		/// <summary>
		/// Dictionary.Remove returns false for an absent key instead of throwing. Only a null key
		/// reaches the catch. The key lists are not touched, so keys that point to a removed book
		/// stay in them.
		/// </summary>
		public void deleteBook(string key)
		{
			try
			{
				Pool.Remove(key);
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Resets every list, counter and cursor, sets the goods type back to EBook and empties the
		/// pool. SelectedBook and the paging list are left as they are.
		/// </summary>
		public void deleteAllBook()
		{
			ServiceGoodsType = EmServiceGoodsType.EBook;

			BuyBookLastNumber_EBook = "";
			BuyBookKeyList_EBook.Clear();
			PageIndex_BuyBookList_Serial = 1;
			BuyBookKeyList_Serial.Clear();

			SearchBookLastNumber_EBook = "";
			SearchBookKeyList_EBook.Clear();

			Pool.Clear();
		}

		/// <summary>
		/// Clears only the buy list for the current goods type, so the other list keeps its keys.
		/// EBook also drops its last number, while Serial resets its page counter to 1.
		/// </summary>
		public void deleteBuyBookKeyList()
		{
			if (ServiceGoodsType == EmServiceGoodsType.EBook)
			{ 
				BuyBookKeyList_EBook.Clear();
				BuyBookLastNumber_EBook = "";
			}
			else
			{
				BuyBookKeyList_Serial.Clear();
				PageIndex_BuyBookList_Serial = 1;
			}
		}

		public void deleteSearchBookKeyList()
		{
			SearchBookLastNumber_EBook = "";
			SearchBookKeyList_EBook.Clear();
		}

		public EmServiceGoodsType getServiceGoodsType()
		{
			return ServiceGoodsType;
		}

		/// <summary>
		/// Changing the type only redirects later buy-list calls. Keys already stored in either
		/// list remain.
		/// </summary>
		public void setServiceGoodsType(EmServiceGoodsType svcGoodsType)
		{
			ServiceGoodsType = svcGoodsType;
		}


		//----------------------------------------------------------
		// ロケール依存処理群
		//----------------------------------------------------------

		//----- book selection section: start
		public bool selectDB_Book( Context ctx, string strUserId)
		{
			// The pool is emptied before reloading, so books no longer in the database disappear
			// from memory. The buy and search key lists are not cleared and may still hold those
			// keys.
			Pool.Clear();

			// Each public DB method opens its own connection here and closes it after its helper
			// returns. Helpers receive an open connection and never open or close one themselves.
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _selectDB_Book( ctx, sqlCon, strUserId);
			
			sqlCon.Close();

			return result;
		}
		//----- book selection section: end

		//----- book insertion section: start
		public bool insertDB_Book(Context ctx, Book book)
		{
			// Registers a new book: the tbl_Books row (which also sets book.AKey), the preference
			// step, a fresh recent-page row, then the viewer type, read direction and status. Each
			// helper begins and commits its own transaction, so these writes are committed one by
			// one rather than as a single unit.
			SQLiteConnection sqlCon = SQLManager.open();

			_insertDB_Book(sqlCon, book);
			_insertDB_Pref_Book(sqlCon, book);
			_insertDB_Book_RecentPageInfo(sqlCon, book);
			_updateDB_BookStatus(sqlCon, book);
			
			// The book is marked as having its data loaded once its recent-page row exists, which
			// is the opposite of insertDB_BookMetadata.
			book.setLoadedBookDatas(true);

			sqlCon.Close();

			return true;
		}

		/// <summary>
		/// Writes only the tbl_Books row and the preference step and marks the book as not loaded.
		/// insertDB_BookMetafile later adds the recent-page row, table of contents, cover href and
		/// status and sets the flag to true.
		/// </summary>
		public bool insertDB_BookMetadata( Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			_insertDB_Book(sqlCon, book);
			_insertDB_Pref_Book(sqlCon, book);
			
			book.setLoadedBookDatas( false);

			sqlCon.Close();

			return true;
		}

		/// <summary>
		/// After this call bkMark.AKey holds the new row id, which updateDB_Note and deleteDB_Note
		/// use to target the note.
		/// </summary>
		public bool insertDB_Note(Context ctx, Book book, NoteAnnotation bkMark)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			_insertDB_Note(sqlCon, book, bkMark);

			sqlCon.Close();

			return true;
		}
		/// <summary>
		/// aKey is the note row id assigned by insertDB_Note or read back by _selectDB_Notes.
		/// </summary>
		public bool deleteDB_Note(Context ctx, long aKey)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _deleteDB_Note(sqlCon, aKey);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// The row is chosen by bkMark.AKey, so the note must already have been inserted or loaded
		/// from the database.
		/// </summary>
		public bool updateDB_Note(Context ctx, NoteAnnotation bkMark)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			_updateDB_Note(sqlCon, bkMark);

			sqlCon.Close();

			return true;
		}

		//===========================================================
		// PagingInfo
		//===========================================================
		// get pagin info
		//----------------------------------------------------------
		private bool _selectDB_Book_PagingInfo(SQLiteConnection sqlCon, Book book)
		{
			string qry = "";
			// Rows go into the singleton's paging list, so this load is seen by every caller of
			// getInstance, not only by the object the method was called on.
			BookPool pool = getInstance();

			// Columns are read by position: 0 is the page number, 1 to 3 the start paragraph,
			// element and character, 4 to 6 the matching end values, and 7 and 8 the 64-bit start
			// and end position values.
			qry = "SELECT PageIndex, StartParaIndex, StartEleIndex, StartCharIndex, EndParaIndex , EndEleIndex,  EndCharIndex, StartPosValue, EndPosValue ";
			qry += " FROM tbl_Books_PagingInfo";
			qry = qry + " Where BookKey=@BookKey and OwnerId=@OwnerId";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				sqlCom.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read()) 
					{
						PageInfo pageInfo = new PageInfo();
						pageInfo.startInfo(reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt64(7));
						pageInfo.endInfo(reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt64(8));

						// The stored page number is used as the insert position, so
						// addPageItemInfo_Ver's 0 ≤ index ≤ Count rule applies to the rows in the
						// order they come back.
						pool.addPageItemInfo_Ver(reader.GetInt32(0), pageInfo);
					}
				}
			}

			return true;
		}
		//----------------------------------------------------------
		// book paging infomation insertion
		//----------------------------------------------------------
		public bool insertDB_Book_PagingInfo( Context ctx, Book book, StringBuilder strPagingInfo)
		{
			// Replaces a book's stored page boundaries: the old rows for this book and owner are
			// deleted and the new tuples inserted inside one transaction. strPagingInfo is
			// normally the output of getPageItemInfo_Ver for the same book.
			SQLiteConnection sqlCon = SQLManager.open();
			SQLManager.BeginTran(sqlCon);

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;

				string strBookCondition = "BookKey = @BookKey And OwnerId=@OwnerId";
				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				sqlCom.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

				// The DELETE binds key and owner as parameters, while the INSERT below takes them
				// as literal text already embedded in strPagingInfo.
				string qry = "DELETE FROM tbl_Books_PagingInfo Where " + strBookCondition;
				sqlCom.CommandText = qry;
				sqlCom.ExecuteNonQuery();

				qry = "Insert Into tbl_Books_PagingInfo";
				qry += " ( BookKey, OwnerId, PageIndex, StartParaIndex, StartEleIndex, StartCharIndex, EndParaIndex , EndEleIndex,  EndCharIndex, StartPosValue, EndPosValue  )";
				qry += " Values ";
				// Each tuple must supply the eleven columns in the order listed above. One
				// statement inserts every page row.
				qry += strPagingInfo.ToString();
				qry += ";";

				sqlCom.CommandText = qry;
				sqlCom.ExecuteNonQuery();
			}
			SQLManager.CommitTran(sqlCon);

			return true;
		}

		//----------------------------------------------------------
		// paging information deletion
		//----------------------------------------------------------
		public bool deleteDB_Book_PagingInfo(Context ctx, Book book)
		{
			// Drops all cached page rows for one book and owner, so the next paging load for that
			// book finds nothing.
			SQLiteConnection sqlCon = SQLManager.open();
			SQLManager.BeginTran(sqlCon);

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;

				string strBookCondition = "BookKey = @BookKey And OwnerId=@OwnerId ";
				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				sqlCom.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

				string qry = "DELETE FROM tbl_Books_PagingInfo Where " + strBookCondition;
				sqlCom.CommandText = qry;
				sqlCom.ExecuteNonQuery();
			}
			SQLManager.CommitTran(sqlCon);

			sqlCon.Close();

			return true;
		}

		//----- book insertion section: end

		//----- book infomation section: start
		public bool insertDB_BookMetafile( Context ctx, Book book)
		{
			// Completes a book registered by insertDB_BookMetadata: the recent-page row, the spine
			// and NCX table of contents from the book's in-memory lists, the cover href, and the
			// viewer status fields.
			SQLiteConnection sqlCon = SQLManager.open();

			_insertDB_Book_RecentPageInfo(sqlCon, book);
			_insertDB_initToc(sqlCon, book);
			//=== メタデータ形式の場合の必要処理
			_updateDB_BookMetaData(sqlCon, book);

			//=== メタデータファイルを読み込む際に更新する項目。
			_updateDB_BookStatus(sqlCon, book);

			book.setLoadedBookDatas(true);

			sqlCon.Close();

			return true;
		}

		/// <summary>
		/// Creates the position row from the book's in-memory paragraph, element, character,
		/// position value, page and recent time.
		/// </summary>
		public bool insertDB_Book_RecentPageInfo(Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _insertDB_Book_RecentPageInfo(sqlCon, book);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Only updates an existing position row, and also copies recent time and page numbers into
		/// tbl_Books and into the parent book row. If no recent-page row was ever inserted, the
		/// first UPDATE changes nothing.
		/// </summary>
		public bool updateDB_Book_RecentPageInfo( Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _updateDB_Book_RecentPageInfo( sqlCon, book);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Appends to bookList without clearing it, so the caller passes an empty list for a fresh
		/// result.
		/// </summary>
		public bool selectDB_Book_RecentBookList(List<string> bookList, Context ctx, string strUserId)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _selectDB_Book_RecentBookList(bookList, sqlCon, strUserId);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Writes the book's preference object into the shared base row pref_index=1 of
		/// tbl_Books_BasePref_Contents, not into a row for this book.
		/// </summary>
		public bool updateDB_Pref_Book(Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();
			 
			bool result = _updateDB_Pref_Book(sqlCon, book);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Stores only the single-page flag of the book's preference, in the same shared base row.
		/// </summary>
		public bool updateDB_Pref_Book_IsSinglePage(Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _updateDB_Pref_Book_IsSinglePage(sqlCon, book);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Fills book.getPref() from the shared base preference row.
		/// </summary>
		public bool selectDB_BasePref( Context ctx, Book bk)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			return _selectDB_BasePref( sqlCon, bk);
		}

		/// <summary>
		/// Applies a new base layout: stores basePref in the shared row, copies currentBk's
		/// preference into every tbl_Books row, then deletes the paging rows of every other book.
		/// The delete is not limited to one owner, and the current book keeps its cached pages.
		/// </summary>
		public bool updateDB_ChangeBasePref_Book( Context ctx, BriviVik.Viewer.PrefBook basePref, Book currentBk)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			_updateDB_BasePref( sqlCon, basePref);
			_updateDB_BasePref_AllBook( sqlCon, currentBk);

			_deleteDB_PagingCacheInfo( sqlCon, currentBk);

			sqlCon.Close();

			return true;
		}

		public bool updateDB_SerialBook_RecentPageInfo( Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _updateDB_SerialBook_RecentPageInfo( sqlCon, book);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Persists only ViewerType, ReadDirection and BookStatus for the book and owner.
		/// </summary>
		public bool updateDB_BookStatus(Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			_updateDB_BookStatus(sqlCon, book);

			sqlCon.Close();

			return true;
		}

		/// <summary>
		/// Persists purchase, RO and registration time fields. Unlike most writers here, its helper
		/// runs without a BeginTran/CommitTran pair.
		/// </summary>
		public bool updateDB_BookRO( Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			_updateDB_BookRO(sqlCon, book);

			sqlCon.Close();

			return true;
		}

		/// <summary>
		/// strBookKeys is a comma-separated list that bindBookKeys turns into parameters. Rows go
		/// from five tables in one transaction, but the in-memory pool is not changed by this call.
		/// </summary>
		public bool deleteDB_Book(Context ctx, string userId, string strBookKeys)
		{
			SQLiteConnection sqlCon = SQLManager.open();
				
			bool result = _deleteDB_Book(sqlCon, userId, strBookKeys);
			
			sqlCon.Close();

			return result;
		}

		public bool updateDB_MoveBookToShelf( Context ctx, string userId, string strBookKeys, int nShelfKey)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _updateDB_MoveBookToShelf( sqlCon, userId, strBookKeys, nShelfKey);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Appends the matching keys of one shelf to bookList in the requested sort order. Nothing
		/// is added to the pool.
		/// </summary>
		public bool selectDB_BookKey(List<string> bookList, Context ctx, string userId, int shelfKey, 
		                                          EmBookSort sortType, EmBookSort_OrderBy sortOrderBy, EmBuyType buyType, EmBookDisplayStyle conditionGrpType, string searchWord)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _selectDB_BookKey(sqlCon, bookList, ctx, userId, shelfKey, sortType, sortOrderBy, buyType, conditionGrpType, searchWord);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Like selectDB_BookKey, but the shelf scope is chosen by shelf type and the isAllShelf
		/// flag.
		/// </summary>
		public bool selectDB_BookKey_BySearch(List<string> bookList, Context ctx, string userId, EmShelfType emShelfType, bool isAllShelf, int secretShelfKey, int shelfKey, 
			EmBookSort sortType, EmBookSort_OrderBy sortOrderBy, EmBuyType buyType, EmBookDisplayStyle conditionGrpType, string searchWord)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _selectDB_BookKey_BySearch(sqlCon, bookList, ctx, userId, emShelfType, isAllShelf, secretShelfKey, shelfKey, sortType, sortOrderBy, buyType, conditionGrpType, searchWord);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Writes counts into matching ShelfInfo entries of shelfList instead of returning them.
		/// </summary>
		public bool selectDB_BookSize_ByShelf(List<ShelfInfo> shelfList, Context ctx, string userId)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			bool result = _selectDB_BookSize_ByShelf(shelfList, sqlCon, userId);

			sqlCon.Close();

			return result;
		}

		/// <summary>
		/// Loads everything the viewer needs: the base preference into the book's pref, the last
		/// reading position, the paging rows (into the singleton's list), both tables of contents
		/// and the notes, then sorts the notes by file type.
		/// </summary>
		public bool selectDB_BookDatas( Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			_selectDB_BookInfo(sqlCon, book);
			_selectDB_BasePref(sqlCon, book);
			_selectDB_Book_RecentPageInfo(sqlCon, book);
			_selectDB_Book_PagingInfo(sqlCon, book);

			List<BookToc> tmpSpineList = book.getSpineTocList();
			List<BookToc> tmpNcxList = book.getNcxTocList();

			// The live TOC lists are cleared before _selectDB_Toc appends, so a reload replaces
			// the entries instead of doubling them.
			tmpSpineList.Clear();
			tmpNcxList.Clear();

				_selectDB_Toc(tmpSpineList, tmpNcxList, sqlCon, book);

			_selectDB_Notes(sqlCon, book);

			// PDF notes are ordered by page index, EPUB notes by sortBookMark, and other file
			// types keep database order.
			if (book.getFileType() == ConfigValue.gFileType_pdf)
			{
				book.sortBookMarkByPageIndex();
			}
			else if (book.getFileType() == ConfigValue.gFileType_epub)
			{
				book.sortBookMark();
			}

			sqlCon.Close();

			book.setLoadedBookDatas( true);

			return true;
		}

		/// <summary>
		/// Reads only the serial reading row, placing its TocIdx in m_nParaIndex and its recent
		/// time in mRecentTime.
		/// </summary>
		public bool selectDB_SerialBookDatas( Context ctx, Book book)
		{
			SQLiteConnection sqlCon = SQLManager.open();

			_selectDB_SerialBook_RecentPageInfo(sqlCon, book);

			sqlCon.Close();

			book.setLoadedBookDatas( true);

			return true;
		}

		//------------------
		//----------------------------------------------------------
		// SQL Function 群
		//----------------------------------------------------------
		// get book keys of a shelf
		//----------------------------------------------------------
		protected bool _selectDB_BookKey(SQLiteConnection sqlCon, List<string> bookList, Context ctx, string userId, int shelfKey, 
		                                               EmBookSort sortType, EmBookSort_OrderBy sortOrderBy, EmBuyType buyType, EmBookDisplayStyle bookDisplayStyle, string searchWord)
		{
			//=== 書籍リスト表示条件ごとのSQLを作る
			string qry = "SELECT BookKey, title, author, publisher  FROM tbl_Books  where ShelfKey=" + shelfKey + " And OwnerId=@OwnerId";
			
			// shelfKey is an int, so it goes straight into the text, while the owner id is bound
			// as @OwnerId. The purchase filter follows: All means RegType > 1, Own 201, Lending
			// 202 and Device 101.
			qry += " And ";
			if (buyType == EmBuyType.All)
			{
				qry += "  RegType > " + 1;
			}
			else if (buyType == EmBuyType.Own)
			{
				qry += "  RegType = " + 201;
			}
			else if (buyType == EmBuyType.Lending)
			{
				qry += "  RegType = " + 202;
			}
			else if (buyType == EmBuyType.Device)
			{
				qry += "  RegType = " + 101;
			}

			qry += " AND ";
			// SinglePlusChildDisplay lists stand-alone books and individual bundle volumes. Any
			// other style lists stand-alone books and bundle parents, so a bundle appears once
			// instead of once per volume.
			if (bookDisplayStyle == EmBookDisplayStyle.SinglePlusChildDisplay)
			{
				qry += " (BkGrpType=" + (int)EmBundleBookAttr.Single;
				qry = qry + " or BkGrpType=" + (int)EmBundleBookAttr.Child + ")";
			}
			else 
			{
				qry += " (BkGrpType=" + (int)EmBundleBookAttr.Single;
				qry = qry + " or BkGrpType=" + (int)EmBundleBookAttr.Parent + ")";
			}

			// searchWord must not be null, because Equals is called on it. A word such as cat is
			// bound as %cat% and matched as a substring of title, author or publisher.
			if (!searchWord.Equals(""))
			{
				qry += " AND (";
				qry += "title like @SearchWord";
				qry += " or author like @SearchWord";
				qry += " or publisher like @SearchWord";
				qry += " )";
			}

			// Sort column by sort type: registration, author, title, last read, purchase, or the
			// rotime column for Shelf_LeftDate.
			qry += " order by ";

			if (sortType == EmBookSort.Shelf_RegDate)
			{
				qry += "regtime ";
			}
			else if (sortType == EmBookSort.Shelf_Author)
			{
				qry += "author ";
			}
			else if (sortType == EmBookSort.Shelf_Title)
			{
				qry += "title ";
			}
			else if (sortType == EmBookSort.Shelf_RecentUsedDate)
			{
				qry += "RecentTime ";
			}
			else if (sortType == EmBookSort.Shelf_BuyDate)
			{
				qry += "BuyTime ";
			}
			else if (sortType == EmBookSort.Shelf_LeftDate)
			{
				qry += "rotime ";
			}

			// Desc gives descending order, and every other order value gives ascending.
			if (sortOrderBy == EmBookSort_OrderBy.Desc)
			{
				qry += " desc";
			}
			else
			{
				qry += " asc";
			}

			string strBookKey = "";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@OwnerId", userId);
				sqlCom.Parameters.AddWithValue("@SearchWord", "%" + searchWord + "%");

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						// Only the key column is kept, even though title, author and publisher are
						// also selected.
						strBookKey = reader.GetString(0);

						bookList.Add(strBookKey);
					}
				}
			}

			return true;
		}

		protected bool _selectDB_BookKey_BySearch(SQLiteConnection sqlCon, List<string> bookList, Context ctx, string userId, 
											EmShelfType emShelfType, bool isAllShelf, int secretShelfKey, int shelfKey, 
		                                    EmBookSort sortType, EmBookSort_OrderBy sortOrderBy, EmBuyType buyType, EmBookDisplayStyle bookDisplayStyle, string searchWord)
		{
			//=== 書籍リスト表示条件ごとのSQLを作る
			string qry = "SELECT BookKey, title, author, publisher  FROM tbl_Books  where OwnerId=@OwnerId";

			// Shelf scope: Secret searches only the secret shelf, isAllShelf searches every shelf
			// except the secret one, and otherwise only shelfKey. With secretShelfKey 3 and
			// isAllShelf set, the clause is shelfKey<>3.
			if (emShelfType == EmShelfType.Secret)
			{
				qry += " And shelfKey=" + secretShelfKey;
			}
			else
			{
				if (isAllShelf)
				{
					qry += " And shelfKey<>" + secretShelfKey;
				}
				else
				{
					qry += " And shelfKey=" + shelfKey;
				}
			}

			qry += " And ";
			// The purchase, display-style, search-word and sort clauses below match
			// _selectDB_BookKey.
			if (buyType == EmBuyType.All)
			{
				qry += "  RegType > " + 1;
			}
			else if (buyType == EmBuyType.Own)
			{
				qry += "  RegType = " + 201;
			}
			else if (buyType == EmBuyType.Lending)
			{
				qry += "  RegType = " + 202;
			}
			else if (buyType == EmBuyType.Device)
			{
				qry += "  RegType = " + 101;
			}

			qry += " AND ";
			if (bookDisplayStyle == EmBookDisplayStyle.SinglePlusChildDisplay)
			{
				qry += " (BkGrpType=" + (int)EmBundleBookAttr.Single;
				qry = qry + " or BkGrpType=" + (int)EmBundleBookAttr.Child + ")";
			}
			else 
			{
				qry += " (BkGrpType=" + (int)EmBundleBookAttr.Single;
				qry = qry + " or BkGrpType=" + (int)EmBundleBookAttr.Parent + ")";
			}

			if (!searchWord.Equals(""))
			{
				qry += " AND (";
				qry += "title like @SearchWord";
				qry += " or author like @SearchWord";
				qry += " or publisher like @SearchWord";
				qry += " )";
			}

			qry += " order by ";

			if (sortType == EmBookSort.Shelf_RegDate)
			{
				qry += "regtime ";
			}
			else if (sortType == EmBookSort.Shelf_Author)
			{
				qry += "author ";
			}
			else if (sortType == EmBookSort.Shelf_Title)
			{
				qry += "title ";
			}
			else if (sortType == EmBookSort.Shelf_RecentUsedDate)
			{
				qry += "RecentTime ";
			}
			else if (sortType == EmBookSort.Shelf_BuyDate)
			{
				qry += "BuyTime ";
			}
			else if (sortType == EmBookSort.Shelf_LeftDate)
			{
				qry += "rotime ";
			}

			if (sortOrderBy == EmBookSort_OrderBy.Desc)
			{
				qry += " desc";
			}
			else
			{
				qry += " asc";
			}

			string strBookKey = "";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@OwnerId", userId);
				sqlCom.Parameters.AddWithValue("@SearchWord", "%" + searchWord + "%");

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						strBookKey = reader.GetString(0);

						bookList.Add(strBookKey);
					}
				}
			}
			return true;
		}

		//----------------------------------------------------------
		// count books per shelf
		//----------------------------------------------------------
		protected bool _selectDB_BookSize_ByShelf(List<ShelfInfo> shelfList, SQLiteConnection sqlCon, string userId)
		{
			//=== 書籍リスト表示条件ごとのSQLを作る
			string qry = "SELECT ShelfKey, Count(*) as BookSize  FROM tbl_Books  where OwnerId=@OwnerId";
			
			// Only stand-alone books and bundle children are counted, so a shelf holding a parent
			// with three children plus one single book counts 4, not 5.
			qry += " AND ";
			qry = qry + " (BkGrpType=" + (int)EmBundleBookAttr.Single;
			qry = qry + " or BkGrpType=" + (int)EmBundleBookAttr.Child + ")";

			qry += "  Group by ShelfKey";

			int shelfKey = 0;
			int bookSize = 0;

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@OwnerId", userId);

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						shelfKey = reader.GetInt32(0);
						bookSize = reader.GetInt32(1);

						// Each shelf in the list is searched linearly for the row's key. Rows for
						// shelves not in shelfList are ignored, and shelves with no rows keep
						// whatever book size they had before.
						foreach( ShelfInfo shelfInfo in shelfList)
						{
							if (shelfInfo.getKey() == shelfKey)
							{
								shelfInfo.setBookSize(bookSize);
								break;
							}
						}
					}
				}
			}

			return true;
		}

		//----------------------------------------------------------
		// load all books of the user into the pool
		//----------------------------------------------------------
		protected bool _selectDB_Book(Context ctx, SQLiteConnection sqlCon, string userId)
		{
			// The SELECT fixes the column positions read below. Sorting by BkGrpKey then BkOrder
			// matters, because the linking code attaches a Child only to the most recent Parent
			// read, so a Child read before its Parent stays unlinked.
			string qry = "SELECT ShelfKey, BookKey, BookCode, FileType,  FileSize, BookStatus, DrmVer";
			qry += " ,ViewerType, ReadDirection, ViewportOrientation, GoodsType";
			qry += " ,ROType, ROTime, RODdateYMD, RODateHM, ROKey";
			qry += " ,RecentTime, RecentDateYMD, RecentDateHM ";
			qry += " ,BuyType, BuyTime, BuyDateYMD, BuyDateHM ";
			qry += " ,RegType, RegTime, RegDateYMD";

			qry += " ,BkGrpType, BkGrpKey, BkNKey, BkNxTitle, BKNxFileType, BkOrder, BkGrpSize, BkGrpConclude";

			qry += " , BookVer, Title, Author, Publisher, Pubdate, Adult, Description ";
			qry += " , aKey, AutoPageMode, MetaCoverHref ";
			qry += " , PageNum, TotalPage, StorageType ";
			
			qry += " FROM tbl_Books ";
			qry = qry + " where (OwnerId=@OwnerId )";
			qry += " order by BkGrpKey asc, BkOrder asc";

			// These defaults are overwritten for every row, and the loop never reads values
			// carried over from an earlier row.
			int shelfKey = 0;
			string strBookKey = "";
			string strBookCode = "";

			int fileType = ConfigValue.gFileType_epub;
			string fileSize = "";
			int workBookStatus = 0;
			int drmVer = ConfigValue.gDrmVer_None;

			int viewerType = ConfigValue.gViewerType_epub;
			EmBundleBookAttr bundleAttr = EmBundleBookAttr.Single;
			string strBundleKey = "";
			int bundleSize = 1;
			int bundleConclude = ConfigValue.gGrpConclude_End;
			int goodsType = ConfigValue.gGoodsType_ONE_VOLUME;
			int readDirection = ConfigValue.gReadDirection_Forward;
			int seqOrder = 0;

			string strROKey = "";
			int rOType = ConfigValue.gROType_limited;
			long lRORegTime = 0;
			string strRoYMD = "";
			string strROHM = "";
			EmRegType regType = EmRegType.Store;
			long lRegTime = 0;
			string strRegYMD = "";
			long lRecentTime = 0;
			string strYMD = "";
			EmBuyType buyType = EmBuyType.Own;
			long lBuyTime = 0;
			string strBuyDate_YMD = "";

			string strTitle = "";
			string strAuthor = "";
			string strPublisher = "";
			string strAdult = "";
			string strBkNKey = "";
			string strBkNxTitle = "";
			int nxFileType = 0;

			// オートページング制御：start
			string strMetaCoverHref = "";
			bool isAutoPage = false;
			long lAKey = 0;
			// オートページング制御：end
			int nPageNum = 0;
			int nTotalPage = 0;
			int nStorageType = 0;

			//===
			Book newBk = null;
			// Remembers the last Parent row read, so following Child rows with a matching bundle
			// key can be attached to it.
			Book parentBk = null;

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@OwnerId", userId);

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						// Positions follow the SELECT list. Column 9 (ViewportOrientation) and
						// columns 42 and 43 (AutoPageMode, MetaCoverHref) are not read, and
						// columns 18, 22, 38 and 40 are read but their values are discarded.
						// Columns read with GetString are expected to be non-NULL.
						shelfKey = reader.GetInt32(0);
						strBookKey = reader.GetString(1);
						strBookCode = reader.GetString(2);

						fileType = reader.GetInt32(3);
						fileSize = reader.GetString(4);
						workBookStatus = reader.GetInt32(5);
						drmVer = reader.GetInt32(6);

						viewerType = reader.GetInt32(7);
						readDirection = reader.GetInt32(8);
						
						goodsType = reader.GetInt32(10);
						rOType = reader.GetInt32(11);
						lRORegTime = reader.GetInt64(12);
						strRoYMD = reader.GetString(13);
						strROHM = reader.GetString(14);
						strROKey = reader.GetString(15);
						lRecentTime = reader.GetInt64(16);
						strYMD = reader.GetString(17);
						reader.GetString(18);
						buyType = (EmBuyType)reader.GetInt32(19);
						lBuyTime = reader.GetInt64(20);
						strBuyDate_YMD = reader.GetString(21);
						reader.GetString(22);
						regType = (EmRegType)reader.GetInt32(23);
						
						lRegTime = reader.GetInt64(24);
						strRegYMD = reader.GetString(25);

						bundleAttr = (EmBundleBookAttr)reader.GetInt32(26);
						strBundleKey = reader.GetString(27);
						strBkNKey = reader.GetString(28);
						strBkNxTitle = reader.GetString(29);
						nxFileType = reader.GetInt32(30);
						seqOrder = reader.GetInt32(31);
						bundleSize = reader.GetInt32(32);
						bundleConclude = reader.GetInt32(33);
						
						int nBookVer = reader.GetInt32(34);
						strTitle = reader.GetString(35);
						strAuthor = reader.GetString(36);
						strPublisher = reader.GetString(37);
						reader.GetString(38);
						strAdult = reader.GetString(39);
						reader.GetString(40);

						lAKey = reader.GetInt64(41);

						// Every loaded book is flagged for auto paging, whatever the stored
						// AutoPageMode holds.
						isAutoPage = true;

						nPageNum = reader.GetInt32(44);
						nTotalPage = reader.GetInt32(45);
						// Storage type is always 0 here, and it is what initPath receives below.
						nStorageType = 0;

						newBk = new Book( nBookVer, strBookKey, strBookCode, shelfKey, 
								fileType, viewerType, bundleAttr, bundleSize, (EmGoodsType)goodsType, drmVer,
								userId, strTitle, strAuthor, regType, lRegTime, strRegYMD, rOType, lRORegTime,
								strRoYMD, strROHM, strROKey, lRecentTime, strYMD, buyType, lBuyTime, strBuyDate_YMD,
								strMetaCoverHref);

						newBk.AKey = lAKey;
						// The key is set again after construction, so getBookKey, which is used
						// for the pool key below, returns the database key.
						newBk.setBookKey(strBookKey);

						newBk.initPath((EmStorageType)nStorageType);
						newBk.setBookStatus((EmBookStatus)workBookStatus);
						
						newBk.BundleKey = strBundleKey;
						newBk.Adult = strAdult;
						newBk.mReadDirection = readDirection;
						newBk.SeqOrder = seqOrder;
						newBk.Publisher = strPublisher;
						newBk.BundleConclude = bundleConclude;
						newBk.setFileSize(fileSize);
						newBk.setNextBookInfo(strBkNKey, strBkNxTitle, nxFileType);
						newBk.setAutoPage(isAutoPage);
						newBk.MetaCoverHref = strMetaCoverHref;
						newBk.m_nPageIndex = nPageNum;
						newBk.m_nTotalPageIndex = nTotalPage;
						//
						if (bundleAttr == EmBundleBookAttr.Parent)
						{
							// The parent's own file type is replaced by ConfigValue.gFileType.
							// Each child attached below then adds its file type to the parent with
							// addFileType.
							parentBk = newBk;
							parentBk.FileType = ConfigValue.gFileType;
						}
						else if (bundleAttr == EmBundleBookAttr.Child)
						{
							if (parentBk != null)
							{
								// A Child book is attached only when its bundle key equals the
								// most recent parent's key. Other Child books keep a null
								// mParent.
								if (parentBk.BookKey.Equals(strBundleKey))
								{
									// The child is recorded on the parent by key and holds a
									// direct mParent reference, which
									// _updateDB_Book_RecentPageInfo uses to update the parent row.
									parentBk.addChildBook(newBk.BookKey);
									parentBk.addFileType(newBk.FileType);
									newBk.mParent = parentBk;
								}
							}
						}

						try
						{
							// Because selectDB_Book cleared the pool first, a duplicate here can
							// only come from this same result set, and the first row for a key is
							// kept. A duplicate Child has still been linked to its parent above.
							Pool.Add(newBk.getBookKey(), newBk);
						}
						catch (Exception e)
						{
							// should be ignored cause already registered.
						}
					}
				}
			}

			return true;
		}

		//----------------------------------------------------------
		// createing the book information functions 
		//----------------------------------------------------------
		protected bool _insertDB_Book(SQLiteConnection sqlCon, Book book)
		{
			// Column names and @ parameters are listed in the same order and must stay matched by
			// name. The layout columns get the BasePrefBook defaults rather than the book's own
			// preference.
			string qry = "INSERT INTO  tbl_Books (";
			qry += " ShelfKey, BookKey, BookCode, OwnerId, FileType, FileSize, BookStatus, DrmVer, BkGrpType";
			qry += ", BkGrpKey, BkNKey, BkNxTitle, BKNxFileType, BkOrder, BkGrpSize, BkGrpConclude, GoodsType, Adult, ROType";
			qry += ", ROTime, RODdateYMD, RODateHM, ROKey, RecentTime, RecentDateYMD, RecentDateHM, BuyType, BuyTime, BuyDateYMD";
			qry += ", BuyDateHM, RegType, RegTime, RegDateYMD, BookVer, Title, Author, Publisher, Pubdate, Description";
			qry += ", ContentFormat, FontFace, FontSize, ContentGravity, LineSpace, ContentMargin, PageTemplate, NightMode, MetaCoverHref, PageNum, TotalPage";
			qry += "  )";
			qry += " VALUES (";
			qry += " @ShelfKey, @BookKey, @BookCode, @OwnerId, @FileType, @FileSize, @BookStatus, @DrmVer, @BkGrpType";
			qry += ", @BkGrpKey, @BkNKey, @BkNxTitle, @BKNxFileType, @BkOrder, @BkGrpSize, @BkGrpConclude, @GoodsType, @Adult, @ROType";
			qry += ", @ROTime, @RODdateYMD, @RODateHM, @ROKey, @RecentTime, @RecentDateYMD, @RecentDateHM, @BuyType, @BuyTime, @BuyDateYMD";
			qry += ", @BuyDateHM, @RegType, @RegTime, @RegDateYMD, @BookVer, @Title, @Author, @Publisher, @Pubdate, @Description";
			qry += ", @ContentFormat, @FontFace, @FontSize, @ContentGravity, @LineSpace, @ContentMargin, @PageTemplate, @NightMode, @MetaCoverHref, @PageNum, @TotalPage";
			qry += " );";

			SQLManager.BeginTran(sqlCon);
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@ShelfKey", book.ShelfKey);
				sqlCom.Parameters.AddWithValue("@BookKey", book.BookKey);
				sqlCom.Parameters.AddWithValue("@BookCode", book.BookCode);
				sqlCom.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
				sqlCom.Parameters.AddWithValue("@FileType", book.FileType);
				sqlCom.Parameters.AddWithValue("@FileSize", book.getFileSize());
				sqlCom.Parameters.AddWithValue("@BookStatus", book.getBookStatus());
				sqlCom.Parameters.AddWithValue("@DrmVer", book.mDrmVer);
				sqlCom.Parameters.AddWithValue("@BkGrpType", book.BundleAttr);
				sqlCom.Parameters.AddWithValue("@BkGrpKey", book.BundleKey);
				sqlCom.Parameters.AddWithValue("@BkNKey", book.mNxKey);
				sqlCom.Parameters.AddWithValue("@BkNxTitle", book.mNxTitle);
				sqlCom.Parameters.AddWithValue("@BKNxFileType", book.mNxFileType);
				sqlCom.Parameters.AddWithValue("@BkOrder", book.SeqOrder);
				sqlCom.Parameters.AddWithValue("@BkGrpSize", book.BundleSize);
				sqlCom.Parameters.AddWithValue("@BkGrpConclude", book.BundleConclude);
				sqlCom.Parameters.AddWithValue("@GoodsType", book.mGoodsType);
				sqlCom.Parameters.AddWithValue("@Adult", book.Adult);
				sqlCom.Parameters.AddWithValue("@ROType", book.mROType);
				sqlCom.Parameters.AddWithValue("@ROTime", book.ROTime);
				sqlCom.Parameters.AddWithValue("@RODdateYMD", book.RODate_YMD);
				sqlCom.Parameters.AddWithValue("@RODateHM", book.RODate_HM);
				sqlCom.Parameters.AddWithValue("@ROKey", book.ROKey);
				sqlCom.Parameters.AddWithValue("@RecentTime", book.mRecentTime);
				sqlCom.Parameters.AddWithValue("@RecentDateYMD", book.mRecentDate_YMD);
				sqlCom.Parameters.AddWithValue("@RecentDateHM", book.mRecentDate_HM);
				sqlCom.Parameters.AddWithValue("@BuyType", book.BuyType);
				sqlCom.Parameters.AddWithValue("@BuyTime", book.BuyTime);
				sqlCom.Parameters.AddWithValue("@BuyDateYMD", book.BuyDate_YMD);
				sqlCom.Parameters.AddWithValue("@BuyDateHM", book.BuyDate_HD);
				sqlCom.Parameters.AddWithValue("@RegType", book.RegType );
				sqlCom.Parameters.AddWithValue("@RegTime", book.mRegTime);
				sqlCom.Parameters.AddWithValue("@RegDateYMD", book.mRegDate_YMD);
				sqlCom.Parameters.AddWithValue("@BookVer", book.BookVer);
				sqlCom.Parameters.AddWithValue("@Title", book.Title);
				sqlCom.Parameters.AddWithValue("@Author", book.Author);
				sqlCom.Parameters.AddWithValue("@Publisher", book.Publisher);
				sqlCom.Parameters.AddWithValue("@Pubdate", book.mPubDate);
				sqlCom.Parameters.AddWithValue("@Description", book.Description);
				sqlCom.Parameters.AddWithValue("@ContentFormat",      BriviVik.Viewer.BasePrefBook.getDefContentFormat());
				sqlCom.Parameters.AddWithValue("@FontFace",           BriviVik.Viewer.BasePrefBook.getDefFontFace());
				sqlCom.Parameters.AddWithValue("@FontSize",           BriviVik.Viewer.BasePrefBook.getDefFontSize());
				sqlCom.Parameters.AddWithValue("@ContentGravity",     BriviVik.Viewer.BasePrefBook.getDefAlign());
				sqlCom.Parameters.AddWithValue("@LineSpace",          BriviVik.Viewer.BasePrefBook.getDefLineSpace());
				sqlCom.Parameters.AddWithValue("@ContentMargin",      BriviVik.Viewer.BasePrefBook.getDefMargin());
				sqlCom.Parameters.AddWithValue("@PageTemplate",       BriviVik.Viewer.BasePrefBook.getDefPageStyle());
				sqlCom.Parameters.AddWithValue("@NightMode",          BriviVik.Viewer.BasePrefBook.getDefNightMode());
				sqlCom.Parameters.AddWithValue("@MetaCoverHref", book.MetaCoverHref);
				sqlCom.Parameters.AddWithValue("@PageNum", book.m_nPageIndex);
				sqlCom.Parameters.AddWithValue("@TotalPage", book.m_nTotalPageIndex);

				// The insert and the rowid query run on the same command and connection, so
				// last_insert_rowid() returns the row just written. That value becomes book.AKey,
				// and ExecuteScalar returns it as an Int64.
				sqlCom.ExecuteNonQuery();

				sqlCom.CommandText = "select last_insert_rowid()";
				Int64 akey = (Int64)sqlCom.ExecuteScalar();
				book.AKey = akey;
			}
			SQLManager.CommitTran(sqlCon);

			return true;
		}

		//----------------------------------------------------------
		// book preference information insertion
		//----------------------------------------------------------
		protected bool _insertDB_Pref_Book(SQLiteConnection sqlCon, Book book)
		{
			return true;
		}

		//----------------------------------------------------------
		// toc information insertion
		//----------------------------------------------------------
		public bool _insertDB_initToc(SQLiteConnection sqlCon, Book book)
		{
			// Writes the spine entries with TocType "0" and the NCX entries with TocType "1", the
			// same codes _selectDB_Toc filters on. Any exception is discarded and the transaction
			// is still committed, so the rows written before the failure remain.
			SQLManager.BeginTran(sqlCon);
			try
			{
				using (SQLiteCommand cmd = sqlCon.CreateCommand())
				{
					string qry = "INSERT INTO  tbl_Books_Toc ( OwnerId, BookKey, TocType, Depth, IdKey, Href, Landmark, Title, PageNum, Description )";
					qry += " VALUES ( @OwnerId, @BookKey, @TocType, @Depth, @IdKey, @Href, @Landmark, @Title, @PageNum, @Description);";

					cmd.CommandType = System.Data.CommandType.Text;
					cmd.CommandText = qry;

					// One command is reused for every row, with each TOC entry's values passed
					// through AddWithValue before ExecuteNonQuery.
					foreach (BookToc toc in book.getSpineTocList())
					{
						cmd.Parameters.AddWithValue("@OwnerId", book.getOwnerId() );
						cmd.Parameters.AddWithValue("@BookKey", book.getBookKey() );
						cmd.Parameters.AddWithValue("@TocType", "0");
						cmd.Parameters.AddWithValue("@Depth", toc.Depth);
						cmd.Parameters.AddWithValue("@IdKey", toc.m_strId);
						cmd.Parameters.AddWithValue("@Href", toc.m_strHref);
						cmd.Parameters.AddWithValue("@Landmark", toc.m_strFrag );
						cmd.Parameters.AddWithValue("@Title", toc.m_strTitle);
						cmd.Parameters.AddWithValue("@PageNum", toc.PageIndex);
						cmd.Parameters.AddWithValue("@Description", "");
						cmd.ExecuteNonQuery();
					}

					foreach (BookToc toc in book.getNcxTocList())
					{
						cmd.Parameters.AddWithValue("@BookKey", book.getBookKey());
						cmd.Parameters.AddWithValue("@TocType", "1");
						cmd.Parameters.AddWithValue("@Depth", toc.Depth);
						cmd.Parameters.AddWithValue("@IdKey", toc.m_strId);
						cmd.Parameters.AddWithValue("@Href", toc.m_strHref );
						cmd.Parameters.AddWithValue("@Landmark", toc.m_strFrag );
						cmd.Parameters.AddWithValue("@Title", toc.m_strTitle );
						cmd.Parameters.AddWithValue("@PageNum", toc.PageIndex);
						cmd.Parameters.AddWithValue("@Description", "");
						cmd.ExecuteNonQuery();
					}
					
				}
			}
			catch (Exception e)
			{
			}
			SQLManager.CommitTran(sqlCon);

			return false;
		}

		private bool _selectDB_Toc(List<BookToc> listTocSpine, List<BookToc> listTocNcx, SQLiteConnection sqlCon, Book book)
		{
			// Spine entries get an absolute file path under the book's EPUB location, with slashes
			// in the href turned into backslashes, so Text/ch1.xhtml becomes
			// <location>\Text\ch1.xhtml. NCX entries get no FileFullPath.
			string strDir = book.getEpubFileSecurityLocation() + "\\";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "SELECT Depth, IdKey, Href, Landmark, Title, PageNum  FROM tbl_Books_Toc ";
				
				// Spine rows have TocType '0'. Their columns are read by position: depth, id,
				// href, fragment, title and page number.
				qry = qry + " where OwnerId= @OwnerId and BookKey=@BookKey and TocType='0';";

				sqlCom.CommandType = System.Data.CommandType.Text;

				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@OwnerId", book.getOwnerId());
				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						BookToc toc = new BookToc();

						toc.Depth = reader.GetInt32(0);
						toc.m_strId = reader.GetString(1);
						toc.m_strHref = reader.GetString(2);
						toc.m_strFrag = reader.GetString(3);
						toc.m_strTitle = reader.GetString(4);
						toc.PageIndex = reader.GetInt32(5);
						toc.FileFullPath = strDir + toc.m_strHref.Replace("/", "\\");
						listTocSpine.Add(toc);
					}
				}
				{
					// The second query runs on the same command, so the @OwnerId and @BookKey
					// values bound for the spine query are used again for the NCX rows (TocType
					// '1').
					string qry2 = "SELECT Depth, IdKey, Href, Landmark, Title, PageNum  FROM tbl_Books_Toc ";
					qry2 = qry2 + " where OwnerId= @OwnerId and BookKey=@BookKey and TocType='1';";

					sqlCom.CommandType = System.Data.CommandType.Text;

					sqlCom.CommandText = qry2;
					using (SQLiteDataReader reader = sqlCom.ExecuteReader())
					{
						while (reader.Read())
						{
							BookToc toc = new BookToc();

							toc.Depth = reader.GetInt32(0);
							toc.m_strId = reader.GetString(1);
							toc.m_strHref = reader.GetString(2);
							toc.m_strFrag = reader.GetString(3);
							toc.m_strTitle = reader.GetString(4);
							toc.PageIndex = reader.GetInt32(5);

							listTocNcx.Add(toc);
						}
					}
				}
			}

			return true;
		}

		//----------------------------------------------------------
		// page infomation insert/update/delete area
		//----------------------------------------------------------
		//----------------------------------------------------------
		// book recent page info insertion 
		//----------------------------------------------------------
		private bool _insertDB_Book_RecentPageInfo( SQLiteConnection sqlCon, Book book)
		{
			// Stores the book's current in-memory reading position and page counts. Callers run it
			// once per book, from insertDB_Book or insertDB_BookMetafile, and later changes go
			// through _updateDB_Book_RecentPageInfo.
			string qry = "INSERT INTO  tbl_Book_RecentPageInfo (  BookKey, OwnerId, ParaIdx, EleIdx, CharIdx, PosValue, PageNum, RecentTime, TotalPage )";
			qry += " VALUES ( @BookKey, @OwnerId, @ParaIdx, @EleIdx, @CharIdx, @PosValue, @PageNum, @RecentTime, @TotalPage);";

			SQLManager.BeginTran(sqlCon);

				using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
				{
					sqlCom.CommandType = System.Data.CommandType.Text;
					sqlCom.CommandText = qry;

					sqlCom.Parameters.AddWithValue("@BookKey", book.BookKey);
					sqlCom.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
					sqlCom.Parameters.AddWithValue("@ParaIdx", book.m_nParaIndex);
					sqlCom.Parameters.AddWithValue("@EleIdx", book.m_nEleIndex);
					sqlCom.Parameters.AddWithValue("@CharIdx", book.m_nCharIndex);
					sqlCom.Parameters.AddWithValue("@PosValue", book.m_nPosValue);
					sqlCom.Parameters.AddWithValue("@PageNum", book.m_nPageIndex);
					sqlCom.Parameters.AddWithValue("@RecentTime", book.mRecentTime);
					sqlCom.Parameters.AddWithValue("@TotalPage", book.m_nTotalPageIndex);

					sqlCom.ExecuteNonQuery();
				}

			SQLManager.CommitTran(sqlCon);

			return true;
		}

		//----------------------------------------------------------
		// book recent page info update
		//----------------------------------------------------------
		protected bool _updateDB_Book_RecentPageInfo(SQLiteConnection sqlCon, Book book)
		{
			// Three updates run on one command inside a single transaction: the position row, the
			// book's summary columns in tbl_Books, and the parent's row when the book belongs to a
			// bundle.
			SQLManager.BeginTran(sqlCon);
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Book_RecentPageInfo SET ";
				qry += " ParaIdx = @ParaIdx";
				qry += ", EleIdx = @EleIdx";
				qry += ", CharIdx = @CharIdx";
				qry += ", PosValue = @PosValue";
				qry += ", PageNum = @PageNum";
				qry += ", TotalPage = @TotalPage";
				qry += ", RecentTime = @RecentTime";

				qry = qry + " Where  BookKey=@BookKey And OwnerId=@OwnerId";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;

				sqlCom.Parameters.AddWithValue("@ParaIdx", book.m_nParaIndex);
				sqlCom.Parameters.AddWithValue("@EleIdx", book.m_nEleIndex);
				sqlCom.Parameters.AddWithValue("@CharIdx", book.m_nCharIndex);
				sqlCom.Parameters.AddWithValue("@PosValue", book.m_nPosValue);
				sqlCom.Parameters.AddWithValue("@PageNum", book.m_nPageIndex);
				sqlCom.Parameters.AddWithValue("@TotalPage", book.m_nTotalPageIndex);
				sqlCom.Parameters.AddWithValue("@RecentTime", book.mRecentTime);
				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				sqlCom.Parameters.AddWithValue("@OwnerId", book.mOwnerId);

				sqlCom.ExecuteNonQuery();

				// The @BookKey and @OwnerId bound for the first statement are still on the
				// command, so this statement targets the same book.
				string qry2 = "UPDATE tbl_Books SET ";
				qry2 += " RecentTime = @RecentTime";
				qry2 += ", PageNum = @PageNum";
				qry2 += ", TotalPage = @TotalPage";
				qry2 = qry2 + " Where BookKey=@BookKey And OwnerId=@OwnerId";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry2;

				sqlCom.Parameters.AddWithValue("@RecentTime", book.mRecentTime);
				sqlCom.Parameters.AddWithValue("@PageNum", book.m_nPageIndex);
				sqlCom.Parameters.AddWithValue("@TotalPage", book.m_nTotalPageIndex);

				sqlCom.ExecuteNonQuery();

				// mParent is set only for a Child linked during _selectDB_Book. Its parent row
				// then carries the same recent time and page numbers as the volume just read.
				if (book.mParent != null)
				{
					Book parentBk = book.mParent;

					string qry3 = "UPDATE tbl_Books SET ";
					qry3 += " RecentTime = @RecentTime";
					qry3 += ", PageNum = @PageNum";
					qry3 += ", TotalPage = @TotalPage";
					qry3 = qry3 + " Where BookKey=@ParentBookKey  And OwnerId=@OwnerId";

					sqlCom.CommandType = System.Data.CommandType.Text;
					sqlCom.CommandText = qry3;

					sqlCom.Parameters.AddWithValue("@RecentTime", book.mRecentTime);
					sqlCom.Parameters.AddWithValue("@PageNum", book.m_nPageIndex);
					sqlCom.Parameters.AddWithValue("@TotalPage", book.m_nTotalPageIndex);
					sqlCom.Parameters.AddWithValue("@ParentBookKey", parentBk.getBookKey());

					sqlCom.ExecuteNonQuery();
				}
			}
			SQLManager.CommitTran(sqlCon);

			return true;
		}

		// 紙書籍（未紐付いている電子書籍）情報の更新。
		//----------------------------------------------------------
		// serial book recent page info update 
		//----------------------------------------------------------
		protected bool _updateDB_SerialBook_RecentPageInfo(SQLiteConnection sqlCon, Book book)
		{
			return true;
		}

		private bool _selectDB_Book_RecentBookList(List<string> bookList, SQLiteConnection sqlCon, string strUserId)
		{
			// Joins the keys of every non-secret shelf into a comma-separated text, for example
			// 1,2,5, which is placed in the IN clause below.
			string strShelfKey = "";
			string qry = "SELECT ShelfKey";
			qry += " FROM tbl_Shelf";
			qry = qry + " Where  OwnerId=@OwnerId and  ShelfType<>" + (int)EmShelfType.Secret;
			
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@OwnerId", strUserId);

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					bool isFirst = true;
					while (reader.Read())
					{
						if (isFirst)
						{
							isFirst = false;
							strShelfKey = reader.GetString(0);
						}
						else
						{
							strShelfKey += ",";
							strShelfKey += reader.GetString(0);
						}
					}
				}
			}

			string strQry = "SELECT BookKey, RecentTime";
			strQry += " FROM tbl_Books";
			// Books with RecentTime 0 are left out, and the rest come newest first. Books on the
			// secret shelf are excluded because their shelf key is not in the list.
			strQry = strQry + " Where  OwnerId=@OwnerId and  ShelfKey in (" + strShelfKey +  ")  and RecentTime <> 0 ";
			strQry += " Order By RecentTime DESC";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = strQry;
				sqlCom.Parameters.AddWithValue("@OwnerId", strUserId);

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						bookList.Add(reader.GetString(0));
					}
				}
			}

			return true;
		}

		//----------------------------------------------------------
		// get recent book information 
		//----------------------------------------------------------
		private bool _selectDB_Book_RecentPageInfo(SQLiteConnection sqlCon, Book book)
		{
			// If several rows match, the last one read wins. If none match, the book's position
			// fields keep their previous values.
			string qry = "SELECT ParaIdx, EleIdx, CharIdx, PosValue, PageNum, TotalPage, RecentTime ";
			qry += " FROM tbl_Book_RecentPageInfo";
			qry = qry + " Where BookKey=@BookKey and OwnerId=@OwnerId ";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				sqlCom.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						book.m_nParaIndex = reader.GetInt32(0);
						book.m_nEleIndex = reader.GetInt32(1);
						book.m_nCharIndex = reader.GetInt32(2);
						book.m_nPosValue = reader.GetInt64(3);
						book.m_nPageIndex = reader.GetInt32(4);
						book.m_nTotalPageIndex = reader.GetInt32(5);
						book.mRecentTime = reader.GetInt64(6);
					}
				}
			}

			return true;

		}

		//----------------------------------------------------------
		// serial recent book information 
		//----------------------------------------------------------
		private bool _selectDB_SerialBook_RecentPageInfo(SQLiteConnection sqlCon, Book book)
		{
			// The serial reading row stores a TOC index, which is placed in m_nParaIndex, as the
			// reading position for serial books.
			string qry = "SELECT TocIdx, RecentTime ";
			qry += " FROM tbl_SerialBook_RecentPageInfo";
			qry = qry + " Where BookKey=@BookKey and OwnerId=@OwnerId ";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				sqlCom.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						book.m_nParaIndex = reader.GetInt32(0);
						book.mRecentTime = reader.GetInt64(1);
					}
				}
			}
			return true;

		}

		//----------------------------------------------------------
		// get preference information by book key
		//----------------------------------------------------------
		protected bool _selectDB_Pref_Book(SQLiteConnection sqlCon, Book book)
		{
			// Reads the book's own layout columns from tbl_Books, not from the shared base row.
			// Only the first matching row is applied, because the loop breaks after one.
			BriviVik.Viewer.PrefBook pref = book.getPref();

			string qry = "SELECT ContentFormat, FontFace, FontSize, ContentGravity, LineSpace";
			qry += ", ContentMargin, PageTemplate";
			qry += " FROM tbl_Books ";

			qry = qry + " Where BookKey=@BookKey and OwnerId=@OwnerId ";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				sqlCom.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						pref.setPref(reader.GetInt32(0), reader.GetString(1),
								  reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5),
								reader.GetInt32(6));
						break;
					}
				}
			}

			return true;
		}

		//----------------------------------------------------------
		// updating preference  
		//----------------------------------------------------------
		protected bool _updateDB_Pref_Book(SQLiteConnection sqlCon, Book book)
		{
			// Writes the book's preference into the shared row pref_index=1, so the values apply
			// as the base for every book. Unlike most writers, it runs without a transaction.
			BriviVik.Viewer.PrefBook pref = book.getPref();

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Books_BasePref_Contents SET ";
				qry += " ContentFormat = @ContentFormat";
				qry += ", FontFace = @FontFace";
				qry += ", FontSize = @FontSize";
				qry += ", ContentGravity = @ContentGravity";
				qry += ", LineSpace = @LineSpace";
				qry += ", ContentMargin = @ContentMargin";
				qry += ", PageTemplate = @PageTemplate";
				qry += ", BgColor = @BgColor";
				qry += ", FontColor = @FontColor";
				qry += ", NightMode = @NightMode";

				qry += " Where  pref_index=1";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@ContentFormat", pref.mContentFormat);
				sqlCom.Parameters.AddWithValue("@FontFace", pref.mFontFace);
				sqlCom.Parameters.AddWithValue("@FontSize", pref.mFontSize);
				sqlCom.Parameters.AddWithValue("@ContentGravity", pref.mContentGravity);
				sqlCom.Parameters.AddWithValue("@LineSpace", pref.mLineSpace);
				sqlCom.Parameters.AddWithValue("@ContentMargin", pref.mContentMargin);
				sqlCom.Parameters.AddWithValue("@PageTemplate", pref.mPageStyle);
				sqlCom.Parameters.AddWithValue("@BgColor", pref.mBgColor);
				sqlCom.Parameters.AddWithValue("@FontColor", pref.mFontColor);
				sqlCom.Parameters.AddWithValue("@NightMode", pref.mNightMode);

				sqlCom.ExecuteNonQuery();
			}

			return true;
		}

		//----------------------------------------------------------
		// updating preference on the book single page
		//----------------------------------------------------------
		protected bool _updateDB_Pref_Book_IsSinglePage(SQLiteConnection sqlCon, Book book)
		{
			// Only IsSinglePage is written, again to the shared row pref_index=1.
			BriviVik.Viewer.PrefBook pref = book.getPref();

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Books_BasePref_Contents SET ";
				qry += " IsSinglePage = @IsSinglePage";
				qry += " Where  pref_index=1";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@IsSinglePage", pref.mSinglePage);

				sqlCom.ExecuteNonQuery();
			}

			return true;
		}

		//----------------------------------------------------------
		// updating basic preference  
		//----------------------------------------------------------
		protected bool _updateDB_BasePref(SQLiteConnection sqlCon, BriviVik.Viewer.PrefBook basePref)
		{
			// The single margin value is written to the general margin and to all four side
			// margins, so a margin of 20 sets L, T, R and B to 20. ContentFormat is not written by
			// this method.
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Books_BasePref_Contents SET ";
				qry += " FontFace = @FontFace";
				qry += ", FontSize = @FontSize";
				qry += ", ContentGravity = @ContentGravity";
				qry += ", LineSpace = @LineSpace";
				qry += ", ContentMargin = @ContentMargin";
				qry += ", ContentMarginL = @ContentMarginL";
				qry += ", ContentMarginT = @ContentMarginT";
				qry += ", ContentMarginR = @ContentMarginR";
				qry += ", ContentMarginB = @ContentMarginB";
				qry += ", PageTemplate = @PageTemplate";
				qry += ", BgColor = @BgColor";
				qry += ", FontColor = @FontColor";
				qry += ", NightMode = @NightMode";

				qry += " Where pref_index=1";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@FontFace", basePref.mFontFace);
				sqlCom.Parameters.AddWithValue("@FontSize", basePref.mFontSize);
				sqlCom.Parameters.AddWithValue("@ContentGravity", basePref.mContentGravity);
				sqlCom.Parameters.AddWithValue("@LineSpace", basePref.mLineSpace);
				sqlCom.Parameters.AddWithValue("@ContentMargin", basePref.mContentMargin);
				sqlCom.Parameters.AddWithValue("@ContentMarginL", basePref.mContentMargin);
				sqlCom.Parameters.AddWithValue("@ContentMarginT", basePref.mContentMargin);
				sqlCom.Parameters.AddWithValue("@ContentMarginR", basePref.mContentMargin);
				sqlCom.Parameters.AddWithValue("@ContentMarginB", basePref.mContentMargin);
				sqlCom.Parameters.AddWithValue("@PageTemplate", basePref.mPageStyle);
				sqlCom.Parameters.AddWithValue("@BgColor", basePref.mBgColor);
				sqlCom.Parameters.AddWithValue("@FontColor", basePref.mFontColor);
				sqlCom.Parameters.AddWithValue("@NightMode", basePref.mNightMode);

				sqlCom.ExecuteNonQuery();
			}

			return true;
		}

		//----------------------------------------------------------
		// updating base preference on all books 
		//----------------------------------------------------------
		protected bool _updateDB_BasePref_AllBook(SQLiteConnection sqlCon, Book book)
		{
			// "akey > 0" matches every row with a positive key, so each book of every owner gets
			// the current book's layout values.
			BriviVik.Viewer.PrefBook pref = book.getPref();

			SQLManager.BeginTran(sqlCon);
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Books SET ";
				qry += " ContentFormat = @ContentFormat";
				qry += ", FontFace = @FontFace";
				qry += ", FontSize = @FontSize";
				qry += ", ContentGravity = @ContentGravity";
				qry += ", LineSpace = @LineSpace";
				qry += ", ContentMargin = @ContentMargin";
				qry += ", PageTemplate = @PageTemplate";
				qry += ", BgColor = @BgColor";
				qry += ", FontColor = @FontColor";
				qry += ", NightMode = @NightMode";

				qry += " Where akey > 0";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@ContentFormat", pref.mContentFormat);
				sqlCom.Parameters.AddWithValue("@FontFace", pref.mFontFace);
				sqlCom.Parameters.AddWithValue("@FontSize", pref.mFontSize);
				sqlCom.Parameters.AddWithValue("@ContentGravity", pref.mContentGravity);
				sqlCom.Parameters.AddWithValue("@LineSpace", pref.mLineSpace);
				sqlCom.Parameters.AddWithValue("@ContentMargin", pref.mContentMargin);
				sqlCom.Parameters.AddWithValue("@PageTemplate", pref.mPageStyle);
				sqlCom.Parameters.AddWithValue("@BgColor", pref.mBgColor);
				sqlCom.Parameters.AddWithValue("@FontColor", pref.mFontColor);
				sqlCom.Parameters.AddWithValue("@NightMode", pref.mNightMode);

				sqlCom.ExecuteNonQuery();
			}
			SQLManager.CommitTran(sqlCon);

			return true;
		}

		protected bool _deleteDB_PagingCacheInfo(SQLiteConnection sqlCon, Book currentBk)
		{
			// Removes cached page boundaries for every book except currentBk, for all owners,
			// because only the book key is compared.
			string qry = "DELETE FROM tbl_Books_PagingInfo Where BookKey <> @BookKey ";

			SQLManager.BeginTran(sqlCon);
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@BookKey", currentBk.getBookKey());
				sqlCom.ExecuteNonQuery();
			}
			SQLManager.CommitTran(sqlCon);

			return true;
		}

		private bool _selectDB_BasePref(SQLiteConnection sqlCon, Book book)
		{
			// Sixteen columns are passed by position to the matching setPref overload. If the row
			// is missing, the preference object is left unchanged.
			BriviVik.Viewer.PrefBook pref = book.getPref();

			string qry = "SELECT ContentFormat, FontFace, FontSize, ContentGravity, LineSpace";
			qry += ", ContentMargin, PageTemplate, BgColor, FontColor, NightMode";
			qry += ", ScreenNumber, IsSinglePage, ScreenStartX, ScreenStartY, ScreenSizeW, ScreenSizeH";
			qry += " FROM tbl_Books_BasePref_Contents";

			qry += " Where pref_index=1 ";

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						pref.setPref(reader.GetInt32(0), reader.GetString(1),
								  reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4),
								reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7),
								reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10), reader.GetInt32(11),
								reader.GetInt32(12), reader.GetInt32(13), reader.GetInt32(14), reader.GetInt32(15));
					}
				}
			}

			return true;
		}

		//----------------------------------------------------------
		// book state code update
		//----------------------------------------------------------
		protected bool _updateDB_BookStatus(SQLiteConnection sqlCon, Book book)
		{
			// Only ViewerType, ReadDirection and BookStatus are written, inside the method's own
			// transaction.
			SQLManager.BeginTran(sqlCon);
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Books SET ";
				qry += " ViewerType = @ViewerType";
				qry += ", ReadDirection = @ReadDirection";
				qry += ", BookStatus = @BookStatus";

				qry = qry + " Where BookKey=@BookKey And OwnerId=@OwnerId";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@ViewerType", book.ViewerType);
				sqlCom.Parameters.AddWithValue("@ReadDirection", book.mReadDirection);
				sqlCom.Parameters.AddWithValue("@BookStatus", book.getBookStatus());
				sqlCom.Parameters.AddWithValue("@BookKey", book.BookKey);
				sqlCom.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
				sqlCom.ExecuteNonQuery();
			}
			SQLManager.CommitTran(sqlCon);

			return true;
		}

		//----------------------------------------------------------
		// meta data update
		//----------------------------------------------------------
		protected bool _updateDB_BookMetaData(SQLiteConnection sqlCon, Book book)
		{
			// Only the cover href is written. insertDB_BookMetafile calls this after the metadata
			// file has been read.
			SQLManager.BeginTran(sqlCon);
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Books SET ";
				qry += " MetaCoverHref = @MetaCoverHref";

				qry = qry + " Where BookKey=@BookKey And OwnerId=@OwnerId";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@MetaCoverHref", book.MetaCoverHref);
				sqlCom.Parameters.AddWithValue("@BookKey", book.BookKey);
				sqlCom.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
				sqlCom.ExecuteNonQuery();
			}
			SQLManager.CommitTran(sqlCon);

			return true;
		}

		//----------------------------------------------------------
		// バイナリファイル情報、認証情報のみ更新する。
		//----------------------------------------------------------
		protected bool _updateDB_BookRO(SQLiteConnection sqlCon, Book book)
		{
			// Purchase, RO and registration time fields are written together. This method has no
			// BeginTran/CommitTran, so the single UPDATE runs on its own.
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Books SET ";
				qry += " BuyType = @BuyType";
				qry += ", BuyTime = @BuyTime";
				qry += ", BuyDateYMD = @BuyDateYMD";
				qry += ", BuyDateHM = @BuyDateHM";		

				qry += ", ROType = @ROType";
				qry += ", ROTime = @ROTime";
				qry += ", RODdateYMD = @RODdateYMD";
				qry += ", RODateHM = @RODateHM";
				qry += ", ROKey = @ROKey";

				qry += ", RegTime = @RegTime";
				qry += ", RegDateYMD = @RegDateYMD";

				qry = qry + " Where BookKey=@BookKey And OwnerId=@OwnerId";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@BuyType", book.BuyType);
				sqlCom.Parameters.AddWithValue("@BuyTime", book.BuyTime);
				sqlCom.Parameters.AddWithValue("@BuyDateYMD", book.BuyDate_YMD);
				sqlCom.Parameters.AddWithValue("@BuyDateHM", book.BuyDate_HD);

				sqlCom.Parameters.AddWithValue("@ROType", book.mROType);
				sqlCom.Parameters.AddWithValue("@ROTime", book.ROTime);
				sqlCom.Parameters.AddWithValue("@RODdateYMD", book.RODate_YMD);
				sqlCom.Parameters.AddWithValue("@RODateHM", book.RODate_HM);
				sqlCom.Parameters.AddWithValue("@ROKey", book.ROKey);

				sqlCom.Parameters.AddWithValue("@RegTime", book.mRegTime);
				sqlCom.Parameters.AddWithValue("@RegDateYMD", book.mRegDate_YMD);

				sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
				sqlCom.Parameters.AddWithValue("@OwnerId", book.getOwnerId());

				sqlCom.ExecuteNonQuery();
			}

			return true;

		}

		//----------------------------------------------------------
		// book deleting 
		//----------------------------------------------------------
		protected bool _deleteDB_Book(SQLiteConnection sqlCon, string userId, string strBookKeys)
		{
			// @OwnerId and the key parameters are bound once and reused by all five DELETE
			// statements, so the same books are removed from books, TOC, recent page, notes and
			// paging tables inside one transaction.
			SQLManager.BeginTran(sqlCon);
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.Parameters.AddWithValue("@OwnerId", userId);
				// For a key list of 'a','b', this returns "@BookKeyIn0, @BookKeyIn1", which goes
				// inside the IN clauses.
				string strKeyParams = bindBookKeys(sqlCom, strBookKeys);

				string qry = "DELETE FROM tbl_Books Where BookKey in (" + strKeyParams + ") And OwnerId=@OwnerId ";
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.ExecuteNonQuery();

				string qry2 = "DELETE FROM tbl_Books_Toc Where BookKey in (" + strKeyParams + ") And OwnerId=@OwnerId ";
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry2;
				sqlCom.ExecuteNonQuery();

				string qry3 = "DELETE FROM tbl_Book_RecentPageInfo Where BookKey in (" + strKeyParams + ") And OwnerId=@OwnerId ";
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry3;
				sqlCom.ExecuteNonQuery();

				string qry4 = "DELETE FROM tbl_Book_Notes Where BookKey in (" + strKeyParams + ") And OwnerId=@OwnerId ";
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry4;
				sqlCom.ExecuteNonQuery();
				
				string qry5 = "DELETE FROM tbl_Books_PagingInfo Where BookKey in (" + strKeyParams + ") And OwnerId=@OwnerId ";
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry5;
				sqlCom.ExecuteNonQuery();
			}
			SQLManager.CommitTran(sqlCon);

			return true;
		}

		//----------------------------------------------------------
		// moved the book shelf by user
		//----------------------------------------------------------
		protected bool _updateDB_MoveBookToShelf(SQLiteConnection sqlCon, string userId, string strBookKeys, int nShelfKey)
		{
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				// Keys are bound as @BookKeyIn parameters before the query text is built, and
				// @ShelfKey and @OwnerId are added afterwards on the same command.
				string strKeyParams = bindBookKeys(sqlCom, strBookKeys);

				string qry = "UPDATE tbl_Books SET ";
				qry += " ShelfKey = @ShelfKey";

				qry = qry + " Where BookKey in (" + strKeyParams + ") And OwnerId=@OwnerId ";

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@ShelfKey", nShelfKey);
				sqlCom.Parameters.AddWithValue("@OwnerId", userId);

				sqlCom.ExecuteNonQuery();
			}
			return true;
		}

		//----------------------------------------------------------
		// binds each key of a comma separated key list as a parameter
		//----------------------------------------------------------
		private static string bindBookKeys(SQLiteCommand sqlCom, string strBookKeys)
		{
			// Splits the key list on commas. Single or double quotes enclose text, and within
			// quotes a doubled quote gives one literal quote character while commas are kept as
			// part of the key. Outside quotes, whitespace is dropped. For example, 'x''y', z
			// yields x'y and z, and ab'c'd yields abcd.
			List<string> keys = new List<string>();
			StringBuilder token = new StringBuilder();
			string src = strBookKeys ?? "";
			char quote = '\0';
			bool hasToken = false;

			for (int i = 0; i < src.Length; i++)
			{
				char c = src[i];
				if (quote != '\0')
				{
					if (c == quote)
					{
						if (i + 1 < src.Length && src[i + 1] == quote) { token.Append(c); i++; }
						else quote = '\0';
					}
					else token.Append(c);
				}
				else if (c == '\'' || c == '"') { quote = c; hasToken = true; }
				else if (c == ',') { keys.Add(token.ToString()); token.Clear(); hasToken = false; }
				else if (!char.IsWhiteSpace(c)) { token.Append(c); hasToken = true; }
			}
			// The last token is added if it has content, if it was quoted (even empty), or if any
			// comma was seen. So a, yields a and an empty key, "''" yields one empty key, and an
			// empty or null string yields no keys.
			if (hasToken || keys.Count > 0) keys.Add(token.ToString());

			List<string> names = new List<string>();
			for (int i = 0; i < keys.Count; i++)
			{
				// Names are numbered by position, so the first key is @BookKeyIn0. Each key
				// becomes its own parameter value, and its text never enters the SQL.
				string name = "@BookKeyIn" + i;
				sqlCom.Parameters.AddWithValue(name, keys[i]);
				names.Add(name);
			}
			return string.Join(", ", names);
		}

		//----------------------------------------------------------
		// book information
		//----------------------------------------------------------
		protected bool _selectDB_BookInfo(SQLiteConnection sqlCon, Book book)
		{
			return true;
		}

		private bool _selectDB_Notes(SQLiteConnection sqlCon, Book book)
		{
			// The note list is emptied first, so the notes read here replace those already in
			// memory.
			book.clearNoteList();

			string strBookKey = book.getBookKey();
			string strOwnerId = book.getOwnerId();
			string strTitle = book.getTitle();

			string qry = "SELECT akey, NoteType";
			qry += ", StartParaIndex, StartEleIndex, StartCharIndex, StartIsLeft_DataPosHalf";
			qry += ", EndParaIndex, EndEleIndex, EndCharIndex, EndIsLeft_DataPosHalf";
			qry += ", SelectedText, MemoText, RegDate, TocTitle, NcxTocIndex";
			qry += ", BgColor ";

			qry += " FROM tbl_Book_Notes";
			qry = qry + " Where BookKey=@BookKey and OwnerId=@OwnerId ";

			ColorManager defColorMgr = ColorManager.getInstance();

			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@BookKey", strBookKey);
				sqlCom.Parameters.AddWithValue("@OwnerId", strOwnerId);

				using (SQLiteDataReader reader = sqlCom.ExecuteReader())
				{
					while (reader.Read())
					{
						// Columns by position: 0 row id, 1 note type, 2 to 4 the start paragraph,
						// element and character, 5 the start half flag, 6 to 8 the end values and
						// 9 the end flag. A flag is true for any nonzero value.
						NoteAnnotation bkMark = new NoteAnnotation( strBookKey, (AnnotationType)reader.GetInt32(1), reader.GetInt64(0), 
															reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), ((reader.GetInt32(5) == 0 ? false : true)),
															reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), ((reader.GetInt32(9) == 0 ? false : true)));

						bkMark.SelectedText = reader.GetString(10);
						bkMark.CommentText = reader.GetString(11);
						bkMark.RegDate = reader.GetInt64(12);

						bkMark.mTocTitle = reader.GetString(13);
						bkMark.NcxTocIndex = reader.GetInt32(14);
						// The color is stored as hex text written by _insertDB_Note through
						// parseColorToHex and is turned back into a color here.
						bkMark.SelectedColor = ColorManager.parseHexaColor(reader.GetString(15));

						book.addNote(bkMark);
					}
				}
			}

			return true;
		}

		//----------------------------------------------------------
		// note information insertion
		//----------------------------------------------------------
		private bool _insertDB_Note( SQLiteConnection sqlCon, Book book, NoteAnnotation bkMark)
		{
			string qry = "INSERT INTO  tbl_Book_Notes (";
			qry += "BookKey, OwnerId, NoteType";
			qry += ", StartParaIndex , StartEleIndex , StartCharIndex, StartIsLeft_DataPosHalf";
			qry += ", EndParaIndex , EndEleIndex , EndCharIndex, EndIsLeft_DataPosHalf";
			qry += ", SelectedText, MemoText";

			qry += ", RegDate, TocTitle, NcxTocIndex";

			qry += ", BgColor";

			qry += ") VALUES (";
			qry += " @BookKey, @OwnerId, @NoteType";
			qry += ", @StartParaIndex , @StartEleIndex , @StartCharIndex, @StartIsLeft_DataPosHalf";
			qry += ", @EndParaIndex , @EndEleIndex , @EndCharIndex, @EndIsLeft_DataPosHalf , @SelectedText, @MemoText";
			qry += ", @RegDate, @TocTitle, @NcxTocIndex";
			
			qry += ", @BgColor";

			qry += " )";

			SQLManager.BeginTran(sqlCon);

				using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
				{
					sqlCom.CommandType = System.Data.CommandType.Text;
					sqlCom.CommandText = qry;
					sqlCom.Parameters.AddWithValue("@BookKey", book.getBookKey());
					sqlCom.Parameters.AddWithValue("@OwnerId", book.mOwnerId);
					sqlCom.Parameters.AddWithValue("@NoteType", bkMark.NoteType);
					sqlCom.Parameters.AddWithValue("@StartParaIndex", bkMark.StartPos.ParaIdx);
					sqlCom.Parameters.AddWithValue("@StartEleIndex", bkMark.StartPos.EleIdx);
					sqlCom.Parameters.AddWithValue("@StartCharIndex", bkMark.StartPos.DataPos);
					sqlCom.Parameters.AddWithValue("@StartIsLeft_DataPosHalf", (bkMark.StartPos.IsLeft_DataPosHalf ? 1 : 0));
					sqlCom.Parameters.AddWithValue("@EndParaIndex", bkMark.EndPos.ParaIdx);
					sqlCom.Parameters.AddWithValue("@EndEleIndex", bkMark.EndPos.EleIdx);
					sqlCom.Parameters.AddWithValue("@EndCharIndex", bkMark.EndPos.DataPos);
					sqlCom.Parameters.AddWithValue("@EndIsLeft_DataPosHalf", (bkMark.EndPos.IsLeft_DataPosHalf ? 1 : 0));
					// An empty selection is stored as a single space, so reading it back through
					// _selectDB_Notes gives " " rather than an empty string.
					if (bkMark.SelectedText.Equals(""))
					{
						sqlCom.Parameters.AddWithValue("@SelectedText", " ");
					}
					else
					{
						sqlCom.Parameters.AddWithValue("@SelectedText", bkMark.SelectedText);
					}
					// Only Memo notes store their comment. Other note types, and memos with empty
					// text, store a single space.
					if (bkMark.NoteType == AnnotationType.Memo)
					{
						if (bkMark.CommentText.Equals(""))
						{
							sqlCom.Parameters.AddWithValue("@MemoText", " ");
						}
						else
						{
							sqlCom.Parameters.AddWithValue("@MemoText", bkMark.CommentText);
						}
					}
					else
					{
						sqlCom.Parameters.AddWithValue("@MemoText", " ");
					}
					sqlCom.Parameters.AddWithValue("@RegDate", bkMark.RegDate);

					sqlCom.Parameters.AddWithValue("@TocTitle", bkMark.mTocTitle);
					sqlCom.Parameters.AddWithValue("@NcxTocIndex", bkMark.NcxTocIndex);

					ColorManager.parseColorToHex( bkMark.SelectedColor);
					sqlCom.Parameters.AddWithValue("@BgColor", ColorManager.parseColorToHex(bkMark.SelectedColor));

					sqlCom.ExecuteNonQuery();

					// last_insert_rowid() on the same connection gives the new note's row id,
					// which is kept in bkMark.AKey for later updates and deletes.
					sqlCom.CommandText = "select last_insert_rowid()";

					Int64 akey = (Int64)sqlCom.ExecuteScalar();
					bkMark.AKey = akey;

				}

			SQLManager.CommitTran(sqlCon);

			return true;
		}

		//----------------------------------------------------------
		// note information deletion
		//----------------------------------------------------------
		private bool _deleteDB_Note(SQLiteConnection sqlCon, long aKey)
		{
			// aKey is a long, so the concatenated text holds only digits and an optional minus
			// sign.
			string qry = "DELETE FROM tbl_Book_Notes Where akey=" + aKey;

			SQLManager.BeginTran(sqlCon);

				using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
				{
					sqlCom.CommandType = System.Data.CommandType.Text;
					sqlCom.CommandText = qry;
					sqlCom.ExecuteNonQuery();
				}

			SQLManager.CommitTran(sqlCon);

			return true;
		}

		//----------------------------------------------------------
		// note information updating 
		//----------------------------------------------------------
		protected bool _updateDB_Note(SQLiteConnection sqlCon, NoteAnnotation bkMark)
		{
			// BgColor is always updated. MemoText is changed only for Memo notes, where an empty
			// comment is written as a literal space to match _insertDB_Note. The row is chosen by
			// the note's AKey.
			using (SQLiteCommand sqlCom = sqlCon.CreateCommand())
			{
				string qry = "UPDATE tbl_Book_Notes SET ";
				qry += " BgColor = @BgColor";

				if (bkMark.NoteType == AnnotationType.Memo)
				{
					if (bkMark.CommentText.Equals(""))
					{
						qry += ", MemoText = ' ' ";
					}
					else
					{
						qry += ", MemoText = @MemoText";
					}
				}
				
				qry = qry + " Where  akey=" + bkMark.AKey.ToString();

				sqlCom.CommandType = System.Data.CommandType.Text;
				sqlCom.CommandText = qry;
				sqlCom.Parameters.AddWithValue("@BgColor", ColorManager.parseColorToHex(bkMark.SelectedColor));
				sqlCom.Parameters.AddWithValue("@MemoText", bkMark.CommentText);

				sqlCom.ExecuteNonQuery();
			}

			return true;

		}

	}
}
