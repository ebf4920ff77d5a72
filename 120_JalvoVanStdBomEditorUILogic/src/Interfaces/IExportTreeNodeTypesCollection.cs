/*
 * Enumerable set of export node types with an indexer that looks a node type up by name.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportTreeNodeTypesCollection : IEnumerable<IExportTreeNodeType>
    {
        #region Properties

        IExportTreeNodeType this[string nodeTypeName]
        {
            get;
        }

        #endregion Properties
    }
}
