/*
 * Collects filter definitions in insertion order and reports the whole filter as empty only when
 * every definition is empty.
 */
using System.Collections;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class Filter: IFilter
	{
		/// <summary>
		/// A single shared static instance, so definitions added to it are seen by every holder of
		/// NullFilter.
		/// </summary>
		public static Filter NullFilter = new Filter();

		private ArrayList definitions = new ArrayList();

		#region IFilter Members

		public System.Collections.IEnumerable Definitions
		{
			get 
			{
				return definitions;
			}
		}

		public void AddRange(IFilterDefinition[] filterDefinitions)
		{
			definitions.AddRange(filterDefinitions);
		}

		public void Add(IFilterDefinition definition)
		{
			definitions.Add(definition);
		}

		/// <summary>
		/// Returns true when there are no definitions, and stops at the first non-empty definition.
		/// </summary>
		public bool IsEmpty()
		{
			foreach (IFilterDefinition definition in definitions)
				if (!(definition.IsEmpty()))
					return false;

			return true;
		}
		#endregion
	}
}
