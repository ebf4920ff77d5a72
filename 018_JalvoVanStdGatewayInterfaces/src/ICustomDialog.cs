using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
	/// <summary>
	/// Common interface for dialogs used by outbound gateway connector to display
	/// property dialog for specific cell. This interface should be used if cell type
	/// is DataTypeEnum.dtCustom.
	/// </summary>
	[Guid("33901CAB-0B88-49e7-89DE-761EA37675FE")]
	[ComVisible(true)]
	public interface ICustomDialog
	{
		/// <summary>
		/// For cells of custom type; the boolean tells the caller whether the dialog was accepted.
		/// </summary>
		[DispId(1)] bool ShowDialog();
	}
}
