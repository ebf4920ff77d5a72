/*
 * Keeps export node types keyed by name. They are added one at a time through AddTreeNodeType and
 * read back by name or by enumeration. ExportTreeLinkType holds two of these, one for parent types
 * and one for child types.
 */
using System.Collections.Generic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using System.Collections;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// Represents a tree node types collection.
    /// </summary>
    internal class ExportTreeNodeTypesCollection : IExportTreeNodeTypesCollection
    {
        private readonly IDictionary<string, IExportTreeNodeType> nodeTypes = new Dictionary<string, IExportTreeNodeType>(); 

        public IExportTreeNodeType this[string nodeTypeName]
        {
            // An unknown name throws KeyNotFoundException.
            get { return nodeTypes[nodeTypeName]; }
        }

        #region IEnumerable<IExportTreeNodeType> Members

        IEnumerator<IExportTreeNodeType> IEnumerable<IExportTreeNodeType>.GetEnumerator()
        {
            return nodeTypes.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable<IExportTreeNodeType>)this).GetEnumerator();
        }

        #endregion

        public void AddTreeNodeType(IExportTreeNodeType treeNodeType)
        {
            // Adding a second type with the same name throws, because Dictionary.Add rejects
            // duplicate keys.
            nodeTypes.Add(treeNodeType.Name, treeNodeType);
        }
    }
}
