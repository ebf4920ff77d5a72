/*
 * Reads the pool's server configuration from XML. XmlElement.readXmlStream parses a reader into
 * CATXMLNode nodes and copies the tree into XmlElement nodes. Servers.fromXML then turns each Host
 * child of the root into a RemoteHost, filling absent attributes with defaults.
 */
namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    using com.quavanex.catjsystem;

    /// <summary>
    /// An element of a configuration file read as a plain tree (ServerPool.xml): its tag,
    /// attributes and child elements, read through xmlApplication.
    /// </summary>
    public class XmlElement : CATXMLNode
    {
        /// <summary>
        /// The tag is null; the instance serves only as the entry point for readXmlStream.
        /// </summary>
        public static XmlElement xmlApplication = new XmlElement(null);

        public XmlElement(string iTag) : base(iTag)
        {
        }

        public virtual object readXmlStream(java.io.Reader iReader)
        {
            return copy(CATXMLNode.createNode(iReader));
        }

        /// <summary>
        /// Recursive copy: each attribute is read with a null default, and children keep their
        /// order.
        /// </summary>
        private static XmlElement copy(CATXMLNode iNode)
        {
            XmlElement element = new XmlElement(iNode.getTag());
            for (java.util.Enumeration e = iNode.getAttributeNames(); e.hasMoreElements(); )
            {
                string name = (string)e.nextElement();
                element.setAttr(name, iNode.getAttr(name, null));
            }
            for (java.util.Enumeration e = iNode.getChildren(); e.hasMoreElements(); )
                element._children.addElement(copy((CATXMLNode)e.nextElement()));
            return element;
        }
    }

    public partial class RemoteConnectionManager
    {
        public partial class Servers
        {
            /// <summary>
            /// &lt;ServerPool poolSize="n"&gt; with one &lt;Host name port maxInstances application
            /// instance shell argument user password timeOut maxAttempts/&gt; per server host.
            /// </summary>
            public static Servers fromXML(XmlElement iRoot)
            {
                // Children that are not Host elements are skipped; with no Host children the
                // vector stays empty.
                java.util.Vector hosts = new java.util.Vector();
                for (java.util.Enumeration e = iRoot.getChildren(); e.hasMoreElements(); )
                {
                    CATXMLNode h = (CATXMLNode)e.nextElement();
                    if (!h.tagIs("Host"))
                        continue;
                    // Defaults: name "localhost", port 4004, maxInstances 1, timeOut 60000,
                    // maxAttempts 3, and null for the other attributes. Example: <Host
                    // name="srv"/> gives srv:4004 with one instance. Any numeric attribute that is
                    // not an integer makes int.Parse throw, and the whole read fails.
                    hosts.addElement(new RemoteHost(h.getAttr("name", "localhost"), int.Parse(h.getAttr("port", "4004")), int.Parse(h.getAttr("maxInstances", "1")),
                        h.getAttr("application", null), h.getAttr("instance", null), h.getAttr("shell", null), h.getAttr("argument", null),
                        h.getAttr("user", null), h.getAttr("password", null), int.Parse(h.getAttr("timeOut", "60000")), int.Parse(h.getAttr("maxAttempts", "3"))));
                }
                // poolSize defaults to 1.
                return new Servers(hosts, int.Parse(iRoot.getAttr("poolSize", "1")));
            }
        }
    }
}
