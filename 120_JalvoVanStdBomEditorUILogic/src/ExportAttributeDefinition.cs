/*
 * Wraps a data-layer attribute definition for export, reading its name and type from it on every
 * access.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// Represents an export attribute definition.
	/// </summary>
	internal class ExportAttributeDefinition : IExportAttributeDefinition
	{
        private readonly IAttributeDefinition attributeDefinition;

		public ExportAttributeDefinition(IAttributeDefinition attributeDefinition)
		{
            this.attributeDefinition = attributeDefinition;
		}

		/// <summary>
		/// Returns the definition's name, the same value as Name; the export collections key by
		/// this Id and use it to look up a node's attribute values.
		/// </summary>
		public string Id
		{
            get { return attributeDefinition.Name; }
		}

		public string Name
		{
            get { return attributeDefinition.Name; }
		}

		public AttributeTypeEnum Type
		{
			get { return this.attributeDefinition.AttributeType.Type; }
		}
	}
}
