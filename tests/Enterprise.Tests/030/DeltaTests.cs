/*
 * Compares two small parts packages with DataExchangePackageDelta and checks the result in both
 * compare directions, and again after a binary serialization round trip. Delta builds each package
 * from its own in-memory session through ExchangeData, so old and new objects live in separate
 * sessions and are looked up through ExchangeData.PartId. The checks follow one part of each kind:
 * P-1 removed, P-2 changed, P-3 added and P-4 unchanged.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Enterprise.Tests.Part072;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Xunit;

namespace Enterprise.Tests.Part030
{
    public class DeltaTests
    {
        /// <summary>Old: P-1, P-2 (Bolt, Steel), P-4; new: P-2 (Bolt M8, Steel), P-3, P-4 unchanged.</summary>
        private static DataExchangePackageDelta Delta()
        {
            SmSessionClass oldSource = ExchangeData.NewSession();
            int steel = ExchangeData.Add(oldSource, 101, "NAME", "Steel");
            ExchangeData.Add(oldSource, 100, "PART_NUMBER", "P-1", "DESCRIPTION", "Bracket");
            ExchangeData.Add(oldSource, 100, "PART_NUMBER", "P-2", "DESCRIPTION", "Bolt", "MATERIAL", steel);
            ExchangeData.Add(oldSource, 100, "PART_NUMBER", "P-4", "DESCRIPTION", "Washer");
            SmSessionClass newSource = ExchangeData.NewSession();
            ExchangeData.Add(newSource, 101, "NAME", "Aluminium");
            // Aluminium goes in first, so Steel is not the first object here as it is in the old
            // session; the changed P-2 is still expected to carry only its description.
            steel = ExchangeData.Add(newSource, 101, "NAME", "Steel");
            ExchangeData.Add(newSource, 100, "PART_NUMBER", "P-2", "DESCRIPTION", "Bolt M8", "MATERIAL", steel);
            ExchangeData.Add(newSource, 100, "PART_NUMBER", "P-3", "DESCRIPTION", "Nut");
            ExchangeData.Add(newSource, 100, "PART_NUMBER", "P-4", "DESCRIPTION", "Washer");
            return new DataExchangePackageDelta(PublicDataExchangeFactoryManager.PublicDataExchangeFactory.NewPackageIdentifier("Delta"),
                ExchangeData.Package("Old", ExchangeData.Adapter(oldSource, ExchangeData.NewSession()), "P-1", "P-2", "P-4"),
                ExchangeData.Package("New", ExchangeData.Adapter(newSource, ExchangeData.NewSession()), "P-2", "P-3", "P-4"));
        }

        [Fact]
        public void EachDirectionHoldsTheAddedChangedAndRemovedObjects()
        {
            DataExchangePackageDelta delta = Delta();

            Assert.Equal("Old", delta.OldPackageIdentifier.Name);
            // Each direction holds three objects. Old to new has P-3 added, P-2 changed and P-1
            // removed; new to old holds the reverse. That gives 3 + 3 = 6, and P-4 is in neither.
            Assert.Equal(6, delta.Count);
            Assert.Null(delta.GetMappedDeltaObject(ExchangeData.PartId("P-4"), CompareDirectionEnum.OldToNew));
            IDataExchangePackageDeltaObject added = delta.GetMappedDeltaObject(ExchangeData.PartId("P-3"), CompareDirectionEnum.OldToNew);
            Assert.Equal(SaveObjectAction.Created, added.SaveObjectAction);
            Assert.Equal(3, added.AttributesCount);
            Assert.Equal("Nut", added["DESCRIPTION"].Value);
            IDataExchangePackageDeltaObject changed = delta.GetMappedDeltaObject(ExchangeData.PartId("P-2"), CompareDirectionEnum.OldToNew);
            Assert.Equal(SaveObjectAction.Modified, changed.SaveObjectAction);
            // Only DESCRIPTION, the attribute that changed, is held; MATERIAL names Steel on both
            // sides.
            Assert.Equal(1, changed.AttributesCount);
            Assert.Equal("Bolt M8", changed["DESCRIPTION"].Value);
            // The opposite direction holds the old value of the same attribute.
            Assert.Equal("Bolt", delta.GetMappedDeltaObject(ExchangeData.PartId("P-2"), CompareDirectionEnum.NewToOld)["DESCRIPTION"].Value);
            IDataExchangePackageDeltaObject removed = delta.GetMappedDeltaObject(ExchangeData.PartId("P-1"), CompareDirectionEnum.OldToNew);
            Assert.Equal(SaveObjectAction.Destroy, removed.SaveObjectAction);
            // A part removed going old to new also has Destroy as its deleted-object action, while
            // P-3, removed going new to old, has NoSave there.
            Assert.Equal(SaveObjectAction.Destroy, removed.DeletedDeltaSaveObjectAction);
            Assert.Equal(SaveObjectAction.Created, delta.GetMappedDeltaObject(ExchangeData.PartId("P-1"), CompareDirectionEnum.NewToOld).SaveObjectAction);
            IDataExchangePackageDeltaObject removedBack = delta.GetMappedDeltaObject(ExchangeData.PartId("P-3"), CompareDirectionEnum.NewToOld);
            Assert.Equal(SaveObjectAction.Destroy, removedBack.SaveObjectAction);
            Assert.Equal(SaveObjectAction.NoSave, removedBack.DeletedDeltaSaveObjectAction);
        }

        [Fact]
        public void ADeltaPackageIsSerializedAndRead()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, Delta());
            // Serialize leaves the stream at its end, so it is rewound for Deserialize to read
            // from the first byte.
            stream.Position = 0;
            DataExchangePackageDelta read = (DataExchangePackageDelta)formatter.Deserialize(stream);

            Assert.Equal("New", read.NewPackageIdentifier.Name);
            Assert.Equal(6, read.Count);
            IDataExchangePackageDeltaObject removed = read.GetMappedDeltaObject(ExchangeData.PartId("P-1"), CompareDirectionEnum.OldToNew);
            Assert.Equal(SaveObjectAction.Destroy, removed.DeletedDeltaSaveObjectAction);
            // The removed object keeps its old attribute values through the round trip.
            Assert.Equal("Bracket", removed["DESCRIPTION"].Value);
            // BinaryFormatter keeps the object graph, so the object's back reference is the read
            // delta itself.
            Assert.Same(read, removed.DataExchangePackage);
        }
    }
}
