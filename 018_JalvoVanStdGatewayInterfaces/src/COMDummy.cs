/*
 * Sealed, COM-visible class whose only member is an empty public constructor.
 */
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
    [ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("367C8F8C-35CE-402b-B70E-7B5D956DD837")]
	public sealed class COMDummy
	{	
		public COMDummy()
		{
	
		}
 
	}
}
