using System.Xml;
using System.Xml.XPath;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Wrapper class for System.Xml.XPath.XPathNavigator
    /// </summary>
    public class XPathNavigatorWrapper : IXPathNavigatorWrapper       
    {
        /// <summary>
        /// Null only when the second constructor gets null. Every member then returns null, false
        /// or 0, or does nothing, instead of throwing.
        /// </summary>
        private XPathNavigator m_navigator;

        /// <summary>
        /// Namespace manager used by Select once AddNamespaceToNamespaceManager has been called.
        /// </summary>
        private XmlNamespaceManager m_nsmgr;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath">Path to file to read xml from</param>
        public XPathNavigatorWrapper(string filePath)
        {
            // DTDs are ignored and no resolver is set, so DTD and external entity references in
            // the mapping file are never fetched.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;

            // The whole file is loaded into the XPathDocument, so the reader can be closed once
            // the navigator exists. A missing or malformed file throws here.
            using (XmlReader reader = XmlReader.Create(filePath, settings))
            {
                XPathDocument doc = new XPathDocument(reader);
                m_navigator = doc.CreateNavigator();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="navigator">XPathNavigator</param>
        public XPathNavigatorWrapper(XPathNavigator navigator)
        {
            // Keeps the given navigator without cloning it, so moves made through this wrapper
            // also move the caller's navigator.
            m_navigator = navigator;
        }

        /// <summary>
        /// Adds namespace to xpath namespace manager
        /// </summary>
        public void AddNamespaceToNamespaceManager()
        {
            if (m_navigator != null)
            {
                m_nsmgr = new XmlNamespaceManager(m_navigator.NameTable);
                m_nsmgr.AddNamespace(string.Empty, m_navigator.NamespaceURI);
            }
        }

        /// <summary>
        /// Moves the xpath to the document's root node
        /// </summary>
        public void MoveToRoot()
        {
           if( m_navigator != null)
           {
               m_navigator.MoveToRoot();
           }
        }

        /// <summary>
        /// Moves xpath navigator to first attribute
        /// </summary>
        /// <returns>Returns true if an attribute exists</returns>
        public bool MoveToFirstAttribute()
        {
           // When this returns true, the navigator stays on an attribute until it is moved again.
           // On false its position is unchanged.
           return m_navigator != null && m_navigator.MoveToFirstAttribute();
        }

        /// <summary>
        /// Moves xpath navigator to next attribute
        /// </summary>
        /// <returns></returns>
        public bool MoveToNextAttribute()
        {
            return m_navigator != null && m_navigator.MoveToNextAttribute();
        }

        /// <summary>
        /// Selects a set of nodes
        /// </summary>
        /// <param name="xpath">Xpath to select nodes</param>
        /// <returns>Returns IXPathNodeIterator object</returns>
        public IXPathNodeIteratorWrapper Select(string xpath)
        {
            // Returns null rather than an empty iterator when there is no navigator. An invalid
            // XPath expression throws XPathException.
            IXPathNodeIteratorWrapper retVal = null;

            if (m_navigator != null)
            {
                XPathNodeIterator iterator = m_nsmgr != null ? m_navigator.Select(xpath, m_nsmgr) : m_navigator.Select(xpath);
                retVal = new XPathNodeIteratorWrapper(iterator);
            }

            return retVal;
            
            
        }

        /// <summary>
        /// Returns the name of the current node
        /// </summary>     
        public string Name
        {
            get
            {
                if (m_navigator != null)
                {
                    return m_navigator.Name;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the value 
        /// </summary>      
        public string Value
        {
            get
            {
                if (m_navigator != null)
                {
                    return m_navigator.Value;
                }

                return null;
            }
        }
    }
}
