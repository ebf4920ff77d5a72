/*
 * Contract for translating a string keyed by namespace, appendix and id, or a WinForms control,
 * plus a generic overload for types with a parameterless constructor.
 */
using System.Windows.Forms;
using JalvoVan.Std.Common.CAB.JalvoVan.Attributes;

namespace JalvoVan.Std.Common.CAB.JalvoVan.Interfaces
{
    public interface INLSService
    {
        string Translate(string nameSpace, string Appendix, string id);
        void Translate(Control control, string nameSpace, string appendix);

        T Translate<T>() where T : new();
    }
}
