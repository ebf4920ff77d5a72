/*
 * Declares delegates that report a new expand level and a newly chosen filter item.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ExpandLevelChangedEventHandler(int expandLevel);

    public delegate void FilterChanged(IFilterItem filterItem);

}
