/*
 * Pairs a reader and a writer for mapping storage and forwards each call to one of them without
 * adding logic. The chosen reader and writer therefore fully determine where and how mappings are
 * kept.
 */
#region Using

using JalvoVan.Std.Bom.Maps.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
	public class MappingStorageManager : IMappingStorageManager
	{
		private readonly IMappingStorageReader reader;
		private readonly IMappingStorageWriter writer;

		public MappingStorageManager ( IMappingStorageReader reader , IMappingStorageWriter writer )
		{
			this.reader = reader;
			this.writer = writer;
		}

		#region IMappingsManager Members

		public IMappingStorage ReadMappingStorage()
		{
			return reader.ReadMappingsStorage ();
		}

		public void WriteMappingStorage ( IMappingStorage mappingStorage )
		{
			writer.WriteMappingsStorage ( mappingStorage );
		}

		#endregion
	}
}
