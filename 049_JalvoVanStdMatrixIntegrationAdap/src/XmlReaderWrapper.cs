/*
 * Forwards reading calls to an XmlReader made by Create, so Create must run before any other
 * member.
 */
using System.Xml;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public class XmlReaderWrapper : IXmlReaderWrapper {
        private XmlReader m_reader;
        public void Create(string filePath, XmlReaderSettings settings) {
            m_reader = XmlReader.Create(filePath, settings);
        }

        public bool EOF {
            get { return m_reader.EOF; }
        }

        public bool IsStartElement(string elementName) {
            return m_reader.IsStartElement(elementName);
        }

        /// <summary>
        /// Returns false and leaves the reader's position unchanged when the attribute is absent.
        /// </summary>
        public bool MoveToAttribute(string attributeName) {
            return m_reader.MoveToAttribute(attributeName);
        }

        public string GetAttribute(string attributeName) {
            return m_reader.GetAttribute(attributeName);
        }

        public bool Read() {
            return m_reader.Read();
        }

        /// <summary>
        /// Closing does not clear the field, so Create can be called again to open another file.
        /// </summary>
        public void Close() {
            m_reader.Close();
        }
    }
}
