// Stand-in for the PLM client's JalvoVan.Std.Interop.JalvoVan.SmApplic.V531 interop assembly (a later version of its type library). The callers import this namespace but use none
// of its types; the stand-in holds no more than the namespace.
namespace JalvoVan.Std.Interop.JalvoVan.SmApplic.V531
{
    internal static class TypeLibrary { }
}
