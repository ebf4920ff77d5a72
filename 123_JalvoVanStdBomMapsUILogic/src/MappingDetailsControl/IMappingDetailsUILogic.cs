/*
 * Shows details for one mapping. A delegate carrying a newly selected mapping is declared
 * alongside it.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.MappingDetailsControl
{
	public delegate void MappingSelectionChangedEventHandler(IMapping selectedMapping);

	public interface IMappingDetailsUILogic
	{
		void ShowMappingDetails(IMapping mapping);
	}
}
