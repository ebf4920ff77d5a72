using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter {
public interface ISmRawCustomFilter {}
}