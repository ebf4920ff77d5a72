using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Filters.Interfaces
{
	/// <summary>
	/// A filter definition edited on a copy: ApplyChanges writes the edits to the wrapped
	/// definition, CancelChanges reads them back from it.
	/// </summary>
	public interface IEditableFilterDefinition : IFilterDefinition, IEditable
	{
	}
}
