using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
	/// <summary>
	/// Common use interface for property dialogs
	/// </summary>
	[Guid("DF4CA72B-A0F4-4c0b-B929-BC2F003AAB25")]
	[ComVisible(true)]
	public interface ICommonPropertyDialog
	{
		/// <summary>
		/// The dialog receives the settings object itself and can change it in place.
		/// </summary>
		[DispId(1)]
		void ShowDialog(IConfigProperties configProperties);
	}
}
