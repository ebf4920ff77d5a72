/*
 * Turns a plain definition into an editable wrapper over it.
 */
namespace JalvoVan.Std.Filters.Interfaces
{
	public interface IFilterDefinitionDecorator
	{
		IEditableFilterDefinition DecorateFilterDefinition(IFilterDefinition filterDefinition);
	}
}
