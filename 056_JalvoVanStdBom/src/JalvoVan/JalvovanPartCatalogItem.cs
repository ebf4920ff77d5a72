/*
 * JalvovanIdentifier pairs an object id with a class id. A catalog item holds such an identifier
 * and a session. Only when Node is read does it create an object of that class in the session's
 * object store, set its id, retrieve it and turn it into a node. The node type factory and node
 * factory are created on the first read and reused afterwards. Attributes starts empty, and
 * callers fill it and read it.
 */
using System.Collections.Specialized;

using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvovanIdentifier
    {
        private readonly short classId;
        private readonly int objectId;

        public JalvovanIdentifier(int objectId, short classId)
        {
            this.objectId = objectId;
            this.classId = classId;
        }

        public int ObjectId
        {
            get { return objectId; }
        }

        public short ClassId
        {
            get { return classId; }
        }
    }

    public class JalvovanPartCatalogItem : IPartCatalogItem
    {
        private readonly NameValueCollection attributes = new NameValueCollection();
        private readonly object identifier;
        private readonly ISmSession session;

        private JalvoVanNodeFactory nodeFactory;
        private JalvoVanNodeTypeFactory nodeTypeFactory;

        /// <summary>
        /// The identifier must be a JalvovanIdentifier, or reading Node throws an invalid cast.
        /// </summary>
        public JalvovanPartCatalogItem(object identifier, ISmSession smSession)
        {
            this.identifier = identifier;
            session = smSession;
        }

        public INode Node
        {
            get
            {
                var jalvovanIdentifier = (JalvovanIdentifier)identifier;
                // Each read of Node creates a new object and retrieves it again from the store;
                // nothing is cached between reads.
                ISmObject smObject = session.ObjectStore.NewObject(jalvovanIdentifier.ClassId);
                smObject.ObjectId = jalvovanIdentifier.ObjectId;
                smObject.Retrieve();
                // The node type factory is built from the session's meta info before the node
                // factory, because the node factory is constructed from it.
                if (nodeTypeFactory == null)
                {
                    nodeTypeFactory = new JalvoVanNodeTypeFactory((ISmMetaInfo)session.MetaInfo);
                }
                if (nodeFactory == null)
                {
                    nodeFactory = new JalvoVanNodeFactory(nodeTypeFactory);
                }
                return nodeFactory.CreateNodeFromSmObject(smObject);
            }
        }

        public NameValueCollection Attributes
        {
            get { return attributes; }
        }
    }
}
