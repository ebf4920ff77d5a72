/*
 * Takes an editable mapping through SetMapping, opens the editor, and raises save and
 * mapping-changed events.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IEditMappingUILogic
    {
        void SetMapping(IEditableMapping editedMapping);

        void Open();

        event SaveChangesEventHandler OnSaveChanges;

        event MappingChangedEventHandler OnMappingChanged;
    }
}
