/*
 * Declares a mapping from a filter definition to the Type of a condition.
 */
using System;

using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom
{
	public interface IConditionTypeFactory
	{
		Type GetConditionType(IFilterDefinition filterDefinition);
	}
}
