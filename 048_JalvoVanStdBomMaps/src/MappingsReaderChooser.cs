/*
 * Chooses which mapping storage manager to use, and in every case returns the first argument and
 * ignores the second.
 */
#region Using

using JalvoVan.Std.Bom.Maps.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
	public class MappingsReaderChooser : IMappingsManagerChooser
	{
		#region IMappingsManagerChooser Members

		public IMappingStorageManager GetManager ( IMappingStorageManager mappingStorageManager1 , IMappingStorageManager mappingStorageManager2 )
		{
			return mappingStorageManager1;
		}

		#endregion
	}
}
