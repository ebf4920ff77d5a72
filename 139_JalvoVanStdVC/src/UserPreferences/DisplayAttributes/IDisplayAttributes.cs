/*
 * Exposes a class attribute collection and a separator string, both read-only to callers.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.UserPreferences.DisplayAttributes
{
	internal interface IDisplayAttributes
	{
		ISmClassAttributes Attributes
		{
			get;
		}
		string AttributesSeperator
		{
			get;
		}
	}
}
