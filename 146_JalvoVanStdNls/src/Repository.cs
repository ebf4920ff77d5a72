using System.Xml;

namespace JalvoVan.Std.Nls
{
    /// <summary>
    /// The NLS items of every loaded message file, by language, namespace, appendix and version;
    /// an item missing in the asked language is taken from English.
    /// </summary>
    public class Repository
    {
        private const string FallbackLanguage = "en";

        private Loader loader;
        private string languageId;

        public void Init(Loader loader, string languageId)
        {
            this.loader = loader;
            this.languageId = languageId;
        }

        public string LanguageId
        {
            get { return languageId; }
        }

        /// <summary>
        /// Returns the item element with the given ID, or null when neither the language nor
        /// English has it.
        /// </summary>
        public XmlNode GetData(string languageId, string nameSpace, string messageId, string appendixId, string version)
        {
            XmlNode item = Find(languageId, nameSpace, messageId, appendixId, version);
            if (item == null && languageId != FallbackLanguage)
                item = Find(FallbackLanguage, nameSpace, messageId, appendixId, version);
            return item;
        }

        private XmlNode Find(string languageId, string nameSpace, string messageId, string appendixId, string version)
        {
            XmlDocument doc = loader.Load(languageId, nameSpace, appendixId, version);
            XmlNode items = doc == null ? null : Child(doc.DocumentElement, "items");
            if (items == null)
                return null;
            foreach (XmlNode item in items.ChildNodes)
            {
                if (item is XmlElement && ((XmlElement)item).GetAttribute("ID") == messageId)
                    return item;
            }
            return null;
        }

        internal static XmlNode Child(XmlNode parent, string localName)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement && node.LocalName == localName)
                    return node;
            }
            return null;
        }
    }
}
