/*
 * Sets a pending-editing mark on one node mapping; the call that removes it takes no argument.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface INodeMappingContext
	{
		void MarkAsPendingForEditing(INodeMapping nodeMapping);
		void RemovePendingEditingMark();
	}
}
