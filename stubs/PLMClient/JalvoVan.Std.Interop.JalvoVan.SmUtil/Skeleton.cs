using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmUtil {
public interface ISmSessionUtil {}
[ComImport, Guid("00000000-0000-0000-0000-251103526310"), CoClass(typeof(SmSessionUtilClass))] public interface SmSessionUtil {}
public class SmSessionUtilClass : SmSessionUtil {}
public interface ISmRawSessionUtil {}
}