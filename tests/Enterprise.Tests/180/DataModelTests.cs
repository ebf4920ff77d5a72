/*
 * These tests run against an in-memory session. The first defines a small class schema (Item, its
 * subclass Part, and the hierarchical link class Uses), stores two parts and a link, and checks
 * how the node type factory and node factory map them to node types and link nodes. The catalog
 * test searches stored parts through the nodes storage and a query definition factory. The last
 * two tests check that PositionalHashtable keeps insertion order and that ChangeNotifier batches
 * changes made inside BeginUpdate/EndUpdate. The helper New creates, fills and inserts one object.
 */
using System;
using System.Collections;
using System.Linq;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Model.JalvoVan;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using Xunit;

namespace Enterprise.Tests.Part180
{
    public class DataModelTests
    {
        [Fact]
        public void StoreObjectsBecomeNodesAndLinksOfTheirClassTypes()
        {
            SmSessionClass s = new SmSessionClass();
            // Part (class 2) names class 1 as its parent through the fifth argument. That is why
            // its node type reports Item as its super type and also lists the NAME attribute
            // defined on Item.
            SmClassClass item = s.MetaInfoObject.DefineClass(1, "Item", "ITEM", ClassTypeEnum.ClassType_SuperClass);
            item.Specific.Add(new SmClassAttributeClass { Name = "NAME", ExternalName = "Name", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            item.PrimaryAttributeNames.Add("NAME");
            SmClassClass part = s.MetaInfoObject.DefineClass(2, "Part", "PART", ClassTypeEnum.ClassType_SubClass, 1);
            part.Specific.Add(new SmClassAttributeClass { Name = "QTY", AttributeType = SmDataTypesEnum.sdtFloat });
            part.PrimaryAttributeNames.Add("NAME");
            SmClassClass uses = s.MetaInfoObject.DefineClass(3, "Uses", "USES", ClassTypeEnum.ClassType_HierarchicalLink);
            // The link class carries the class id and object id of both ends. End 1 is filled with
            // the parent (Car) and end 2 with the child (Wheel), as the assertions on ParentNode
            // and ChildNode show.
            foreach (string n in new[] { "CLASS_ID1", "OBJECT_ID1", "CLASS_ID2", "OBJECT_ID2" })
                uses.Specific.Add(new SmClassAttributeClass { Name = n, AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER });
            ISmObject car = New(s, 2, "NAME", "Car"), wheel = New(s, 2, "NAME", "Wheel");
            ISmObject link = s.ObjectStore.NewObject(3);
            link.set_Value("CLASS_ID1", (short)2); link.set_Value("OBJECT_ID1", car.ObjectId);
            link.set_Value("CLASS_ID2", (short)2); link.set_Value("OBJECT_ID2", wheel.ObjectId);
            // The link must be inserted before the RetrieveObject call below can find it by class
            // 3 and its ObjectId.
            link.InsertEx(null);

            JalvoVanNodeTypeFactory types = new JalvoVanNodeTypeFactory(s.MetaInfo);
            // The lower-case name "part" finds the class named "Part". The next assertion shows
            // that the lookup by id 2 returns the same instance, not an equal copy.
            INodeType partType = types.GetNodeTypeByName("part");
            Assert.Same(partType, types.GetNodeType(2));
            Assert.Equal("Item", partType.SuperNodeType.Name);
            // The subclass's own attribute QTY comes first and the inherited NAME follows it.
            Assert.Equal(new[] { "QTY", "NAME" }, partType.AttributeDefinitions.Cast<IAttributeDefinition>().Select(a => a.Name).ToArray());
            // The store type sdtFloat surfaces as Real, and the lower-case "qty" finds QTY.
            Assert.Equal(AttributeTypeEnum.Real, partType.AttributeDefinitions["qty"].AttributeType.Type);
            Assert.True(partType.PrimaryAttributeDefinitions["NAME"].IsPrimaryKey);
            // An unknown name raises NodeTypeException; it does not return null.
            Assert.Throws<NodeTypeException>(() => types.GetNodeTypeByName("Nothing"));

            // The node is built from a fresh copy read back from the store, so the ends are
            // resolved from the stored ids and not from the in-memory car and wheel objects.
            ILink node = (ILink)new JalvoVanNodeFactory(types).CreateNodeFromSmObject(s.ObjectStore.RetrieveObject(3, link.ObjectId));
            Assert.Equal("Uses", node.NodeType.Name);
            Assert.Equal("Car", node.ParentNode.DisplayValue);
            Assert.Equal("Wheel", node.ChildNode.DisplayValue);
            Assert.Equal(car.ObjectId, ((IJalvoVanNode)node.ParentNode).SmObject.ObjectId);
            // Setting an attribute on the node writes through to the underlying store object,
            // which is what the next line reads back.
            node.ChildNode.Attributes["QTY"] = 4.0;
            Assert.Equal(4.0, ((IJalvoVanNode)node.ChildNode).SmObject.get_Value("QTY"));
        }

        /// <summary>The BOM's part catalog (056) searches through the data layer's node query: text criteria match by prefix, in any case.</summary>
        [Fact]
        public void PartCatalogFindsPartsThroughTheNodesQuery()
        {
            SmSessionClass s = new SmSessionClass();
            s.Services["SmartCustomFilter.SmRawFilterService"] = new SmRawFilterServiceClass();
            SmClassClass item = s.MetaInfoObject.DefineClass(1, "Item", "ITEM", ClassTypeEnum.ClassType_SuperClass);
            item.Specific.Add(new SmClassAttributeClass { Name = "NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            s.MetaInfoObject.DefineClass(2, "Part", "PART", ClassTypeEnum.ClassType_SubClass, 1);
            foreach (string name in new[] { "Bolt", "Box", "Nut" })
                New(s, 2, "NAME", name);
            JalvoVanNodeTypeFactory types = new JalvoVanNodeTypeFactory(s.MetaInfo);
            JalvovanPartCatalog catalog = new JalvovanPartCatalog(s, new JalvoVan.Std.Bom.JalvoVan.JalvoVanQueryDefinitionFactory(s.ObjectStore),
                new JalvoVanNodesStorage(s.ObjectStore, new JalvoVanNodeFactory(types)));

            // Worked case: the mask "bo" matches Bolt and Box, because both begin with it when
            // case is ignored, but not Nut. So two items come back. They are sorted before
            // comparing, so the order the query returns them in does not matter.
            IPartCatalogItem[] found = catalog.GetPartsByMask(types.GetNodeTypeByName("Part"), null, new Hashtable { { "NAME", "bo" } }, new[] { "NAME" });
            Assert.Equal(new[] { "Bolt", "Box" }, found.Select(i => i.Attributes["NAME"]).OrderBy(n => n));
        }

        /// <summary>
        /// Creates an object of the given class, sets a single attribute and inserts it with
        /// InsertEx(null). The object is returned so that callers can use its ObjectId.
        /// </summary>
        private static ISmObject New(SmSessionClass s, short classId, string name, object value)
        {
            ISmObject o = s.ObjectStore.NewObject(classId);
            o.set_Value(name, value);
            o.InsertEx(null);
            return o;
        }

        [Fact]
        public void PositionalHashtableKeepsTheOrderOfAddition()
        {
            PositionalHashtable table = new PositionalHashtable();
            // Traced: after these three lines the order is b, a, c. Removing b leaves a, c. Adding
            // b again appends it, giving a, c, b. Assigning a new value to a keeps a in its place,
            // so the values read back are 5, 3, 4.
            table["b"] = 1; table.Add("a", 2); table["c"] = 3;
            table.Remove("b"); table["b"] = 4; table["a"] = 5;

            Assert.Equal(new object[] { "a", "c", "b" }, table.Keys.Cast<object>().ToArray());
            Assert.Equal(new object[] { 5, 3, 4 }, ((IEnumerable)table).Cast<DictionaryEntry>().Select(e => e.Value).ToArray());
        }

        [Fact]
        public void ChangesInsideAnUpdateAreRaisedOnceAtItsEnd()
        {
            ChangeNotifier notifier = new ChangeNotifier();
            int raised = 0;
            notifier.OnChanged += delegate { raised++; };

            // The updates are nested twice. Both InvokeOnChanged calls are held back, and the
            // first EndUpdate still raises nothing because one level stays open. The second
            // EndUpdate raises once for both changes. After that, each InvokeOnChanged raises at
            // once.
            notifier.BeginUpdate(); notifier.BeginUpdate();
            notifier.InvokeOnChanged(); notifier.InvokeOnChanged();
            notifier.EndUpdate();
            Assert.Equal(0, raised);
            notifier.EndUpdate();
            Assert.Equal(1, raised);
            notifier.InvokeOnChanged();
            Assert.Equal(2, raised);
        }
    }
}
