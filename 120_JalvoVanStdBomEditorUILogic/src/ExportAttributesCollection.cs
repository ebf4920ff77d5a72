/*
 * Reads a node's attribute values once, at construction. For each export definition it reads
 * node.Attributes by the definition's Id and stores an ExportAttribute under that Id. Later reads
 * return these stored values and do not go back to the node.
 */
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// Represenst export attribute collection.
	/// </summary>
	internal class ExportAttributesCollection : IExportAttributesCollection
	{
		private readonly IDictionary<string, IExportAttribute> attributes = 
			new Dictionary<string, IExportAttribute>();

		public ExportAttributesCollection(IEnumerable<IExportAttributeDefinition> definitions, INode node)
		{
			foreach (IExportAttributeDefinition definition in definitions)
			{
				IExportAttribute attribute = new ExportAttribute(definition, node.Attributes[definition.Id]);
				// A repeated Id among the definitions makes Dictionary.Add throw.
				attributes.Add(definition.Id, attribute);
			}
		}

		public object this[string attributeId]
		{
			// Returns just the value rather than the ExportAttribute; an Id with no definition
			// throws KeyNotFoundException.
			get { return attributes[attributeId].Value; }
		}

		#region IEnumerable<IExportAttribute> Members

		IEnumerator<IExportAttribute> IEnumerable<IExportAttribute>.GetEnumerator()
		{
			return attributes.Values.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return ((IEnumerable<IExportAttribute>)this).GetEnumerator();
		}

		#endregion
	}
}
