/*
 * Builds a small part structure in a session and checks the links the BOM node retriever lists,
 * first unfiltered and then with filters read from the user's saved tree-filter settings for the
 * Part class. The constructor defines a Part class and a hierarchical Uses link class with unit
 * and date effectivity attributes. It then inserts parts and links and wires a retriever from node
 * storage, query, condition and link-type factories. Tree turns each retrieved link into
 * "parent>child" text so the test can compare the result before and after the filter is set.
 */
using System;
using System.Collections;
using System.Linq;
using JalvoVan.Std.Bom;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.Model.JalvoVan;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Filters;
using JalvoVan.Std.Filters.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part114
{
    /// <summary>A product's BOM tree on the PLM stand-in, filtered by what the user saved for the class.</summary>
    public class BomTreeTests
    {
        private readonly SmSessionClass session = new SmSessionClass();
        private readonly JalvoVanNodeTypeFactory types;
        private readonly BomNodeRetriever retriever;
        private readonly ISmObject car;

        public BomTreeTests()
        {
            session.Services["SmartCustomFilter.SmRawFilterService"] = new SmRawFilterServiceClass();
            SmClassClass part = session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass);
            part.Specific.Add(new SmClassAttributeClass { Name = "NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            part.PrimaryAttributeNames.Add("NAME");
            // Class 13 is the link class. CLASS_ID1/OBJECT_ID1 hold the parent and
            // CLASS_ID2/OBJECT_ID2 the child, as Link fills them.
            SmClassClass uses = session.MetaInfoObject.DefineClass(13, "Uses", "USES", ClassTypeEnum.ClassType_HierarchicalLink);
            foreach (string n in new[] { "CLASS_ID1", "OBJECT_ID1", "CLASS_ID2", "OBJECT_ID2" })
                uses.Specific.Add(new SmClassAttributeClass { Name = n, AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER });
            foreach (string n in new[] { "TDM_UNIT_EFFECTIVITY_START", "TDM_UNIT_EFFECTIVITY_END" })
                uses.Specific.Add(new SmClassAttributeClass { Name = n, AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 20 });
            foreach (string n in new[] { "EFFECTIVE_FROM", "EFFECTIVE_UNTIL" })
                uses.Specific.Add(new SmClassAttributeClass { Name = n, AttributeType = SmDataTypesEnum.smAttTypeDate });

            car = New("Car");
            ISmObject wheelA = New("Wheel A"), wheelB = New("Wheel B"), engine = New("Engine"), seat = New("Seat");
            // Wheel B is recorded as a revision following Wheel A, so a Latest revision filter
            // keeps only Wheel B.
            session.Store.AddRevision(wheelA, wheelB);
            // Six links in all: two wheels with unit ranges starting at 1 and no dates; an engine
            // limited to units 1–500 and the year 2024; a seat limited to 2020; a hitch starting
            // at unit 300; and a bolt under the engine with no limits.
            Link(car, wheelA, "1", "", null, null);
            Link(car, wheelB, "1", "", null, null);
            Link(car, engine, "1", "500", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            Link(car, seat, "1", "", new DateTime(2020, 1, 1), new DateTime(2020, 12, 31));
            Link(car, New("Trailer Hitch"), "300", "", null, null);
            Link(engine, New("Bolt"), "", "", null, null);

            types = new JalvoVanNodeTypeFactory(session.MetaInfo);
            JalvoVanNodesStorage storage = new JalvoVanNodesStorage(session.ObjectStore, new JalvoVanNodeFactory(types));
            retriever = new BomNodeRetriever(storage, new JalvoVan.Std.Bom.JalvoVan.JalvoVanQueryDefinitionFactory(session.ObjectStore), new JalvoVanConditionTypeFactory(), new JalvoVanLinkNodeType(session.MetaInfo.get_SmClass(13), types));
        }

        private ISmObject New(string name)
        {
            ISmObject o = session.ObjectStore.NewObject(12);
            o.set_Value("NAME", name);
            o.InsertEx(null);
            return o;
        }

        private void Link(ISmObject parent, ISmObject child, string unitStart, string unitEnd, DateTime? from, DateTime? until)
        {
            ISmObject link = session.ObjectStore.NewObject(13);
            link.set_Value("CLASS_ID1", parent.ClassId); link.set_Value("OBJECT_ID1", parent.ObjectId);
            link.set_Value("CLASS_ID2", child.ClassId); link.set_Value("OBJECT_ID2", child.ObjectId);
            link.set_Value("TDM_UNIT_EFFECTIVITY_START", unitStart); link.set_Value("TDM_UNIT_EFFECTIVITY_END", unitEnd);
            // Dates are written only as a pair. When from is null both date attributes stay unset,
            // and until is read only when from has a value.
            if (from.HasValue) { link.set_Value("EFFECTIVE_FROM", from.Value); link.set_Value("EFFECTIVE_UNTIL", until.Value); }
            link.InsertEx(null);
        }

        private string[] Tree()
        {
            INode root = new JalvoVanNodeFactory(types).CreateNodeFromSmObject(car);
            // Each link becomes "parent>child" using display values, which the expected strings
            // show are the NAME values, in the order the retriever returns them.
            return retriever.GetLinks(root, 0).Cast<ILink>().Select(l => l.ParentNode.DisplayValue + ">" + l.ChildNode.DisplayValue).ToArray();
        }

        [Fact]
        public void TheTreeKeepsTheLatestRevisionsEffectiveOnTheSavedDateAndUnits()
        {
            // Unfiltered, all six links appear, including the nested Engine>Bolt.
            Assert.Equal(6, Tree().Length);

            // The saved settings for class 12 live under this user key: latest revisions, units
            // 100 to 200, and the single day 2024-06-01.
            string key = @"$User\Tree Filter-12\";
            session.ConfigObject.Values[key + "RevisionFilter"] = "Latest";
            session.ConfigObject.Values[key + "UnitEffectivityStart"] = "100";
            session.ConfigObject.Values[key + "UnitEffectivitySEnd"] = "200";
            session.ConfigObject.Values[key + "DateFrom"] = "2024-06-01";
            session.ConfigObject.Values[key + "DateUntil"] = "2024-06-01";
            FilterFormats formats = new FilterFormats("yyyy-MM-dd", "####");
            INodeType partType = types.GetNodeTypeByName("Part");
            Filter filter = new Filter();
            filter.Add(new RevisionFilterPreserve(session, new FilterDefinitionFactory(), null, formats).GetValue(partType, null, null));
            filter.Add(new UnitFilterPreserve(session, new FilterDefinitionFactory(), null, formats).GetValue(partType, null, null));
            filter.Add(new DateFilterPreserve(session, formats).GetValue(partType, null, null));
            int changes = 0;
            retriever.OnChanged += () => changes++;
            // Setting the filter raises OnChanged exactly once.
            retriever.SetFilter(filter);

            Assert.Equal(1, changes);
            // Wheel A drops as the older revision. The seat drops because its dates are in 2020,
            // and the hitch drops because it starts at unit 300, above 200. The engine covers
            // units 100–200 and the chosen day, so it stays along with its unlimited bolt.
            Assert.Equal(new[] { "Car>Wheel B", "Car>Engine", "Engine>Bolt" }, Tree());
        }
    }
}
