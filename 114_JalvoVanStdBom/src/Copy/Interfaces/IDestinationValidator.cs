/*
 * Declares a yes-or-no check on whether a link may be added to a destination.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
	public interface IDestinationValidator
	{
		bool CanAddToDestination( ILink linkToAdd );
	}
}
