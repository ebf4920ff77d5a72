/*
 * Extends the controller adapter contract with a getter-only delta package property.
 */
#region


#endregion

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces {
    public interface IDataExchangeControllerAdapterDelta : IDataExchangeControllerAdapter {
        IDataExchangePackageDelta DeltaPackage {
            get;
        }
    }
}
