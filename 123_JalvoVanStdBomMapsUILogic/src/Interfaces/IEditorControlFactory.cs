/*
 * Creates the editor control that fits a given attribute definition.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IEditorControlFactory
    {
        IEditorControlUI CreateEditorControl(IAttributeDefinition attributeDefinition);
    }
}
