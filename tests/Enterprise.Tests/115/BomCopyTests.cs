/*
 * Tests copying a product structure to new objects with the BOM copier, driven by a mapping of
 * node and link attributes. The constructor defines Part (12) and Document (14) classes with NAME
 * and ORIGIN attributes and a Uses link class carrying QTY. It then inserts a car that uses a
 * wheel with quantity 4 and an engine with quantity 1, and the engine uses a bolt with quantity 8.
 * The mapping copies part names, sets ORIGIN to "copied" and copies link quantities. Copy wires
 * storage, a retriever and a node copier into the copier and runs it with an evaluation report.
 * Structure and Parts let the tests compare structures and count part objects before and after.
 */
using System.Linq;
using JalvoVan.Std.Applications.Bom.Copy;
using JalvoVan.Std.Bom;
using JalvoVan.Std.Bom.Copy;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Bom.Maps.Mappers;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part115
{
    /// <summary>A product's BOM copied to a new product on the PLM stand-in, by a mapping of 048, through the copy threads.</summary>
    public class BomCopyTests
    {
        internal readonly SmSessionClass session = new SmSessionClass();
        internal readonly JalvoVanNodeTypeFactory types;
        internal readonly JalvoVanNodeFactory nodes;
        internal readonly JalvoVanLinkNodeType uses;
        /// <summary>
        /// Only Part nodes and Uses links get mappings, so any other class in the structure has
        /// none.
        /// </summary>
        internal readonly Mapping mapping = new Mapping("Copy", "1", null);
        internal readonly INode car;

        public BomCopyTests()
        {
            session.Services["SmartCustomFilter.SmRawFilterService"] = new SmRawFilterServiceClass();
            foreach (short id in new short[] { 12, 14 })
            {
                // Both classes get the same NAME and ORIGIN attributes, with table names T12 and
                // T14.
                SmClassClass c = session.MetaInfoObject.DefineClass(id, id == 12 ? "Part" : "Document", "T" + id, ClassTypeEnum.ClassType_SuperClass);
                c.Specific.Add(new SmClassAttributeClass { Name = "NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
                c.Specific.Add(new SmClassAttributeClass { Name = "ORIGIN", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
                c.PrimaryAttributeNames.Add("NAME");
            }
            SmClassClass link = session.MetaInfoObject.DefineClass(13, "Uses", "USES", ClassTypeEnum.ClassType_HierarchicalLink);
            foreach (string n in new[] { "CLASS_ID1", "OBJECT_ID1", "CLASS_ID2", "OBJECT_ID2", "QTY" })
                link.Specific.Add(new SmClassAttributeClass { Name = n, AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER });
            types = new JalvoVanNodeTypeFactory(session.MetaInfo);
            nodes = new JalvoVanNodeFactory(types);
            uses = new JalvoVanLinkNodeType(link, types);

            ISmObject carObject = New(12, "Car"), engine = New(12, "Engine");
            Link(carObject, New(12, "Wheel"), 4);
            Link(carObject, engine, 1);
            Link(engine, New(12, "Bolt"), 8);
            car = nodes.CreateNodeFromSmObject(carObject);

            INodeType part = types.GetNodeTypeByName("Part");
            // Maps Part to Part: NAME is copied as-is, and ORIGIN is set to the constant "copied"
            // on each new part.
            NodeMapping partMapping = NodeMapping.Create(part, part, "Part", "Part");
            partMapping.Mappers.Add(new CopyMapper(part.AttributeDefinitions["NAME"], part.AttributeDefinitions["NAME"], null, new MapperValueConvertor()));
            partMapping.Mappers.Add(new DefaultValueMapper(part.AttributeDefinitions["ORIGIN"], "copied", null));
            INodeType usesType = types.GetNodeTypeByName("Uses");
            NodeMapping linkMapping = NodeMapping.Create(usesType, usesType, "Uses", "Uses");
            linkMapping.Mappers.Add(new CopyMapper(uses.AttributeDefinitions["QTY"], uses.AttributeDefinitions["QTY"], null, new MapperValueConvertor()));
            // The link mapping is attached to the part mapping, so links below a mapped part have
            // their QTY copied.
            partMapping.AddLinkMapping(linkMapping);
            mapping.AddNodeMapping(partMapping);
        }

        internal ISmObject New(short classId, string name)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            o.set_Value("NAME", name);
            o.InsertEx(null);
            return o;
        }

        internal void Link(ISmObject parent, ISmObject child, int quantity)
        {
            ISmObject link = session.ObjectStore.NewObject(13);
            link.set_Value("CLASS_ID1", parent.ClassId); link.set_Value("OBJECT_ID1", parent.ObjectId);
            link.set_Value("CLASS_ID2", child.ClassId); link.set_Value("OBJECT_ID2", child.ObjectId);
            link.set_Value("QTY", quantity);
            link.InsertEx(null);
        }

        internal int Parts()
        {
            ISmQuery query = session.ObjectStore.NewQuery();
            // Counts the objects of class 12 with a query that has one role on that class; the
            // fixture starts with four parts.
            query.QueryDefinition.Roles.Add(12, "F");
            query.Run();
            return query.RecordCount;
        }

        private INode Copy(EvaluationReport report)
        {
            JalvoVanNodesStorage storage = new JalvoVanNodesStorage(session.ObjectStore, nodes);
            BomNodeRetriever retriever = new BomNodeRetriever(storage, new JalvoVan.Std.Bom.JalvoVan.JalvoVanQueryDefinitionFactory(session.ObjectStore), new JalvoVanConditionTypeFactory(), uses);
            // The same storage feeds both the copier context and the retriever.
            BomCopier copier = new BomCopier(new CopierContext(new JalvoVanNodeCopier(session.ObjectStore, nodes, null), storage), retriever);
            return copier.Copy(new CopyParameters(car, mapping), report);
        }

        private string[] Structure(INode root)
        {
            BomNodeRetriever retriever = new BomNodeRetriever(new JalvoVanNodesStorage(session.ObjectStore, nodes), new JalvoVan.Std.Bom.JalvoVan.JalvoVanQueryDefinitionFactory(session.ObjectStore), new JalvoVanConditionTypeFactory(), uses);
            // Each link reads as "parent>child xQTY" and the list is sorted, so two structures
            // compare equal whatever order the retriever returns.
            return retriever.GetLinks(root, 0).Cast<ILink>().Select(l => l.ParentNode.DisplayValue + ">" + l.ChildNode.DisplayValue + " x" + l.Attributes["QTY"]).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void TheStructureIsCopiedToNewObjectsByTheMapping()
        {
            EvaluationReport report = new EvaluationReport(null);

            INode copy = Copy(report);

            Assert.Empty(report.GetErrors());
            // The copy's root is a new object, yet its structure text matches the source's: the
            // same names with the same quantities.
            Assert.NotEqual(((JalvoVan.Std.Data.JalvoVan.Interfaces.IJalvoVanNode)car).SmObject.ObjectId, ((JalvoVan.Std.Data.JalvoVan.Interfaces.IJalvoVanNode)copy).SmObject.ObjectId);
            Assert.Equal("copied", copy.Attributes["ORIGIN"]);
            Assert.Equal(Structure(car), Structure(copy));
            Assert.Equal(new[] { "Bolt -> Bolt", "Car -> Car", "Engine -> Engine", "Wheel -> Wheel" }, report.GetCopied().OrderBy(s => s).ToArray());
            // Eight parts: the four originals plus one copy of each part the report lists.
            Assert.Equal(8, Parts());
        }

        [Fact]
        public void AnInvalidSourceIsReportedAndNothingIsCopied()
        {
            // Adds a Document under the car; class 14 has no node mapping.
            Link(((JalvoVan.Std.Data.JalvoVan.Interfaces.IJalvoVanNode)car).SmObject, New(14, "Manual"), 1);
            EvaluationReport report = new EvaluationReport(null);

            // The copier returns null and reports one NodeNotMapped error naming the object and
            // its class. No copies are listed, and the store still holds only the four original
            // parts.
            Assert.Null(Copy(report));

            Assert.Equal(new[] { "NodeNotMapped: Manual, Document" }, report.GetErrors());
            Assert.Empty(report.GetCopied());
            Assert.Equal(4, Parts());
        }
    }
}
