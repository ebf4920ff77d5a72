/*
 * Wraps a node for display in a DevExpress tree list, holding the tree list node it is bound to, a
 * list of row data, a dummy flag, and a name copied from the wrapped node at construction.
 */
using System;
using System.Collections.Generic;
using Jalvovan.Std.Dmd.UDCMigration.UI.Logic.Interfaces;
using DevExpress.XtraTreeList.Nodes;

namespace Jalvovan.Std.Dmd.UDCMigration.UI.Logic
{
    public class displayNode :IDisplayNode
    {
        /// <summary>
        /// Stays null until a caller assigns Tag.
        /// </summary>
        TreeListNode tag = null;
        readonly INode node;
        List<Object> data;
        string name;
        bool isDummy;

        public displayNode(       
            INode node
            )
        {
            this.node = node;
            // Copied once here, so Name keeps this value even if the node's NodeName changes
            // later; a null node throws here.
            this.name = node.NodeName;           
        }
        #region IDisplayNode Members

        public TreeListNode Tag
        {
            get
            {
                return tag;
            }
           
            set
            {
                tag = value;
            }
        }

        public List<object> Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        public string Name
        {
            get { return name; }
        }

        public bool IsDummy
        {
            get
            {
                return isDummy;
            }
            set
            {
                isDummy = value;
            }
        }
        #endregion


        
    }
}
