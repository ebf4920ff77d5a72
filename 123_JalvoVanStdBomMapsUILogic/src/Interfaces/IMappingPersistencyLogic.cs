/*
 * Declares one save operation taking an editable mapping, matching SaveChangesEventHandler's
 * signature.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface IMappingPersistencyLogic
	{
		void SaveChanges(IEditableMapping editableMapping);
	}
}
