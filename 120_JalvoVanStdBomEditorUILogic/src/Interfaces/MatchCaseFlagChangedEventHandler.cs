/*
 * Handler receiving the new checked state of the match-case option.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void MatchCaseFlagChangedEventHandler(bool isChecked);
}
