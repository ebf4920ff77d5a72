/*
 * Declares showing an exception that has already been turned into a string.
 */
namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IExceptionDisplayer
	{
		void	Show(string exception);
	}
}
