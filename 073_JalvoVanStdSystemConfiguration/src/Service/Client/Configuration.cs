/*
 * Reads configuration values from per-level XML files and holds writes in memory until
 * SaveChanges. A read walks the levels from the highest one asked for down to Default and returns
 * the first value found. When the read goes through the indexer, an unsaved change of this
 * instance at a level wins over that level's file. Loaded data and schema documents sit in one
 * static cache shared by all instances; Write saves a file and drops its cache entry so the next
 * read loads it again. SaveChanges writes each pending change, clears them, then raises
 * ConfigurationSetChanged once per set.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml;

namespace JalvoVan.Std.SystemConfiguration.Service.Client
{
    /// <summary>
    /// The System Configuration client. It reads the configuration sets from the configuration
    /// folder (ConfigurationSettings): Data/&lt;Level&gt;/&lt;set URI&gt;.xml holds the values of one level
    /// as the child elements of its root, named by key; Schemas/&lt;set URI&gt;.xsd gives their types.
    /// The folder is the appSettings value "JalvoVan.Std.SystemConfiguration.Folder", else the
    /// environment variable JALVOVAN_CONFIGURATION_FOLDER, else ConfigurationSettings in the
    /// application folder. Changes stay with this instance until SaveChanges writes them.
    /// </summary>
    public class Configuration : IConfiguration, IRawConfiguration, IDisposable
    {
        public const string FolderSetting = "JalvoVan.Std.SystemConfiguration.Folder";
        public const string FolderVariable = "JALVOVAN_CONFIGURATION_FOLDER";
        /// <summary>
        /// The key whose element holds the values stored at run time, one &lt;item&gt; element each,
        /// found by a key attribute.
        /// </summary>
        public const string DynamicItemsNodeName = "dynamicItems";
        /// <summary>
        /// Bound to the prefix xs for the schema XPath queries in ToValue.
        /// </summary>
        private const string XsdNamespace = "http://www.w3.org/2001/XMLSchema";
        /// <summary>The folder of each ConfigurationOverrideLevel, by its value.</summary>
        private static readonly string[] levelFolders = { "Default", "System", "Site", "Domain", "Application", "Group", "Machine", "User" };

        /// <summary>
        /// Loaded documents shared by all instances, keyed by CacheType and file; a save drops the
        /// file's entry.
        /// </summary>
        private static readonly Hashtable cache = new Hashtable();

        /// <summary>Unsaved values by set URI, level and key.</summary>
        private readonly Hashtable changes = new Hashtable();

        /// <summary>
        /// Raised once for every configuration set that SaveChanges wrote.
        /// </summary>
        public event ConfigurationSetChanged ConfigurationSetChanged;

        /// <summary>
        /// The folder holds one file a level for every user, group and application, so the
        /// identity given here selects no other values.
        /// </summary>
        protected Configuration(string usid, string groupId, string applicationId)
        {
        }

        /// <summary>
        /// Worked out again on every access; the first non-empty source of the three wins, and an
        /// empty string counts as unset.
        /// </summary>
        private static string Folder
        {
            get
            {
                string folder = ConfigurationManager.AppSettings[FolderSetting];
                if (folder == null || folder.Length == 0)
                    folder = Environment.GetEnvironmentVariable(FolderVariable);
                if (folder == null || folder.Length == 0)
                    folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigurationSettings");
                return folder;
            }
        }

        public static IConfiguration Create()
        {
            return Create(null);
        }

        public static IConfiguration Create(string usid)
        {
            return Create(usid, null, null);
        }

        /// <summary>
        /// The identity is handed to the constructor, which selects nothing with it; the shorter
        /// overloads pass nulls.
        /// </summary>
        public static IConfiguration Create(string usid, string groupId, string applicationId)
        {
            return new Configuration(usid, groupId, applicationId);
        }

        public virtual object this[string configurationSetUri, string key]
        {
            // Reads with unsaved changes included, so a value set here but not yet saved is seen
            // before any file.
            get { return GetDataByMaxLevel(configurationSetUri, key, ConfigurationOverrideLevel.User, true); }
            // A plain set changes the user's own level.
            set { SetDataByLevel(configurationSetUri, key, ConfigurationOverrideLevel.User, value); }
        }

        /// <summary>
        /// A second set of the same set, level and key replaces the first. A null value is still a
        /// pending change: a read through the indexer returns null for it without looking at lower
        /// levels.
        /// </summary>
        public void SetDataByLevel(string configurationSetUri, string key, ConfigurationOverrideLevel level, object value)
        {
            lock (changes)
            {
                changes[ChangeKey(configurationSetUri, level, key)] = new DictionaryEntry(key, value);
            }
        }

        /// <summary>
        /// Reads the files alone; this instance's unsaved changes are not seen.
        /// </summary>
        public object GetDataByMaxLevel(string configurationSetUri, string key, ConfigurationOverrideLevel maxLevel)
        {
            return GetDataByMaxLevel(configurationSetUri, key, maxLevel, false);
        }

        private object GetDataByMaxLevel(string configurationSetUri, string key, ConfigurationOverrideLevel maxLevel, bool withChanges)
        {
            // Example: with maxLevel User (7) and the key present only in Site (2) and Default
            // (0), levels 7 down to 3 find nothing and the Site value is returned.
            for (int level = (int)maxLevel; level >= 0; level--)
            {
                if (withChanges)
                {
                    lock (changes)
                    {
                        object change = changes[ChangeKey(configurationSetUri, (ConfigurationOverrideLevel)level, key)];
                        if (change != null)
                            return ((DictionaryEntry)change).Value;
                    }
                }
                // Load returns null for a missing file, so a level without a file is skipped.
                XmlDocument data = Load(CacheType.Data, DataFile(configurationSetUri, (ConfigurationOverrideLevel)level));
                XmlElement element = data == null ? null : FindChild(data.DocumentElement, key);
                if (element != null)
                    return ToValue(configurationSetUri, key, element);
            }
            return null;
        }

        /// <summary>
        /// Reads the items element through the indexer, so unsaved changes count. Returns null when
        /// there is no such element or no matching item, and an empty string when the item lacks
        /// the value attribute.
        /// </summary>
        public string GetDynamicValue(string configurationSetUri, string itemsNodeName, string keyAttribute, string keyValue, string valueAttribute)
        {
            XmlElement item = FindItem(this[configurationSetUri, itemsNodeName] as XmlElement, keyAttribute, keyValue);
            return item == null ? null : item.GetAttribute(valueAttribute);
        }

        /// <summary>
        /// Sets the item's value in a copy of the items element, which goes to the user's level.
        /// </summary>
        public void SetDynamicValue(string configurationSetUri, string itemsNodeName, string keyAttribute, string valueAttribute, string keyValue, string value)
        {
            // A items element with no child elements comes back from ToValue as a string, not an
            // element, unless the schema gives it a complex type; the as cast then yields null and
            // a fresh element is built. Note the parameter order: keyValue comes after
            // valueAttribute here, unlike GetDynamicValue.
            XmlElement current = this[configurationSetUri, itemsNodeName] as XmlElement;
            // A new document is built so that the cached document is never edited; only the inner
            // XML is copied over.
            XmlDocument doc = new XmlDocument();
            XmlElement items = doc.CreateElement(itemsNodeName);
            if (current != null)
                items.InnerXml = current.InnerXml;
            XmlElement item = FindItem(items, keyAttribute, keyValue);
            if (item == null)
            {
                // Example: with key attribute "key", value attribute "value", key value "b" and
                // value "2", an items element holding item a gains the element item key="b"
                // value="2".
                item = (XmlElement)items.AppendChild(doc.CreateElement("item", items.NamespaceURI));
                item.SetAttribute(keyAttribute, keyValue);
            }
            item.SetAttribute(valueAttribute, value);
            // The whole element becomes one pending change at the User level; Write later copies
            // its inner XML into the file.
            this[configurationSetUri, itemsNodeName] = items;
        }

        /// <summary>
        /// Returns the first child element whose attribute equals keyValue. GetAttribute gives an
        /// empty string for a missing attribute, so an empty keyValue matches items that lack it.
        /// </summary>
        private static XmlElement FindItem(XmlElement items, string keyAttribute, string keyValue)
        {
            if (items != null)
            {
                foreach (XmlNode node in items.ChildNodes)
                {
                    if (node is XmlElement && ((XmlElement)node).GetAttribute(keyAttribute) == keyValue)
                        return (XmlElement)node;
                }
            }
            return null;
        }

        public void SaveChanges()
        {
            ArrayList saved = new ArrayList();
            lock (changes)
            {
                foreach (DictionaryEntry change in changes)
                {
                    // Example: the key "colors\n7\nback" splits into "colors", "7" and "back". The
                    // key itself is taken from the stored DictionaryEntry, not from parts[2].
                    string[] parts = ((string)change.Key).Split('\n');
                    ConfigurationOverrideLevel level = (ConfigurationOverrideLevel)int.Parse(parts[1]);
                    DictionaryEntry value = (DictionaryEntry)change.Value;
                    // Each change loads, edits and saves its file on its own, so several keys of
                    // one file mean several saves.
                    Write(parts[0], level, (string)value.Key, value.Value);
                    if (!saved.Contains(parts[0]))
                        saved.Add(parts[0]);
                }
                changes.Clear();
            }
            // The event is raised after the lock is released, and once per set even when several
            // of its keys were written.
            foreach (string uri in saved)
            {
                if (ConfigurationSetChanged != null)
                    ConfigurationSetChanged(new ConfigurationSetChangedEventArgs(uri));
            }
        }

        public void ClearUnsavedChanges()
        {
            lock (changes)
            {
                changes.Clear();
            }
        }

        /// <summary>
        /// Ends the client's use of this instance; unsaved changes are dropped.
        /// </summary>
        public void Dispose()
        {
            ClearUnsavedChanges();
        }

        /// <summary>
        /// Example: set "colors", level User and key "back" give "colors\n7\nback".
        /// </summary>
        private static string ChangeKey(string configurationSetUri, ConfigurationOverrideLevel level, string key)
        {
            return configurationSetUri + "\n" + (int)level + "\n" + key;
        }

        /// <summary>
        /// Example: set "colors" at level User gives &lt;Folder&gt;\Data\User\colors.xml.
        /// levelFolders is indexed by the enum value, so aliases such as Runabout share their
        /// level's folder.
        /// </summary>
        private string DataFile(string configurationSetUri, ConfigurationOverrideLevel level)
        {
            return Path.Combine(Path.Combine(Path.Combine(Folder, "Data"), levelFolders[(int)level]), configurationSetUri + ".xml");
        }

        /// <summary>
        /// A missing file is cached as null, so its existence is not checked again until Write
        /// drops the entry. The lock is held across the disk read, so each key is loaded only once.
        /// </summary>
        private static XmlDocument Load(CacheType type, string file)
        {
            lock (cache)
            {
                string cacheKey = type + "|" + file;
                if (cache.ContainsKey(cacheKey))
                    return (XmlDocument)cache[cacheKey];
                XmlDocument doc = null;
                if (File.Exists(file))
                {
                    doc = new XmlDocument();
                    doc.Load(file);
                    SystemLogger.WriteDebug("Loaded {0}", file);
                }
                cache[cacheKey] = doc;
                return doc;
            }
        }

        private void Write(string configurationSetUri, ConfigurationOverrideLevel level, string key, object value)
        {
            // The file is read from disk, not from the cache, and a missing file gets its folder
            // and a root element named configuration.
            string file = DataFile(configurationSetUri, level);
            XmlDocument doc = new XmlDocument();
            if (File.Exists(file))
                doc.Load(file);
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                doc.AppendChild(doc.CreateElement("configuration"));
            }
            XmlElement element = FindChild(doc.DocumentElement, key);
            if (element == null)
                element = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(key, doc.DocumentElement.NamespaceURI));
            // An XmlNode value has its inner XML copied. Any other value is written as invariant
            // text: 42 becomes "42" and 1.5 becomes "1.5".
            if (value is XmlNode)
                element.InnerXml = ((XmlNode)value).InnerXml;
            else
                element.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
            doc.Save(file);
            lock (cache)
            {
                // Only the Data entry is dropped; the cached schema of the set stays.
                cache.Remove(CacheType.Data + "|" + file);
            }
            SystemLogger.WriteDebug("Saved {0} of {1} at level {2}", key, configurationSetUri, levelFolders[(int)level]);
        }

        /// <summary>
        /// Looks at direct children only and compares local names, so any namespace prefix is
        /// ignored.
        /// </summary>
        private static XmlElement FindChild(XmlNode parent, string key)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement && node.LocalName == key)
                    return (XmlElement)node;
            }
            return null;
        }

        /// <summary>
        /// An element with child elements is returned as it is; a text value is converted to the
        /// type its set's schema gives the key, and stays a string without one.
        /// </summary>
        private object ToValue(string configurationSetUri, string key, XmlElement element)
        {
            // Any child element makes the value structured, and it is returned without schema
            // lookup.
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                    return element;
            }
            string text = element.InnerText;
            // The schema is per set, at <Folder>\Schemas\<set URI>.xsd, and is cached like the
            // data files.
            XmlDocument schema = Load(CacheType.Schema, Path.Combine(Path.Combine(Folder, "Schemas"), configurationSetUri + ".xsd"));
            if (schema == null)
                return text;
            XmlNamespaceManager manager = new XmlNamespaceManager(schema.NameTable);
            manager.AddNamespace("xs", XsdNamespace);
            // Single quotes are removed from the key so it cannot end the XPath string literal;
            // the first declaration of that name anywhere in the schema is used.
            XmlElement declaration = (XmlElement)schema.SelectSingleNode("//xs:element[@name='" + key.Replace("'", "") + "']", manager);
            // A complex type returns the element even when it has no child elements yet.
            if (declaration != null && declaration.SelectSingleNode("xs:complexType", manager) != null)
                return element;
            // An undeclared key, or empty text, stays a string rather than being converted.
            if (declaration == null || text.Length == 0)
                return text;
            string xsdType = declaration.GetAttribute("type");
            // Example: "xs:int" becomes "int". A type with no colon gives IndexOf -1 and is kept
            // whole, and a missing type attribute gives "", which maps to String.
            xsdType = xsdType.Substring(xsdType.IndexOf(':') + 1);
            switch (ToDataType(xsdType))
            {
                case DataType.Integer: return XmlConvert.ToInt32(text);
                case DataType.Long: return XmlConvert.ToInt64(text);
                case DataType.Short: return XmlConvert.ToInt16(text);
                case DataType.Double: return XmlConvert.ToDouble(text);
                case DataType.Boolean: return XmlConvert.ToBoolean(text);
                case DataType.Duration: return XmlConvert.ToTimeSpan(text);
                // RoundtripKind keeps the time zone kind or offset that the text carries.
                case DataType.Date: return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
                default: return text;
            }
        }

        /// <summary>
        /// Maps the XSD type name to a DataType. decimal is read as a double, and any name not
        /// listed stays a string.
        /// </summary>
        private static DataType ToDataType(string xsdType)
        {
            switch (xsdType)
            {
                case "int": case "integer": return DataType.Integer;
                case "long": return DataType.Long;
                case "short": return DataType.Short;
                case "double": case "decimal": return DataType.Double;
                case "boolean": return DataType.Boolean;
                case "duration": return DataType.Duration;
                case "date": case "dateTime": return DataType.Date;
                default: return DataType.String;
            }
        }
    }
}
