/*
 * Describes an adaplet schema taken from the Sm model and writes it as XML. The interfaces give
 * read-only views of classes, attributes, links and policies, and their internal variants add
 * setters for the code that fills them. SchemaMappingRules decides which classes are exposed and
 * how Sm data types map onto ExposedAttributeTypeEnum. SchemaMappingReader looks up mapped names,
 * display names and the expose-all flag by XPath in the mapping file. SchemaSerializer collects
 * classes, links and policies into one XmlDocument and returns its text. Classes should be added
 * to the serializer before the links and policies that name them, because those names are resolved
 * from the classes already added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>Attribute types of the adaplet schema.</summary>
    public enum ExposedAttributeTypeEnum
    {
        /// <summary>
        /// SchemaSerializer writes the member names verbatim into the XML's type attribute, so
        /// renaming one changes the output. ATTTYPE_STRING is also the fallback for any data type
        /// GetExposedAttributeType does not list.
        /// </summary>
        ATTTYPE_STRING,
        ATTTYPE_INTEGER,
        ATTTYPE_REAL,
        ATTTYPE_DATE,
        ATTTYPE_BOOLEAN,
        ATTTYPE_BINARY
    }

    public interface ISchemaItem
    {
        string SmName { get; }
        string MappedName { get; }
        string DisplayName { get; }
    }

    public interface ISchemaItemCollection<T> where T : ISchemaItem
    {
        void Add(T SchemaItem);
        T GetSchemaItemBySmName(string smName);
        T GetSchemaItemByMappedName(string MappedName);
        List<string> GetSmItemNames();
        List<string> GetMappedItemNames();
        List<string> GetAllSchemaItemsDisplayNames();
        List<T> GetAllSchemaItems();
    }

    public interface ISchemaAttribute : ISchemaItem
    {
        ExposedAttributeTypeEnum Type { get; }
        bool IsBasic { get; }
    }

    /// <summary>
    /// Each member redeclares the read-only one with a setter using new. Code holding this
    /// interface can fill the item, while code holding ISchemaAttribute only reads it.
    /// </summary>
    public interface IInternalSchemaAttribute : ISchemaAttribute
    {
        new string SmName { get; set; }
        new string MappedName { get; set; }
        new string DisplayName { get; set; }
        new ExposedAttributeTypeEnum Type { get; set; }
        new bool IsBasic { get; set; }
    }

    public interface ISchemaClass : ISchemaItem
    {
        string Policy { get; }
        List<string> NameAttributeFields { get; }
        List<string> BasicAttributeFields { get; }
        ISchemaAttribute GetAttributeBySmName(string SmAttributeName);
        ISchemaAttribute GetAttributeByMappedName(string MappedAttributeName);
        ISchemaAttribute GetAttributeByDisplayName(string AttributeDisplayName);
        List<string> GetAllSmAttributeNames(bool inherit);
    }

    public interface IInternalSchemaClass : ISchemaClass
    {
        new string SmName { get; set; }
        new string MappedName { get; set; }
        new string DisplayName { get; set; }
        new string Policy { get; set; }
        IInternalSchemaClass ParentClass { get; set; }
        /// <summary>
        /// These are the class's own attributes. SchemaSerializer writes only these, so a parent's
        /// attributes are not repeated on a derived type.
        /// </summary>
        ISchemaItemCollection<IInternalSchemaAttribute> Attributes { get; set; }
    }

    public interface ISchemaLink : ISchemaItem
    {
        string FromClass { get; }
        string ToClass { get; }
        bool IsUniDirectionalLink { get; }
        List<string> BasicAttributeFields { get; }
        ISchemaAttribute GetAttributeBySmName(string SmAttributeName);
        ISchemaAttribute GetAttributeByMappedName(string MappedAttributeName);
        List<string> GetAllSmAttributeNames();
    }

    public interface IInternalSchemaLink : ISchemaLink
    {
        new string SmName { get; set; }
        new string MappedName { get; set; }
        new string DisplayName { get; set; }
        new string FromClass { get; set; }
        new string ToClass { get; set; }
        new bool IsUniDirectionalLink { get; set; }
        ISchemaItemCollection<IInternalSchemaAttribute> Attributes { get; set; }
    }

    public interface IInternalSchemaPolicy : ISchemaPolicy
    {
        new string SmName { get; set; }
        new string MappedName { get; set; }
        new string DisplayName { get; set; }
        /// <summary>Mapped state name by state name.</summary>
        Dictionary<string, string> States { get; set; }
        List<string> GovernedClassNames { get; }
    }

    /// <summary>A lifecycle policy: its states and the classes it governs.</summary>
    public class SchemaPolicy : IInternalSchemaPolicy
    {
        /// <summary>
        /// This field is not readonly because the States setter swaps in a whole new dictionary. By
        /// contrast, GovernedClassNames can only be changed in place.
        /// </summary>
        private Dictionary<string, string> m_states = new Dictionary<string, string>();
        private readonly List<string> m_governedClassNames = new List<string>();

        public string SmName { get; set; }
        public string MappedName { get; set; }
        public string DisplayName { get; set; }
        public Dictionary<string, string> States { get { return m_states; } set { m_states = value; } }
        public List<string> GovernedClassNames { get { return m_governedClassNames; } }

        /// <summary>Null for a state the policy doesn't have.</summary>
        public string GetStateMappedName(string stateSmName)
        {
            string mapped;
            // The null check is needed because Dictionary.TryGetValue throws ArgumentNullException
            // on a null key.
            return stateSmName != null && m_states.TryGetValue(stateSmName, out mapped) ? mapped : null;
        }
    }

    /// <summary>
    /// Which classes are exposed and how their attribute types show: normal classes that are no
    /// service; a class has state behavior when its states are defined.
    /// </summary>
    public class SchemaMappingRules : ISchemaMappingRules
    {
        public bool IsClassExposable(ClassTypeEnum ClassType, bool IsServiceClass)
        {
            // Only normal classes that are not service classes are exposed; every other
            // ClassTypeEnum value gives false.
            return ClassType == ClassTypeEnum.SM_CLASS_NORMAL && !IsServiceClass;
        }

        public ExposedAttributeTypeEnum GetExposedAttributeType(SmDataTypesEnum AttributeType)
        {
            // Only the listed data types get a specific type, and any other value comes out as
            // ATTTYPE_STRING. This method therefore never returns ATTTYPE_BINARY.
            switch (AttributeType)
            {
                case SmDataTypesEnum.SM_DATATYPE_INTEGER:
                case SmDataTypesEnum.dtLongInteger:
                    return ExposedAttributeTypeEnum.ATTTYPE_INTEGER;
                case SmDataTypesEnum.sdtFloat:
                    return ExposedAttributeTypeEnum.ATTTYPE_REAL;
                case SmDataTypesEnum.smAttTypeDate:
                case SmDataTypesEnum.smAttTypeDateTime:
                    return ExposedAttributeTypeEnum.ATTTYPE_DATE;
                case SmDataTypesEnum.SM_BOOLEAN:
                    return ExposedAttributeTypeEnum.ATTTYPE_BOOLEAN;
                default:
                    return ExposedAttributeTypeEnum.ATTTYPE_STRING;
            }
        }

        public bool ClassSupportsStateBehavior(ISmSession session, ISmClass smClass)
        {
            // A class supports states only when the metadata returns at least one state for its
            // id. A null or empty result means it does not.
            ISmObjects states = session.MetaInfo.get_StatesForClass(smClass.ClassId);
            return states != null && states.Count > 0;
        }
    }

    /// <summary>
    /// Reads SchemaMapping.xml:
    /// &lt;SchemaMapping&gt;&lt;Class SmName="" MappedName="" DisplayName="" ExposeAllAttributes="false"&gt;
    /// &lt;Attribute SmName="" MappedName="" /&gt;&lt;/Class&gt;&lt;/SchemaMapping&gt;.
    /// The path is the folder that holds the file.
    /// </summary>
    public class SchemaMappingReader : ISchemaMappingReader
    {
        private readonly IXPathNavigatorWrapper m_navigator;

        public SchemaMappingReader(string FilePath)
            : this(new XPathNavigatorWrapper(Path.Combine(FilePath, Constants.SchemaMappingFileName)))
        {
        }

        public SchemaMappingReader(IXPathNavigatorWrapper navigator)
        {
            m_navigator = navigator;
        }

        public void GetMappedClassNames(string SmClassName, out string MappedSymbolicName, out string MappedDisplayName)
        {
            // Each lookup runs its own XPath query. A class that is not in the file yields empty
            // strings, not null.
            MappedSymbolicName = Attribute(ClassPath(SmClassName), "MappedName");
            MappedDisplayName = Attribute(ClassPath(SmClassName), "DisplayName");
        }

        public string GetMappedAttributeName(string SmClassName, string SmAttributeName)
        {
            // Example: class Part and attribute Mass select
            // /SchemaMapping/Class[@SmName='Part']/Attribute[@SmName='Mass']/@MappedName.
            return Attribute(ClassPath(SmClassName) + "/Attribute[@SmName=" + Literal(SmAttributeName) + "]", "MappedName");
        }

        public bool ExposeAllAttributes(string SmClassName, out bool ClassInMapping)
        {
            // ClassInMapping only tells whether a Class element with this SmName exists.
            IXPathNodeIteratorWrapper classes = m_navigator.Select(ClassPath(SmClassName));
            ClassInMapping = classes != null && classes.MoveNext();
            string exposeAll = Attribute(ClassPath(SmClassName), "ExposeAllAttributes");
            // Any value other than "false", in any letter case, counts as true. So a missing class
            // or a missing ExposeAllAttributes attribute exposes all attributes, and
            // ClassInMapping tells those two cases apart.
            return !string.Equals(exposeAll, "false", StringComparison.OrdinalIgnoreCase);
        }

        private static string ClassPath(string SmClassName)
        {
            return "/SchemaMapping/Class[@SmName=" + Literal(SmClassName) + "]";
        }

        private static string Literal(string value)
        {
            // XPath 1.0 string literals have no escape, so a value that contains an apostrophe is
            // wrapped in double quotes instead; for example, Bolt's becomes "Bolt's". A null value
            // throws on IndexOf.
            return value.IndexOf('\'') < 0 ? "'" + value + "'" : "\"" + value + "\"";
        }

        /// <summary>Empty when the element or its attribute is missing.</summary>
        private string Attribute(string elementPath, string attributeName)
        {
            IXPathNodeIteratorWrapper nodes = m_navigator.Select(elementPath + "/@" + attributeName);
            // Only the first matching node is read. When several elements match, the later ones
            // are ignored.
            return nodes != null && nodes.MoveNext() ? nodes.Current.Value : string.Empty;
        }
    }

    /// <summary>
    /// Writes the adaplet schema: &lt;schema&gt; with &lt;type&gt; (attributes), &lt;policy&gt; (governed
    /// types, states) and &lt;relationship&gt; elements, in the order they were added.
    /// </summary>
    public class SchemaSerializer : ISchemaSerializer
    {
        /// <summary>
        /// All output goes into this one document. Each Add method appends to it right away, and
        /// GenerateXml returns its current text at any time.
        /// </summary>
        private readonly XmlDocument m_document = new XmlDocument();
        /// <summary>
        /// The three container elements are made in the constructor, so the output always lists
        /// types, then policies, then relationships, whatever order the Add methods are called in.
        /// </summary>
        private readonly XmlElement m_types, m_policies, m_relationships;
        /// <summary>
        /// Maps the SmName to the MappedName of each class added so far. It is used to resolve the
        /// class names that links and policies refer to.
        /// </summary>
        private readonly Dictionary<string, string> m_mappedClassNames = new Dictionary<string, string>();

        public SchemaSerializer()
        {
            XmlElement root = (XmlElement)m_document.AppendChild(m_document.CreateElement("schema"));
            m_types = (XmlElement)root.AppendChild(m_document.CreateElement("types"));
            m_policies = (XmlElement)root.AppendChild(m_document.CreateElement("policies"));
            m_relationships = (XmlElement)root.AppendChild(m_document.CreateElement("relationships"));
        }

        public void AddSchemaClass(IInternalSchemaClass Class)
        {
            XmlElement type = Add(m_types, "type", Class);
            // The indexer overwrites, so adding a class twice keeps its last mapped name while
            // still appending a second type element.
            m_mappedClassNames[Class.SmName] = Class.MappedName;
            if (Class.ParentClass != null)
                type.SetAttribute("derived", Class.ParentClass.MappedName);
            AddAttributes(type, Class.Attributes);
        }

        public void AddSchemaLink(IInternalSchemaLink Link)
        {
            XmlElement relationship = Add(m_relationships, "relationship", Link);
            // Both names are resolved through m_mappedClassNames, so a class added after this link
            // is written under its raw SmName.
            relationship.SetAttribute("from", MappedClassName(Link.FromClass));
            relationship.SetAttribute("to", MappedClassName(Link.ToClass));
            AddAttributes(relationship, Link.Attributes);
        }

        public void AddSchemaPolicies(List<IInternalSchemaPolicy> Policies)
        {
            foreach (IInternalSchemaPolicy policy in Policies)
            {
                XmlElement element = Add(m_policies, "policy", policy);
                foreach (string className in policy.GovernedClassNames)
                    element.AppendChild(m_document.CreateElement("type")).InnerText = MappedClassName(className);
                // Only the dictionary's values, the mapped state names, are written; the keys are
                // not. Their order follows the dictionary's enumeration.
                foreach (string state in policy.States.Values)
                    element.AppendChild(m_document.CreateElement("state")).InnerText = state;
            }
        }

        public string GenerateXml()
        {
            // No XML declaration and no whitespace nodes are ever added, so the result is a single
            // line starting at the schema element.
            return m_document.OuterXml;
        }

        private XmlElement Add(XmlElement parent, string name, ISchemaItem item)
        {
            XmlElement element = (XmlElement)parent.AppendChild(m_document.CreateElement(name));
            // Every element written this way carries name as the item's mapped name and display as
            // its display name.
            element.SetAttribute("name", item.MappedName);
            element.SetAttribute("display", item.DisplayName);
            return element;
        }

        private void AddAttributes(XmlElement parent, ISchemaItemCollection<IInternalSchemaAttribute> attributes)
        {
            // Each attribute's type is written as the enum member's name, for example
            // ATTTYPE_INTEGER.
            foreach (IInternalSchemaAttribute attribute in attributes.GetAllSchemaItems())
                Add(parent, "attribute", attribute).SetAttribute("type", attribute.Type.ToString());
        }

        /// <summary>The mapped name of an added type by its PLM class name.</summary>
        private string MappedClassName(string smClassName)
        {
            string mapped;
            // An unknown class falls back to its own name, so the lookup never fails for a
            // non-null name.
            return m_mappedClassNames.TryGetValue(smClassName, out mapped) ? mapped : smClassName;
        }
    }
}
