/*
 * Logic side of the copy mapper editor, and it is also IEditable. Open receives the editable
 * mapper, both node types and their attribute definitions, and OnCopyMapperCreated reports the new
 * mapper.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface ICopyMapperEditorUILogic : IEditable
    {
        event CopyMapperCreatedEventHandler OnCopyMapperCreated;

        void Open(IEditableCopyMapper editableMapper, INodeType sourceNodeType, INodeType targetNodeType, IAttributeDefinition[] sourceAttributeDefinitions, IAttributeDefinition[] targetAttributeDefinitions);
    }
}
