/*
 * Handler receiving the new checked state of the visible-parts-only option.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void VisiblePartsOnlyFlagChangedEventHandler(bool isChecked);
}
