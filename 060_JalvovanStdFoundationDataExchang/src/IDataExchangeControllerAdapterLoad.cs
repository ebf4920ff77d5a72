#region

using System.Threading;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

#endregion

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces {
    /// <summary>
    /// Loading contract; the attribute order returned by GetRelatedAttributes is the order the fill
    /// methods must keep in the controller object.
    /// </summary>
    public interface IDataExchangeControllerAdapterLoad : IDataExchangeControllerAdapter {
        /// <returns>Attributes without values (files no contents) if object is new (isObjectExists = false)</returns>
        IBaseAttributesList GetRelatedAttributes(IObjectIdentifier objectIdentifier, out bool isObjectExists);


        /// <summary>
        /// Fill controllerObject by all atrributes from BAS level in order defined by GetRelatedAttributes.
        /// Arrange attributes in controllerObject.Attributes in the same order as at ControllerObject
        /// </summary>
        /// <param name="controllerObject"></param>
        /// <param name="objectIdentifier"></param>
        void FillDataExchangeControllerObjectAttributes(IDataExchangeControllerObject controllerObject,
            IObjectIdentifier objectIdentifier);

        /// <summary>
        /// Fill controllerObject by all atrributes from BAS level in order defined by GetRelatedAttributes.
        /// Arrange attributes in controllerObject.Attributes in the same order as at ControllerObject
        /// </summary>
        /// <param name="controllerObject"></param>
        void RetrieveAllAttibutes(IDataExchangeControllerObject controllerObject);

        /// <summary>
        /// Should be signaled when current ThreadPool task finished execution.
        /// The signaling should be done at exit of a thread callback method (or a .NET thread proc) 
        /// right before this thread exit routine. 
        /// 
        /// Owner of DataExchanegControllerAdapter should wait for this signal before saving dataexchange.
        /// </summary>
         ManualResetEvent ThreadPoolResolveValuesFinishedEvent { get; }
        
    }
}
