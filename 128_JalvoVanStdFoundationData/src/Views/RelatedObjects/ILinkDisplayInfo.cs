/*
 * Identifies a displayed link by its link class id and direction.
 */
using JalvoVan.Std.Foundation.Data.Relation;

namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface ILinkDisplayInfo
	{
		short LinkClassId { get; set; }
		Direction LinkDirection { get; set; }
	}
}
