// Stand-in for the PLM client's JalvoVan.Std.Interop.JalvoVan.SmGUISrv.V522 interop assembly (a later version of its type library). The callers import this namespace but use none
// of its types; the stand-in holds no more than the namespace.
namespace JalvoVan.Std.Interop.JalvoVan.SmGUISrv.V522
{
    internal static class TypeLibrary { }
}
