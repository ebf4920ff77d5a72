// Stand-in for the PLM client's JalvoVan.Std.Interop.JalvoVan.SmField interop assembly. The callers import this namespace but use none
// of its types; the stand-in holds no more than the namespace.
namespace JalvoVan.Std.Interop.JalvoVan.SmField
{
    internal static class TypeLibrary { }
}
