/*
 * Enumerable set of export attributes whose indexer returns an attribute's value, untyped, by
 * attribute id.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportAttributesCollection : IEnumerable<IExportAttribute>
    {
        #region Properties

        object this[string attributeId]
        {
            get;
        }

        #endregion Properties
    }
}
