/*
 * Holds one shelf's record: its database key, type, display name, position in the shelf list, a
 * list of book identifiers and a book count. Each constructor matches a way a shelf is built: from
 * a query row, as a new shelf whose key is set after it is inserted, or from a key alone. Values
 * are read and written through get/set pairs, except BookSize, which is also public.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace BriviVik.Mgmt.Shelf
{
    /**
     * @brief 서재 목록 항목의 자료구조
     */
    public class ShelfInfo
    {
        /// <summary>
        /// Starts at 1 unless a constructor or setKey changes it; the (EmShelfType, String)
        /// constructor sets 0 until setKey stores the inserted row id.
        /// </summary>
        int Key = 1;
        String Name = "";

        EmShelfType ShelfType;

        List<String> BookList = new List<String>();

        int Order;

        public int BookSize;

        /**
         * ctor
         */
        public ShelfInfo()
        {
        } // ctor

        /**
 * ctor
 */
        public ShelfInfo(int key)
        {
            this.Key = key;
        } // ctor

        /**
         * ctor
         */
        public ShelfInfo(long key, int shelfType, String name)
        {
            // The long key is narrowed to int with a cast, as in setKey(long).
            this.Key = (int)key;
            this.ShelfType = (EmShelfType)shelfType;
            this.Name = name;
        } // ctor

        /**
         * ctor
         */
        public ShelfInfo(int key, int shelfType, String name, int order)
        {
            this.Key = key;
            this.ShelfType = (EmShelfType)shelfType;
            this.Order = order;
            this.Name = name;
        } // ctor

        /**
         * ctor
         */
        public ShelfInfo(EmShelfType shelfType, String name)
        {
            this.Key = 0;
            this.ShelfType = shelfType;
            this.Name = name;
        } // ctor

        public int getOrder()
        {
            return Order;
        }

        public void setOrder(int order)
        {
            Order = order;
        }

        public String getName()
        {
            return Name;
        }

        public void setName(String name)
        {
            Name = name;
        }

        public int getKey()
        {
            return Key;
        }

        public void setKey(long key)
        {
            Key = (int)key;
        }

        public void setKey(int key)
        {
            Key = key;
        }

        public EmShelfType getShelfType()
        {
            return ShelfType;
        }

        /// <summary>
        /// Returns the list itself, not a copy, so a caller that modifies it changes this shelf's
        /// list.
        /// </summary>
        public List<String> getBookList()
        {
            return BookList;
        }

        public void setBookList(List<String> bookList)
        {
            BookList = bookList;
        }

        public void setBookSize(int size)
        {
            BookSize = size;
        }

        public int getBookSize()
        {
            return BookSize;
        }
    }

}
