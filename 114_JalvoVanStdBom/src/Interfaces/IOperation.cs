/*
 * Declares an operation identified only by its read-only name.
 */
namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IOperation
	{
		string Name{get;}
	}
}
