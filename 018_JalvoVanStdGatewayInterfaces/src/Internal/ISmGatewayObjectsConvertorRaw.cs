/*
 * COM-visible internal converter between ISmObject and raw gateway objects in both directions,
 * each taking a SmRecordList of preferences; Init receives untyped log and monitor objects.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Gateway.Interfaces.Internal
{
    [Guid("2EEBC6A9-8C96-403c-909B-C7FBC9919850")]
    [ComVisible(true)]
    public interface ISmGatewayObjectsConvertorRaw
    {
        /// <summary>
        /// This direction takes the concrete SmSession class rather than ISmSession.
        /// </summary>
        [DispId(1)] ISmObject GatewayObjectToSmObject(SmSession smSession, ISmGatewayObjectRaw gatewayObj,
                                                      SmRecordList preferences);
        [DispId(2)] void Init(object gatewayLog,object gatewayMonitor);
        [DispId(3)] ISmGatewayObjectsRaw SmObjectToGatewayObjects(ISmObject smObj,SmRecordList preferences);
    }
}
