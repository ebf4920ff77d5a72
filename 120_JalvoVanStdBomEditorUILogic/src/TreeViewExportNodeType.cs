/*
 * Describes a kind of export tree node by its name and the attribute definitions its nodes carry,
 * both fixed at construction. TreeViewExportNode builds each node's attribute collection from
 * AttributeDefinitions, and TreeViewExportNodeTypesCollection stores each type under its Name.
 */
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportNodeType : IExportTreeNodeType
    {
        private readonly string name;
        private readonly IExportAttributeDefinitionsCollection attributeDefinitions;

        public TreeViewExportNodeType(string name, IExportAttributeDefinitionsCollection attributeDefinitions)
        {
            this.name = name;
            this.attributeDefinitions = attributeDefinitions;
        }

        #region IExportTreeNodeType Members

        public string Name
        {
            get { return name; }
        }

        public IExportAttributeDefinitionsCollection AttributeDefinitions
        {
            get { return attributeDefinitions; }
        }

        #endregion
    }
}
