/*
 * Node of the table-of-contents tree. Each chapter keeps a reference to its parent, a depth fixed
 * at construction and an ordered list of children. EPubFileNCX creates each node with its parent
 * and depth, then sets the id, play order, source and title. It appends each finished node to its
 * parent with insertChild, so child order follows insertion order.
 */
using System;
using System.Collections.Generic;

namespace VelbeNia
{
    public class EBookChapter
    {
        private int m_nPlayOrder = 0;
        private string m_strId = "";
        private string m_strSrc = "";
        private string m_strTitle = "";
        private EBookChapter m_pParent = null;

        private List<EBookChapter> m_listBookChap = new List<EBookChapter>();
        private int m_nDepth = 0;

        public EBookChapter(EBookChapter pParent, int nDepth)
        {
            this.m_pParent = pParent;
            this.m_nDepth = nDepth;
        }

        public EBookChapter getParent()
        {
            return this.m_pParent;
        }

        public int getDepth()
        {
            return this.m_nDepth;
        }

        public int getPlayOrder()
        {
            return this.m_nPlayOrder;
        }

        public string getId()
        {
            return this.m_strId;
        }

        public string getSrc()
        {
            return this.m_strSrc;
        }

        public string getTitle()
        {
            return this.m_strTitle;
        }

        public bool isHasChild()
        {
            if (this.m_listBookChap.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null instead of throwing when nIndex is negative or not less than the child
        /// count, because the list's out-of-range exception is caught.
        /// </summary>
        public EBookChapter getChild(int nIndex)
        {
            EBookChapter child = null;
            try
            {
                child = this.m_listBookChap[nIndex];
            }
            catch (Exception ex)
            {
                child = null;
            }

            return child;
        }

        /// <summary>
        /// Returns the live list, not a copy; changes the caller makes alter this node's children.
        /// </summary>
        public List<EBookChapter> getChildList()
        {
            return this.m_listBookChap;
        }

        public void setPlayOrder(int nPlayOrder)
        {
            this.m_nPlayOrder = nPlayOrder;
        }

        public void setId(string strId)
        {
            // Stores the id with surrounding whitespace removed; a null id throws here.
            this.m_strId = strId.Trim();
        }

        public void setSrc(string strSrc)
        {
            this.m_strSrc = strSrc;
        }

        public void setTitle(string strTitle)
        {
            this.m_strTitle = strTitle;
        }

        public void insertChild(EBookChapter childBookChap)
        {
            this.m_listBookChap.Add(childBookChap);
        }
    }
}
