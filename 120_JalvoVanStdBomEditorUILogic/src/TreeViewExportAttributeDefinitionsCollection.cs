/*
 * Indexes export attribute definitions by id, wrapping each display attribute definition in a
 * TreeViewExportAttributeDefinition when the collection is built. Id lookups serve the attribute
 * collections of nodes and links, and enumeration yields the wrapped definitions from the
 * dictionary's values.
 */
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using System.Collections.Generic;
using System.Collections;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportAttributeDefinitionsCollection : IExportAttributeDefinitionsCollection
    {
        private readonly Dictionary<string, IExportAttributeDefinition> attributeDefinitions = new Dictionary<string, IExportAttributeDefinition>();

        public TreeViewExportAttributeDefinitionsCollection(IEnumerable<IDisplayAttributeDefinition> displayAttributeDefinitions)
        {
            IExportAttributeDefinition attributeDefinition;

            foreach (IDisplayAttributeDefinition displayAttributeDefinition in displayAttributeDefinitions)
            {
                attributeDefinition = new TreeViewExportAttributeDefinition(displayAttributeDefinition);
                // Two definitions with the same id make Dictionary.Add throw ArgumentException, so
                // ids must be unique.
                attributeDefinitions.Add(displayAttributeDefinition.Id, attributeDefinition);
            }
        }

        public IExportAttributeDefinition this[string attributeId]
        {
            // An unknown id throws KeyNotFoundException.
            get { return attributeDefinitions[attributeId]; }
        }

        #region IEnumerable<IExportAttributeDefinition> Members

        IEnumerator<IExportAttributeDefinition> IEnumerable<IExportAttributeDefinition>.GetEnumerator()
        {
            return attributeDefinitions.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Both enumerators go through the generic one, so they yield the same sequence.
            return ((IEnumerable<IExportAttributeDefinition>)this).GetEnumerator();
        }

        #endregion
    }
}
