/*
 * Logic for the default value mapper editor. Open takes the editable mapper, target node type and
 * attributes, and OnDefaultValueMapperCreated reports the new mapper.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IDefaultValueMapperEditorUILogic : IEditable
    {
        event DefaultValueMapperCreatedEventHandler OnDefaultValueMapperCreated;

        void Open(IEditableDefaultValueMapper editableMapper, INodeType targetNodeType, IAttributeDefinition[] attributes);    
    }
}
