/*
 * Builds an EditorControlFactory by passing the given lookup and reference factories straight to
 * its constructor, without checking either.
 */
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    public class EditorControlFactoryCreator : IEditorControlFactoryCreator
    {
        public IEditorControlFactory Create(ILookupFactory lookupFactory, IReferenceFactory referenceFactory)
        {
            return new EditorControlFactory(lookupFactory, referenceFactory);
        }
    }
}
