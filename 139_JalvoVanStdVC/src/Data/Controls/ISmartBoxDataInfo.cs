/*
 * Reports which SmartBoxType a smart box holds: inbox, sent, completed or deleted.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Controls
{
	public interface ISmartBoxDataInfo
	{
		SmartBoxType BoxType { get; }
	}
}
