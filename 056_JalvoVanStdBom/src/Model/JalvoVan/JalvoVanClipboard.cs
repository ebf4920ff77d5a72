/*
 * Keeps the cut-and-paste clipboard of nodes in the session's CutAndPasteRecList, treating that
 * record list as the source of truth. Every read of Nodes rebuilds the node list from the session.
 * Every write stores the list and then writes each node's SmObject back to the session. The local
 * list exists so that nodes already built can be reused instead of retrieved again.
 */
using System.Collections;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Bom.Model.JalvoVan
{
    public class JalvoVanClipboard : IClipboard 
    {
        private ISmRawSession smSession;
        /// <summary>
        /// Cache of the nodes last built or set. An entry is reused only when both its position and
        /// its ids match.
        /// </summary>
        private ArrayList nodes;
        private IJalvoVanNodeFactory nodeFactory;

        public JalvoVanClipboard(ISmRawSession smSession, IJalvoVanNodeFactory nodeFactory)
        {
            this.smSession = smSession;
            this.nodeFactory = nodeFactory;
        }

        public INode[] GetNodes()
        {
            return (INode[]) Nodes.ToArray(typeof(INode));
        }

        public void SetNodes(INode[] copiedNodes)
        {
            // copiedNodes must not be null, because the ArrayList constructor throws
            // ArgumentNullException on null.
            Nodes = new ArrayList(copiedNodes);
        }

        private ArrayList Nodes
        {
            get
            {
                SetNodesFromSession();
                return nodes;
            }
            set
            {
                nodes = value;
                SetNodesInSession();
            }
        }

        private void SetNodesFromSession()
        {
            ArrayList returnedList = new ArrayList();
            SmRecordList list = this.smSession.CutAndPasteRecList;
            // A null record list yields an empty node list.
            if (list != null)
            {
                for (int i = 0; i < list.RecordCount; i++)
                {
                    short classId = list.get_ValueAsSmallInt("CLASS_ID", i);
                    int objectId = list.get_ValueAsInteger("OBJECT_ID", i);
                    INode node;
                    // A cached node is reused only if it sits at the same index with the same
                    // class and object ids. For example, cached [A, B] against session records [A,
                    // C] reuses A and retrieves C.
                    if( (this.nodes != null) && (nodes.Count > i) && ((IJalvoVanNode)this.nodes[i]).SmObject.ClassId == classId &&
                        ((IJalvoVanNode)this.nodes[i]).SmObject.ObjectId == objectId   )
                    {
                        node = (INode) this.nodes[i];
                    }
                    else
                    {
                        // Otherwise a fresh object of the record's class is created, given the
                        // object id, retrieved, and then wrapped by the node factory.
                        ISmObject smObject = this.smSession.ObjectStore.NewObject(classId);
                        smObject.ObjectId = objectId;
                        smObject.Retrieve();
                        node = nodeFactory.CreateNodeFromSmObject(smObject);
                    }
                    returnedList.Add(node);
                }
            }
            nodes = returnedList;
        }

        /// <summary>
        /// Every stored node must be a JalvoVan node, since its SmObject is what goes into the
        /// session list.
        /// </summary>
        private void SetNodesInSession()
        {
            ISmObjects objects = this.smSession.ObjectStore.NewObjects();
            foreach (IJalvoVanNode node in nodes)
            {
                objects.Add(node.SmObject);
            }
            this.smSession.CutAndPasteRecList = objects.Data;
        }
    }
}
