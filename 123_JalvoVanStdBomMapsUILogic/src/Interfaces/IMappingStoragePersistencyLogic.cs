/*
 * Declares one save operation that takes a whole mapping storage rather than one mapping.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IMappingStoragePersistencyLogic
	{
		void SaveChanges(IMappingStorage mappingStorage);
    }
}
