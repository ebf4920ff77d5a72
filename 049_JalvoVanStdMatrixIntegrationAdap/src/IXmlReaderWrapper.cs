/*
 * Wraps XmlReader so that it can be created, moved through, queried for attributes and closed
 * through one object.
 */
using System.Xml;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IXmlReaderWrapper
    {
        /// <summary>
        /// Create takes a path and settings rather than returning a reader, so it must run before
        /// any other member.
        /// </summary>
        void Create(string filePath, XmlReaderSettings settings);
        bool EOF { get; }
        string GetAttribute(string attributeName);
        bool IsStartElement(string elementName);
        bool MoveToAttribute(string attributeName);
        bool Read();
        void Close();
    }
}
