/*
 * Builds, once at construction, a lookup of export definitions keyed by attribute name from a
 * data-layer definition collection. Each source definition is wrapped in an
 * ExportAttributeDefinition. The indexer finds one definition by that name, and both enumerators
 * yield the wrapped definitions.
 */
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// Represents an export attribute definitions collection.
	/// </summary>
	internal class ExportAttributeDefinitionsCollection : IExportAttributeDefinitionsCollection
	{
        private readonly IDictionary<string, IExportAttributeDefinition> exportAttributeDefinitions =
            new Dictionary<string, IExportAttributeDefinition>(); 

		public ExportAttributeDefinitionsCollection(IAttributeDefinitionCollection attributeDefinitions)
		{
			foreach (IAttributeDefinition attributeDefinition in attributeDefinitions)
			{
                IExportAttributeDefinition exportAttributeDefinition = new ExportAttributeDefinition(attributeDefinition);
				// Dictionary.Add throws if two source definitions share a name, so construction
				// fails on duplicates.
				exportAttributeDefinitions.Add(attributeDefinition.Name, exportAttributeDefinition);
			}
		}

		public IExportAttributeDefinition this[string attributeId]
		{
            // An unknown name throws KeyNotFoundException rather than returning null.
            get { return exportAttributeDefinitions[attributeId]; }
		}

		#region IEnumerable<IExportAttributeDefinition> Members

		IEnumerator<IExportAttributeDefinition> IEnumerable<IExportAttributeDefinition>.GetEnumerator()
		{
			return exportAttributeDefinitions.Values.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			// The non-generic enumerator reuses the explicit generic one, so both yield the same
			// values.
			return ((IEnumerable<IExportAttributeDefinition>)this).GetEnumerator();
		}

		#endregion
	}
}
