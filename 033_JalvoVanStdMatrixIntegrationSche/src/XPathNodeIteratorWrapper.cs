using System.Xml.XPath;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Wrapper class for System.Xml.XPath.XPathNodeIterator
    /// </summary>
    public class XPathNodeIteratorWrapper : IXPathNodeIteratorWrapper
    {
        /// <summary>
        /// May be null. MoveNext then returns false, Current returns null and Count returns 0.
        /// </summary>
        private XPathNodeIterator m_nodeIterator;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nodeIterator">Node Iterator</param>
        public XPathNodeIteratorWrapper(XPathNodeIterator nodeIterator)
        {
            m_nodeIterator = nodeIterator;
        }

        /// <summary>
        /// Moves the node iterator to the next node
        /// </summary>
        /// <returns>Returns true if a next node exists</returns>
        public bool MoveNext()
        {
            if (m_nodeIterator != null)
            {
                return m_nodeIterator.MoveNext();
            }
            return false;
        }

        /// <summary>
        /// Gets the current node as IXPathNavigatorWrapper object
        /// </summary>
        public IXPathNavigatorWrapper Current
        {
            get
            {
                if (m_nodeIterator != null)
                {
                   // Every read builds a new wrapper, so two reads of Current never give the same
                   // object.
                   return new XPathNavigatorWrapper(m_nodeIterator.Current);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the number of nodes in the current node iterator
        /// </summary>
        public int Count
        {
            get
            {
                if (m_nodeIterator != null)
                {
                    // Reading Count leaves the iterator's position where it was.
                    return m_nodeIterator.Count;
                }

                return 0;
            }
        }
    }
}
