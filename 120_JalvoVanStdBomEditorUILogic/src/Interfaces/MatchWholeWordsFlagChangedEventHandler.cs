/*
 * Handler receiving the new checked state of the whole-word matching option.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void MatchWholeWordsFlagChangedEventHandler(bool isChecked);
}
