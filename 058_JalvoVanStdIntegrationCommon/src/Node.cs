/*
 * A tree node whose own dictionary maps int keys to string values, with a Visited flag and a
 * satellite list added on top.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Foundation.Common;

namespace JalvoVan.Std.Integration.Common
{
    public class Node : Dictionary<int, String>, INode
    {
        #region Data members
        private bool m_visited;
        private IList<ISatellite> m_satellites;

        #endregion

        #region Constructors and dtor

        public Node() : base()
        {
            Initialize();
        }

        /// <summary>
        /// Copies the given entries into this node; later changes to props do not reach it.
        /// </summary>
        public Node(IDictionary<int, String> props)
            : base(props)
        {
            Initialize();
        }

        /// <summary>
        /// Shared by both constructors so that the satellite list is never null.
        /// </summary>
        private void Initialize()
        {
            m_satellites = new List<ISatellite>();
        }


        #endregion

        #region INode Members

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

        public IList<ISatellite> Satellites
        {
            get
            {
                return m_satellites;
            }
        }


        #endregion
    }
}
