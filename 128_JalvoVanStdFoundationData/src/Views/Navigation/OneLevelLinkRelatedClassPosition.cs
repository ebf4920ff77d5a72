/*
 * Which side of a one-level link a related class occupies.
 */
namespace JalvoVan.Std.Foundation.Data.Views.Navigation
{
	public enum OneLevelLinkRelatedClassPosition
	{
		First,
		Second
	}
}
