using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore {
public interface ISmGatewayObjectRaw {}
public interface ISmGatewayObjectsRaw {}
[ComImport, Guid("00000000-0000-0000-0000-729320679478"), CoClass(typeof(SmGatewayObjectsStoreClass))] public interface SmGatewayObjectsStore {}
public class SmGatewayObjectsStoreClass : SmGatewayObjectsStore {}
}