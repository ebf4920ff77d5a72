/*
 * Read-only description of an export attribute: an identifier string, a name string and an
 * attribute type enum value.
 */
using System;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportAttributeDefinition
	{
        #region Properties

        string Id
        {
            get;
        }

        string Name
        {
            get;
        }

        AttributeTypeEnum Type
        {
            get;
        }

        #endregion Properties
    }
}
