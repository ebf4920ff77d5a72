// Data-exchange package formatter (missing from the checkout, written from 030's calls): the
// serialization context that package items are written and read with.
using Jalvovan.Std.Foundation.DataExchangePackages.Formatter.Objects;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.Formatter.Objects
{
    public class PackageSerializationContext : IPackageSerializationContext { }
}

namespace Jalvovan.Std.Foundation.DataExchangePackages.Formatter
{
    public static class GlobalObjects
    {
        public static IPackageSerializationContext packageSerializationContext = new PackageSerializationContext();
    }
}
