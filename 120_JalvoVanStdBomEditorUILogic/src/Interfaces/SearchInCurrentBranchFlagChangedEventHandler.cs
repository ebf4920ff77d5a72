/*
 * Handler receiving the new checked state of the current-branch search option.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void SearchInCurrentBranchFlagChangedEventHandler(bool isChecked);
}
