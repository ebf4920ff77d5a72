/*
 * Exposes only a read-only mapping name.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.MappingDetailsControl
{
	public interface IMappingDetails
	{
		string MappingName { get; }
	}
}
