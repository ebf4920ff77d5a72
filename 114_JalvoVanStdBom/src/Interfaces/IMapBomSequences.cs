/*
 * Extends ISequences with a check on whether a named sequence exists.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IMapBomSequences : ISequences
	{
		bool SequenceExists( string sequenceName );
	}
}
