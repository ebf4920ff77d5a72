/*
 * Exercises DataExchangeControllerAdapter against two in-memory PLM sessions built by
 * ExchangeData. The tests cover loading a part and its attributes from the source, resolving its
 * material reference, deciding whether each object is created or modified in the target, saving
 * the tree, and deleting what a newer package drops. Resolution runs on the thread pool, so a test
 * calls RetrieveAllAttibutes and waits on ThreadPoolResolveValuesFinishedEvent before it reads
 * ResolvedValue or evaluates the tree. Evaluation comes before SaveObjectTree. Handler errors
 * surface as a plain Exception with a fixed message.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerAdapters;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part072
{
    public class DataExchangeAdapterTests
    {
        /// <summary>
        /// Wraps the adapter in a controller whose package is named Parts; GetObject on that
        /// controller loads through the adapter's load context.
        /// </summary>
        private static DataExchangeController Package(DataExchangeControllerAdapter adapter)
        {
            return new DataExchangeController(PublicDataExchangeFactoryManager.PublicDataExchangeFactory.NewPackageIdentifier("Parts"), adapter);
        }

        [Fact]
        public void AnObjectsAttributesAreLoadedThroughTheHandlers()
        {
            SmSessionClass source = ExchangeData.NewSession();
            int steel = ExchangeData.Add(source, 101, "NAME", "Steel", "DENSITY", "7.85");
            ExchangeData.Add(source, 100, "PART_NUMBER", "P-1", "DESCRIPTION", "Bracket", "MATERIAL", steel);
            DataExchangeControllerAdapter adapter = ExchangeData.Adapter(source, ExchangeData.NewSession());

            IDataExchangeControllerObject part = Package(adapter).GetObject(ExchangeData.PartId("P-1"));

            Assert.True(part.IsObjectExists);
            Assert.True(part.IsSaveable);
            // Three is the number of attributes NewSession defines on Part: PART_NUMBER,
            // DESCRIPTION and MATERIAL.
            Assert.Equal(3, part.AttributesCount);
            Assert.Equal("Bracket", part["DESCRIPTION"].Value.Value);
            // A reference attribute comes back as the referenced object's identifier, not as the
            // integer stored in the source. Its primary set string joins the class name and the
            // primary NAME value, here Material:Steel.
            IObjectIdentifier material = (IObjectIdentifier)part["MATERIAL"].Value.Value;
            Assert.Equal("Material:Steel", material.PrimarySetString);
            Assert.True(part["MATERIAL"].Identifier.IsReference);
            // Loading alone leaves the reference unresolved; the save tests resolve it with
            // RetrieveAllAttibutes.
            Assert.False(part["MATERIAL"].Value.IsResolved);
        }

        [Fact]
        public void AMissingObjectComesWithEmptyAttributes()
        {
            DataExchangeControllerAdapter adapter = ExchangeData.Adapter(ExchangeData.NewSession(), ExchangeData.NewSession());
            bool exists;
            // An absent object is reported through exists, not by an exception. It still gets one
            // attribute per Part attribute, each with a null value.
            IBaseAttributesList attributes = adapter.GetRelatedAttributes(ExchangeData.PartId("P-9"), out exists);
            Assert.False(exists);
            Assert.Equal(3, attributes.Count);
            Assert.Null(attributes[0].Value);
        }

        [Fact]
        public void AnObjectTreeIsEvaluatedAndSavedIntoTheTarget()
        {
            SmSessionClass source = ExchangeData.NewSession();
            int steel = ExchangeData.Add(source, 101, "NAME", "Steel", "DENSITY", "7.85");
            ExchangeData.Add(source, 100, "PART_NUMBER", "P-1", "DESCRIPTION", "Bracket", "MATERIAL", steel);
            SmSessionClass target = ExchangeData.NewSession();
            // The target already holds a Steel material with a different density, plus an
            // unrelated Aluminium. The material therefore has to be matched by its primary NAME,
            // not by its source object id.
            ExchangeData.Add(target, 101, "NAME", "Aluminium", "DENSITY", "2.7");
            int targetSteel = ExchangeData.Add(target, 101, "NAME", "Steel", "DENSITY", "7.8");
            DataExchangeControllerAdapter adapter = ExchangeData.Adapter(source, target);
            IDataExchangeControllerObject part = Package(adapter).GetObject(ExchangeData.PartId("P-1"));

            adapter.RetrieveAllAttibutes(part);
            // Blocks until the thread-pool resolution finishes; reading ResolvedValue before this
            // would run alongside the resolution.
            adapter.ThreadPoolResolveValuesFinishedEvent.WaitOne();
            IDataExchangeControllerObject material = ((IDataExchangeControllerAttribute)part["MATERIAL"].Value.ResolvedValue).DataExchangeControllerObject;
            // P-1 is not in the target, so the part is expected to be Created. Steel exists there
            // with density 7.8 against the source's 7.85, so the material is expected to be
            // Modified.
            adapter.EvaluatePackageObjectTree(part);
            Assert.Equal(SaveObjectAction.Created, part.SaveObjectActtion);
            Assert.Equal(SaveObjectAction.Modified, material.SaveObjectActtion);

            Assert.True(adapter.SaveObjectTree(part));

            ISmQuery query = target.ObjectStore.NewQuery();
            query.QueryDefinition.Roles.Add(100, "F");
            query.Run();
            Assert.Equal(1, query.QueryResult.RecordCount);
            Assert.Equal("Bracket", query.QueryResult.GetRecord(0).get_ValueAsString("DESCRIPTION"));
            // The saved MATERIAL holds the target's Steel id, not the source's, and that object's
            // density is overwritten with the source value.
            Assert.Equal(targetSteel, query.QueryResult.GetRecord(0).get_ValueAsInteger("MATERIAL"));
            Assert.Equal("7.85", target.ObjectStore.RetrieveObject(101, targetSteel).get_Value("DENSITY"));
            Assert.True(material.IsSaved);
        }

        [Fact]
        public void AReferenceToAnObjectCreatedInTheSameSaveIsKept()
        {
            SmSessionClass source = ExchangeData.NewSession();
            int titanium = ExchangeData.Add(source, 101, "NAME", "Titanium", "DENSITY", "4.5");
            ExchangeData.Add(source, 100, "PART_NUMBER", "P-2", "DESCRIPTION", "Frame", "MATERIAL", titanium);
            SmSessionClass target = ExchangeData.NewSession();
            DataExchangeControllerAdapter adapter = ExchangeData.Adapter(source, target);
            IDataExchangeControllerObject part = Package(adapter).GetObject(ExchangeData.PartId("P-2"));
            adapter.RetrieveAllAttibutes(part);
            adapter.ThreadPoolResolveValuesFinishedEvent.WaitOne();
            // The target is empty, so both objects are Created. The part's reference must point at
            // a material id that exists only once this save inserts it.
            adapter.EvaluatePackageObjectTree(part);

            Assert.True(adapter.SaveObjectTree(part));

            ISmQuery query = target.ObjectStore.NewQuery();
            query.QueryDefinition.Roles.Add(101, "F");
            query.Run();
            Assert.Equal(1, query.QueryResult.RecordCount);
            ISmQuery parts = target.ObjectStore.NewQuery();
            parts.QueryDefinition.Roles.Add(100, "F");
            parts.Run();
            // The one saved part's MATERIAL must equal the OBJECT_ID of the one material the save
            // inserted.
            Assert.Equal(query.QueryResult.GetRecord(0).get_ValueAsInteger("OBJECT_ID"), parts.QueryResult.GetRecord(0).get_ValueAsInteger("MATERIAL"));
        }

        [Fact]
        public void TheObjectsTheNewPackageRemovesAreDeletedFromTheTarget()
        {
            SmSessionClass oldSource = ExchangeData.NewSession();
            ExchangeData.Add(oldSource, 100, "PART_NUMBER", "P-1", "DESCRIPTION", "Bracket");
            ExchangeData.Add(oldSource, 100, "PART_NUMBER", "P-2", "DESCRIPTION", "Bolt");
            SmSessionClass newSource = ExchangeData.NewSession();
            ExchangeData.Add(newSource, 100, "PART_NUMBER", "P-2", "DESCRIPTION", "Bolt M8");
            ExchangeData.Add(newSource, 100, "PART_NUMBER", "P-3", "DESCRIPTION", "Nut");
            SmSessionClass target = ExchangeData.NewSession();
            ExchangeData.Add(target, 100, "PART_NUMBER", "P-1", "DESCRIPTION", "Bracket");
            int bolt = ExchangeData.Add(target, 100, "PART_NUMBER", "P-2", "DESCRIPTION", "Bolt");
            int nut = ExchangeData.Add(target, 100, "PART_NUMBER", "P-3", "DESCRIPTION", "Nut");
            DataExchangeControllerAdapter adapter = ExchangeData.Adapter(newSource, target);
            // The delta compares an old package of P-1 and P-2 with a new one of P-2 and P-3, so
            // only P-1 is dropped.
            DataExchangePackageDelta delta = new DataExchangePackageDelta(PublicDataExchangeFactoryManager.PublicDataExchangeFactory.NewPackageIdentifier("Delta"),
                ExchangeData.Package("Old", ExchangeData.Adapter(oldSource, target), "P-1", "P-2"), ExchangeData.Package("New", adapter, "P-2", "P-3"));

            // Only deletions are saved here: P-1 leaves the target, and P-2's changed description
            // is not checked.
            adapter.SaveDeletedDeltaObects(delta);

            ISmQuery query = target.ObjectStore.NewQuery();
            query.QueryDefinition.Roles.Add(100, "F");
            query.Run();
            Assert.Equal(2, query.QueryResult.RecordCount);
            int[] left = { query.QueryResult.GetRecord(0).get_ValueAsInteger("OBJECT_ID"), query.QueryResult.GetRecord(1).get_ValueAsInteger("OBJECT_ID") };
            Assert.Contains(bolt, left);
            Assert.Contains(nut, left);
        }

        [Fact]
        public void TwoHandlersLoadingTheSameAttributesAreRejected()
        {
            SmSessionClass source = ExchangeData.NewSession();
            ExchangeData.Add(source, 100, "PART_NUMBER", "P-1", "DESCRIPTION", "Bracket");
            // A second handler, MenusHandler, is registered in the load context for class Part.
            // Two handlers then supply Part's attributes, and loading P-1 fails.
            DataExchangeControllerAdapter adapter = ExchangeData.Adapter(source, ExchangeData.NewSession(), "MenusHandler", new[] { "Part" });

            Exception ex = Assert.Throws<Exception>(() => Package(adapter).GetObject(ExchangeData.PartId("P-1")));
            Assert.Equal("Duplicate attribute", ex.Message);
        }

        [Fact]
        public void AClassNoHandlerTreatsCannotBeLoaded()
        {
            DataExchangeControllerAdapter adapter = ExchangeData.Adapter(ExchangeData.NewSession(), ExchangeData.NewSession());
            PublicDataExchangeFactory factory = PublicDataExchangeFactoryManager.PublicDataExchangeFactory;
            bool exists;
            Exception ex = Assert.Throws<Exception>(() => adapter.GetRelatedAttributes(
                factory.NewObjectIdentifier(factory.NewClassIdentifier("Document"), new[] { "NAME" }, new object[] { "D" }), out exists));
            Assert.Equal("No attributes has been returned for class Document", ex.Message);
        }
    }
}
