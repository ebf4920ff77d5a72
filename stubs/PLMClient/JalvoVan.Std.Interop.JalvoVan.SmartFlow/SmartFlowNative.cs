// Stand-in for the PLM client's SmartFlow interop assembly (its native namespace SmartFlowNative). The callers import this namespace but use none
// of its types; the stand-in holds no more than the namespace.
namespace JalvoVan.Std.Interop.JalvoVan.SmartFlow.SmartFlowNative
{
    internal static class TypeLibrary { }
}
