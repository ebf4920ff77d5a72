using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmartDataModelDesigner {
public interface ISmDmdCallback {}
}