/*
 * Holds listing data for one child book: title, update date, order, view count, average score and
 * four yes/no flags, read and written through get and set methods. The flag setters take a string
 * rather than a bool and compare it with "Y", while IsSelected and Content are public fields that
 * callers use directly.
 */
using System;
using System.Text;

namespace BriviVik.Mgmt.Books
{
    public class SimpleChildBook
    {
        private string Title = "";
        private string UpdateDate = "";
        private int Order = 0;
        private int ViewCount = 0;
        private float AvgScore = 0;
        private bool IsAdult = false;
        private bool IsFree = false;
        private bool IsOwned = false;
        private bool IsLended = false;
        public bool IsSelected = false;
        /// <summary>
        /// Stays null until a caller assigns a StringBuilder; the constructor does not create one.
        /// </summary>
        public StringBuilder Content;

        public SimpleChildBook()
        {
        }

        public int getOrder()
        {
            return Order;
        }

        public void setOrder(int order)
        {
            this.Order = order;
        }
        public String getTitle()
        {
            return Title;
        }

        public void setTitle(String title)
        {
            this.Title = title;
        }

        public String getUpdateDate()
        {
            return UpdateDate;
        }

        public void setUpdateDate(String updateDate)
        {
            this.UpdateDate = updateDate;
        }

        public int getViewCount()
        {
            return ViewCount;
        }

        public void setViewCount(int viewCount)
        {
            this.ViewCount = viewCount;
        }

        public float getAvgScore()
        {
            return AvgScore;
        }

        public void setAvgScore(float avgScore)
        {
            this.AvgScore = avgScore;
        }

        public Boolean isAdult()
        {
            return IsAdult;
        }

        /// <summary>
        /// The comparison is case-sensitive, so "y" or "Yes" stores false, and a null argument
        /// throws because Equals is called on it.
        /// </summary>
        public void setAdult(String adult)
        {
            this.IsAdult = adult.Equals("Y") ? true : false;
        }

        public Boolean isFree()
        {
            return IsFree;
        }

        public void setFree(String free)
        {
            this.IsFree = free.Equals("Y") ? false : true;
        }

        public Boolean isOwned()
        {
            return IsOwned;
        }

        /// <summary>
        /// Same rule as setAdult: only the exact string "Y" sets the flag to true.
        /// </summary>
        public void setOwned(String owned)
        {
            this.IsOwned = owned.Equals("Y") ? true : false;
        }

        public Boolean isLended()
        {
            return IsLended;
        }

        public void setLended(String lended)
        {
            this.IsLended = lended.Equals("Y") ? true : false;
        }
    }
}
