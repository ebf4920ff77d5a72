/*
 * Builds an editor control factory from a lookup factory and a reference factory.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IEditorControlFactoryCreator
    {
        IEditorControlFactory Create(ILookupFactory lookupFactory, IReferenceFactory referenceFactory);
    }
}
