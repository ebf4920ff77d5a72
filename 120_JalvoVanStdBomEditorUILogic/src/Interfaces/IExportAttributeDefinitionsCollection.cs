/*
 * Enumerable set of export attribute definitions that also looks up a single definition by its
 * attribute id string.
 */
using System.Collections.Generic;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportAttributeDefinitionsCollection : IEnumerable<IExportAttributeDefinition>
	{
        #region Properties

        IExportAttributeDefinition this[string attributeId]
        {
            get;
        }

        #endregion Properties
    }
}
