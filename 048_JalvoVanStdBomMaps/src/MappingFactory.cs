/*
 * Builds Mapping objects that all share the schema given at construction, which is null when only
 * the identifier was supplied. One Create overload draws a fresh identifier from the injected
 * IMappingIdentifier; the other takes the caller's identifier.
 */
#region Using

using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
	public class MappingFactory : IMappingFactory
	{
		private readonly INodeStorageSchema nodeStorageSchema;
		private readonly IMappingIdentifier mappingIdentifier;

		public MappingFactory ( IMappingIdentifier mappingIdentifier )
		{
			this.mappingIdentifier = mappingIdentifier;
		}

		public MappingFactory ( IMappingIdentifier mappingIdentifier , INodeStorageSchema nodeStorageSchema )
			: this ( mappingIdentifier )
		{
			this.nodeStorageSchema = nodeStorageSchema;
		}

		#region IMappingFactory Members

		public IMapping Create ( string mappingName )
		{
			return new Mapping ( mappingName , mappingIdentifier.GetIdentifier() , nodeStorageSchema );
		}

		public IMapping Create ( string mappingName , string identifier )
		{
			return new Mapping ( mappingName , identifier , nodeStorageSchema );
		}

		#endregion
	}
}
