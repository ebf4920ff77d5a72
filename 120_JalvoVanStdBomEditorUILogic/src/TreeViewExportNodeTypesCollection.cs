/*
 * Holds export tree node types keyed by name. The collection starts empty and grows only through
 * AddTreeNodeType, and both enumerators yield the stored types.
 */
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using System.Collections.Generic;
using System.Collections;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportNodeTypesCollection : IExportTreeNodeTypesCollection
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
            // Name is the key, so adding a second type with the same name makes Dictionary.Add
            // throw ArgumentException.
            nodeTypes.Add(treeNodeType.Name, treeNodeType);
        }
    }
}
