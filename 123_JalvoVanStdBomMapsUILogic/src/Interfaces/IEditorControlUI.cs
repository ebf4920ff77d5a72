/*
 * Editor for one attribute value: Setup configures it for an attribute definition, and it raises
 * OnDefaultValueChanged with the entered value.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IEditorControlUI
    {
        event DefaultValueChangedEventHandler OnDefaultValueChanged;

        void Setup(IAttributeDefinition attributeDefinition);
    }
}
