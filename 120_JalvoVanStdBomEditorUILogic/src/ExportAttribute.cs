/*
 * Pairs one export attribute definition with the value read for it, both fixed at construction and
 * read-only; ExportAttributesCollection creates one of these per definition of a node or link.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// Represents an export attribute.
	/// </summary>
	internal class ExportAttribute : IExportAttribute
	{
		private readonly IExportAttributeDefinition attributeDefinition;
		private readonly object attributeValue;

		public ExportAttribute(IExportAttributeDefinition attributeDefinition, object attributeValue)
		{
			this.attributeDefinition = attributeDefinition;
			this.attributeValue = attributeValue;
		}

		public IExportAttributeDefinition AttributeDefinition
		{
			get { return attributeDefinition; }
		}

		public object Value
		{
			get { return attributeValue; }
		}
	}
}
