/*
 * Fills an allocation cache from a given cache source.
 */
namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
	public interface IAllocationCache
	{
		void LoadCache(ICacheSource cacheSource);
	}
}
