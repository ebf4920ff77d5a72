/*
 * Declares a factory method that returns an IBomNodeDesignator.
 */
namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IBomNodeCompareFactory
	{
		IBomNodeDesignator GetNodeDesignator();
	}
}
