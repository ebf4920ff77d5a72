/*
 * Builds one mapping from class Part to class Document in an in-memory session, then checks it
 * after a round trip through the System Configuration. The first test writes it with a writer and
 * reads it back with a separate reader, comparing the node type, mappers, default value and
 * condition. The second test applies the loaded mapping to objects to show the NAME condition at
 * work. The constructor defines the classes that the shared node type factory resolves by name.
 * NewStorage and NewXmlManager give each write and read fresh inputs.
 */
using System.Linq;
using Enterprise.Tests.Part073;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;
using JalvoVan.Std.Bom.Maps.Strategy;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using Xunit;
using SystemConfigurationMappingStorageReader = JalvoVan.Std.Bom.Maps.JalvoVan.SystemConfigurationMappingStorageReader;
using SystemConfigurationMappingStorageWriter = JalvoVan.Std.Bom.Maps.JalvoVan.SystemConfigurationMappingStorageWriter;
using JalvoVanValidateAttributeMapping = JalvoVan.Std.Bom.Maps.JalvoVan.JalvoVanValidateAttributeMapping;

namespace Enterprise.Tests.Part322
{
    /// <summary>Mappings of node types on the PLM stand-in, kept in the System Configuration as the mapping utility keeps them.</summary>
    public class MappingStorageTests
    {
        /// <summary>
        /// Configuration key shared by every writer and reader here; each is also given the same
        /// "timestamp" and "definition" value names, which have to match for a reader to find what
        /// was written.
        /// </summary>
        internal const string Uri = "jalvovan.std.bom.maps.config";
        internal readonly SmSessionClass session = new SmSessionClass();
        internal readonly JalvoVanNodeTypeFactory types;

