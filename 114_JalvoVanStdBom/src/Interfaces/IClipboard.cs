/*
 * Declares getting and setting the array of nodes held by a clipboard.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IClipboard
	{
		INode[] GetNodes();

		void SetNodes( INode[] nodes );
	}

}
