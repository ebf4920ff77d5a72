/*
 * Public or private override scope; RelatedObjects declares its own identical, separate
 * OverrideLevel type.
 */
namespace JalvoVan.Std.Foundation.Data.Views.Navigation
{
	public enum OverrideLevel
	{
		Public,
		Private
	}
}

namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public enum OverrideLevel
	{
		Public,
		Private
	}
}
