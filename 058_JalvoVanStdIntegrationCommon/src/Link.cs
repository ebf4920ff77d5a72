/*
 * Basic edge for DataTree, holding the source and target node ids, a Visited flag for traversal
 * and a list of satellites. Source and Target are 0 until set; DataTree.AddItem writes them when
 * it stores the link.
 */
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Foundation.Common;

namespace JalvoVan.Std.Integration.Common
{
    public class Link : ILink
    {
        #region Data members

        private bool m_visited;

        private IList<ISatellite> m_satellites;

        private int m_source;
        private int m_target;

        #endregion
        #region Constructrors and dtor

        public Link()
        {
            m_satellites = new List<ISatellite>();
        }

        #endregion

        #region ILink Members

        public bool Visited
        {
            get
            {
                return m_visited;
            }
            set
            {
                m_visited = value;
            }
        }

        /// <summary>
        /// Returns the list created in the constructor, so callers add and remove satellites
        /// directly on it; it is never null.
        /// </summary>
        public IList<ISatellite> Satellites
        {
            get
            {
                return m_satellites;
            }
        }

        public int Source
        {
            get
            {
                return m_source;
            }
            set
            {
                m_source = value;
            }
        }

        public int Target
        {
            get
            {
                return m_target;
            }
            set
            {
                m_target = value;
            }
        }

        #endregion
    }
}
