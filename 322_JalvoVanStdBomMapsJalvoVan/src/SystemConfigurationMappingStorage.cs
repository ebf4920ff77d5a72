/*
 * Keeps the mapping storage in a System Configuration set. The reader parses the XML stored under
 * the definition key through the injected IXMLManager and reads the timestamp as a long. The
 * writer serializes with a new XMLManager, stores the text, stamps the current UTC ticks, and
 * saves everything in one SaveChanges; WriteTimestamp stores a value the caller chooses. The
 * validator accepts an attribute name only if the node type defines it.
 */
using System;
using System.IO;
using System.Xml;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Strategy;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.Bom.Maps.JalvoVan
{
    /// <summary>
    /// Reads the mapping storage kept in the System Configuration: the mapping XML under the
    /// definition key of the set, its timestamp under the timestamp key.
    /// </summary>
    public class SystemConfigurationMappingStorageReader : IMappingStorageReader
    {
        private readonly IConfiguration configuration;
        private readonly IXMLManager xmlManager;
        private readonly string configurationSetUri;
        private readonly string timestampKey;
        private readonly string definitionKey;

        public SystemConfigurationMappingStorageReader(IConfiguration configuration, IXMLManager xmlManager, string configurationSetUri, string timestampKey, string definitionKey)
        {
            this.configuration = configuration;
            this.xmlManager = xmlManager;
            this.configurationSetUri = configurationSetUri;
            this.timestampKey = timestampKey;
            this.definitionKey = definitionKey;
        }

        public long ReadTimeStamp()
        {
            object value = configuration[configurationSetUri, timestampKey];
            // A missing or empty value gives long.MinValue, which is below any stored tick count,
            // so any real timestamp compares as newer. Non-numeric text throws in Convert.ToInt64.
            return value == null || Convert.ToString(value).Length == 0 ? long.MinValue : Convert.ToInt64(value);
        }

        /// <summary>No definition stored yet gives an empty storage.</summary>
        public IMappingStorage ReadMappingsStorage()
        {
            object value = configuration[configurationSetUri, definitionKey];
            // For an XmlNode, InnerXml takes the markup of its children without the node's own
            // tag. Any other value is converted to a string.
            string definition = value is XmlNode ? ((XmlNode)value).InnerXml : Convert.ToString(value);
            if (definition == null || definition.Trim().Length == 0)
                return new MappingStorage();
            // Read fills the shared manager, and its MappingStorage is returned, so successive
            // reads go through the same manager instance.
            xmlManager.Read(new XMLReader(new StringReader(definition)));
            return xmlManager.MappingStorage;
        }
    }

    /// <summary>Writes the mapping storage as XML, and its timestamp, into the System Configuration.</summary>
    public class SystemConfigurationMappingStorageWriter : IMappingStorageWriter
    {
        private readonly IConfiguration configuration;
        private readonly string configurationSetUri;
        private readonly string timestampKey;
        private readonly string definitionKey;

        public SystemConfigurationMappingStorageWriter(IConfiguration configuration, string configurationSetUri, string timestampKey, string definitionKey)
        {
            this.configuration = configuration;
            this.configurationSetUri = configurationSetUri;
            this.timestampKey = timestampKey;
            this.definitionKey = definitionKey;
        }

        public void WriteTimestamp(long newTimeStamp)
        {
            configuration[configurationSetUri, timestampKey] = newTimeStamp;
            configuration.SaveChanges();
        }

        public void WriteMappingsStorage(IMappingStorage newMappingStorage)
        {
            StringWriter text = new StringWriter();
            XMLWriter xmlWriter = new XMLWriter(text);
            new XMLManager(newMappingStorage).Write(xmlWriter);
            // Closing first flushes any buffered output into the StringWriter before ToString
            // reads it.
            xmlWriter.Close();
            configuration[configurationSetUri, definitionKey] = text.ToString();
            // Ticks count 100 ns units, so one second is 10,000,000. The definition and its
            // timestamp are committed together by the SaveChanges that follows.
            configuration[configurationSetUri, timestampKey] = DateTime.UtcNow.Ticks;
            configuration.SaveChanges();
        }
    }

    /// <summary>An attribute named in a mapping must be an attribute of its node type.</summary>
    public class JalvoVanValidateAttributeMapping : IValidateAttributeMapping
    {
        public bool IsValidateAttribute(INodeType nodeType, string attributeName)
        {
            // A null node type is rejected rather than dereferenced.
            return nodeType != null && nodeType.AttributeDefinitions.Contains(attributeName);
        }
    }
}
