/*
 * Builds an export attribute definition from a display attribute definition by reading its id,
 * name parts, type and underlying definition once, at construction. Later changes to the display
 * definition's id, name or type are not seen here.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportAttributeDefinition : IExportAttributeDefinition
    {
        private readonly string id;
        private readonly string name;
        private readonly AttributeTypeEnum type;
        private readonly IAttributeDefinition attributeDefinition;

        public TreeViewExportAttributeDefinition(IDisplayAttributeDefinition displayAttributeDefinition)
        {
            attributeDefinition = displayAttributeDefinition.AttributeDefinition;
            id = displayAttributeDefinition.Id;
            // Display name and symbol are joined with no separator, e.g. "Length" and "mm" give
            // "Lengthmm"; a null part adds nothing.
            name = displayAttributeDefinition.DisplayName + displayAttributeDefinition.DisplaySymbol;
            type = displayAttributeDefinition.AttributeType;
        }

        public string Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public AttributeTypeEnum Type
        {
            get { return type; }
        }

        public IAttributeDefinition AttributeDefinition
        {
            get { return attributeDefinition; }
        }
    }
}
