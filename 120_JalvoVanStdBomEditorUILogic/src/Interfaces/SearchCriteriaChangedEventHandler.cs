/*
 * Handler receiving the new search criteria as a single string.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void SearchCriteriaChangedEventHandler(string searchCriteria);
}
