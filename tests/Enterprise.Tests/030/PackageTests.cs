/*
 * Checks DataExchangeController, a package of exchange objects. It must survive a binary
 * serialization round trip with its objects and their back references, keep equal identifiers as
 * one instance, and refuse a null package identifier.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Enterprise.Tests.Part072;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part030
{
    public class PackageTests
    {
        private static PublicDataExchangeFactory Factory { get { return PublicDataExchangeFactoryManager.PublicDataExchangeFactory; } }

        [Fact]
        public void APackageWithItsObjectsIsSerializedAndRead()
        {
            SmSessionClass source = ExchangeData.NewSession();
            ExchangeData.Add(source, 100, "PART_NUMBER", "P-1", "DESCRIPTION", "Bracket");
            // The GetObject call that follows is made for its effect: afterwards the package is
            // expected to hold P-1 as its only object.
            DataExchangeController package = new DataExchangeController(Factory.NewPackageIdentifier("Parts"), ExchangeData.Adapter(source, ExchangeData.NewSession()));
            package.GetObject(ExchangeData.PartId("P-1"));

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, package);
            stream.Position = 0;
            DataExchangeController read = (DataExchangeController)formatter.Deserialize(stream);

            Assert.Equal("Parts", read.Identifier.Name);
            Assert.Equal(1, read.Count);
            IDataExchangeControllerObject part = read[0];
            Assert.Equal("Part:P-1", part.ObjectIdentifier.PrimarySetString);
            Assert.Equal("Bracket", part["DESCRIPTION"].Value.Value);
            // BinaryFormatter keeps the object graph, so the object's back reference is the read
            // package itself.
            Assert.Same(read, part.DataExchangeController);
        }

        [Fact]
        public void EqualIdentifiersAreKeptOnce()
        {
            DataExchangeController package = new DataExchangeController(Factory.NewPackageIdentifier("P"), null);
            IAttributeIdentifier first = package.GetAttributeIdentifier(Factory.NewAttributeIdentifier(Factory.NewClassIdentifier("Part"), "DESCRIPTION", null), false);
            IAttributeIdentifier second = package.GetAttributeIdentifier(Factory.NewAttributeIdentifier(Factory.NewClassIdentifier("Part"), "DESCRIPTION", null), false);
            // Two equal attribute identifiers, made separately, come back as the same instance,
            // and its class identifier is the package's own instance for Part.
            Assert.Same(first, second);
            Assert.Same(package.GetClassIdentifier(Factory.NewClassIdentifier("Part")), first.ClassIdentifier);
            // A null attribute identifier yields an empty attribute identifier rather than null.
            Assert.IsAssignableFrom<IEmptyAttributeIdentifier>(package.GetAttributeIdentifier(null, false));
        }

        [Fact]
        public void APackageNeedsAnIdentifier()
        {
            Exception ex = Assert.Throws<Exception>(() => new DataExchangeController(null, null));
            // The message is matched exactly, trailing semicolon included.
            Assert.Equal("No package identifier;", ex.Message);
        }
    }
}
