/*
 * Extends the tree Link with document-specific data: a behavior string, a quantity, reverse and
 * descending flags and a modification time. Because it is a Link, it can be passed to
 * DataTree.AddItem, which fills in its Source and Target.
 */
using System;

namespace JalvoVan.Std.Integration.Common
{
    public class DocumentLink : Link, IDocumentLink
    {
        #region Data members

        private string m_Behavior;
        private int m_Quantity;
        private bool m_IsReverse;
        private bool m_Descending;
        /// <summary>
        /// Holds default(DateTime), which is DateTime.MinValue, until a value is assigned; Quantity
        /// likewise starts at 0, and no setter checks its input.
        /// </summary>
        private DateTime m_ModificationTime;

        #endregion

        #region IDocumentLink Members

        public string Behavior
        {
            get
            {
                return m_Behavior;
            }
            set
            {
                m_Behavior = value;
            }
        }

        public int Quantity
        {
            get
            {
                return m_Quantity;
            }
            set
            {
                m_Quantity = value;
            }
        }

        public bool IsReverse
        {
            get
            {
                return m_IsReverse;
            }
            set
            {
                m_IsReverse = value;
            }
        }

        public DateTime ModificationTime
        {
            get
            {
                return m_ModificationTime;
            }
            set
            {
                m_ModificationTime = value;
            }
        }

        public bool IsDescending
        {
            get
            {
                return m_Descending;
            }
            set
            {
                m_Descending = value;
            }
        }

        #endregion
    }
}