        public MappingStorageTests()
        {
            // Id 12 becomes class "Part" and 14 "Document"; NewObject and the second test create
            // objects by these ids, and both classes get the same NAME and ORIGIN string
            // attributes.
            foreach (short id in new short[] { 12, 14 })
            {
                SmClassClass c = session.MetaInfoObject.DefineClass(id, id == 12 ? "Part" : "Document", "T" + id, ClassTypeEnum.ClassType_SuperClass);
                foreach (string name in new[] { "NAME", "ORIGIN" })
                    c.Specific.Add(new SmClassAttributeClass { Name = name, AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
                c.PrimaryAttributeNames.Add("NAME");
            }
            // Created only after both classes are defined, so GetNodeTypeByName in NewStorage can
            // find "Part" and "Document".
            types = new JalvoVanNodeTypeFactory(session.MetaInfo);
        }

        /// <summary>Part -> Document: NAME copied, ORIGIN set, only for parts named Car.</summary>
        internal IMappingStorage NewStorage()
        {
            INodeType part = types.GetNodeTypeByName("Part"), document = types.GetNodeTypeByName("Document");
            IMapping mapping = new MappingFactory(new MappingIdentifier()).Create("Parts to documents");
            NodeMapping nodeMapping = NodeMapping.Create(part, document, "Part", "Document");
            // The copy mapper is added before the default-value mapper; the first test expects
            // target names NAME then ORIGIN in that order and casts Mappers[1] to
            // IDefaultValueMapper, so swapping these two lines breaks it.
            nodeMapping.Mappers.Add(new MapperFactory().CreateCopyMapper(new CopyMapperDefinition("NAME", "NAME"), part, document));
            nodeMapping.Mappers.Add(new DefaultValueMapper(document.AttributeDefinitions["ORIGIN"], "copied", null));
            // This single condition (NAME equal to "Car") is what the first test reads back as
            // MappingConditions[0] and what lets the second test reject a part named Bike.
            new NodeMappingConditionsLogic().AddNewNodeMappingCondition(nodeMapping, "NAME", ConditionOperator.Equal, "Car");
            mapping.AddNodeMapping(nodeMapping);
            MappingStorage storage = new MappingStorage();
            storage.Add(mapping);
            return storage;
        }

        internal IXMLManager NewXmlManager()
        {
            // Only the readers take this manager, since they rebuild mappings from the stored
            // definition; the writers are built without one.
            return new XMLManager(types, null, new JalvoVanValidateAttributeMapping(), new MappingFactory(new MappingIdentifier()), new MapperFactory());
        }

        [Fact]
        public void AMappingSavedToTheSystemConfigurationIsLoadedBack()
        {
            using (ConfigurationFolder folder = new ConfigurationFolder())
            {
                // An empty value under this key makes the first read return no mappings, which the
                // Count of 0 below asserts.
                folder.SetData("Default", Uri, "");
                IConfiguration configuration = Configuration.Create();
                IMappingStorageManager manager = new MappingStorageManager(
                    new SystemConfigurationMappingStorageReader(configuration, NewXmlManager(), Uri, "timestamp", "definition"),
                    new SystemConfigurationMappingStorageWriter(configuration, Uri, "timestamp", "definition"));
                Assert.Equal(0, manager.ReadMappingStorage().Count);

                manager.WriteMappingStorage(NewStorage());

                // A new configuration and reader, so the assertions see what was persisted rather
                // than anything the manager kept.
                IMappingStorageReader reader = new SystemConfigurationMappingStorageReader(Configuration.Create(), NewXmlManager(), Uri, "timestamp", "definition");
                Assert.True(reader.ReadTimeStamp() > 0);
                IMapping loaded = reader.ReadMappingsStorage()["Parts to documents"];
                INodeMapping nodeMapping = loaded.Cast<INodeMapping>().Single();
                Assert.Equal("Document", nodeMapping.TargetNodeType.Name);
                Assert.Equal(new[] { "NAME", "ORIGIN" }, nodeMapping.Mappers.Select(m => m.TargetAttribute.Name).ToArray());
                Assert.Equal("copied", ((IDefaultValueMapper)nodeMapping.Mappers[1]).DefaultValue);
                IAttributesCondition condition = nodeMapping.MappingConditions[0].AttributesConditions.Cast<IAttributesCondition>().Single();
                Assert.Equal("NAME", condition.AttributeName);
                Assert.Equal("Car", condition.ConditionalValue);
            }
        }

        [Fact]
        public void TheLoadedMappingMapsOnlyTheNodesItsConditionsAccept()
        {
            using (ConfigurationFolder folder = new ConfigurationFolder())
            {
                folder.SetData("Default", Uri, "");
                new SystemConfigurationMappingStorageWriter(Configuration.Create(), Uri, "timestamp", "definition").WriteMappingsStorage(NewStorage());
                IMapping mapping = new SystemConfigurationMappingStorageReader(Configuration.Create(), NewXmlManager(), Uri, "timestamp", "definition").ReadMappingsStorage()["Parts to documents"];
                JalvoVanNodeFactory nodes = new JalvoVanNodeFactory(types);

                // "Bike" fails the NAME equals "Car" condition, so no node mapping is returned.
                Assert.Empty(mapping.GetNodeMapping(nodes.CreateNodeFromSmObject(NewObject(12, "Bike"))));
                INode car = nodes.CreateNodeFromSmObject(NewObject(12, "Car"));
                // A fresh Document object; MapAttributes fills its NAME from the car and its
                // ORIGIN from the default value.
                INode document = nodes.CreateNodeFromSmObject(session.ObjectStore.NewObject(14));
                mapping.GetNodeMapping(car).Single().MapAttributes(car.Attributes, document.Attributes);

                Assert.Equal("Car", document.Attributes["NAME"]);
                Assert.Equal("copied", document.Attributes["ORIGIN"]);
            }
        }

        /// <summary>
        /// Creates an object of the given class, sets NAME and inserts it, so the node built from
        /// it carries the name the condition checks.
        /// </summary>
        private ISmObject NewObject(short classId, string name)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            o.set_Value("NAME", name);
            o.InsertEx(null);
            return o;
        }
    }
}
