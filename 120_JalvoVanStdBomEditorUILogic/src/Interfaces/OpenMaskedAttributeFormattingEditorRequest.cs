/*
 * Handler requesting the formatting editor for one masked display attribute definition.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void OpenMaskedAttributeFormattingEditorRequest(IMaskedDisplayAttributeDefinition maskedDisplayAttributeDefinition);
}
