// Stand-in for the PLM client's JalvoVan.Std.Interop.JalvoVan.SmCommon interop assembly. The callers import this namespace but use none
// of its types; the stand-in holds no more than the namespace.
namespace JalvoVan.Std.Interop.JalvoVan.SmCommon
{
    internal static class TypeLibrary { }
}
