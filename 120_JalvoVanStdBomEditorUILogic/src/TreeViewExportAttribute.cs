/*
 * Pairs an export attribute definition with one value, both fixed at construction and exposed
 * read-only. TreeViewExportAttributesCollection builds one of these for each definition when it is
 * first enumerated.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportAttribute : IExportAttribute
    {
        private readonly IExportAttributeDefinition attributeDefinition;
        private readonly object value;

        public TreeViewExportAttribute(IExportAttributeDefinition attributeDefinition, object value)
        {
            this.attributeDefinition = attributeDefinition;
            // The value is stored as given, including null.
            this.value = value;
        }

        public IExportAttributeDefinition AttributeDefinition
        {
            get { return attributeDefinition; }
        }

        public object Value
        {
            get { return value; }
        }
    }
}
