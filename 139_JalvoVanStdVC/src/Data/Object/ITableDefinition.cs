/*
 * Lists the column definitions of a table, either with no arguments or for a given parent class
 * and an optional parent link class.
 */
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Object
{
    public interface ITableDefinition
    {
        IList<IColumnDefinition> GetColumnsDefintions();
        IList<IColumnDefinition> GetColumnsDefintions(ISmClass smParentClass);
        IList<IColumnDefinition> GetColumnsDefintions(ISmClass smParentClass, ISmClass smParentLinkClass);
    }
}
