/*
 * Handler receiving the new value to find as a string.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ValueToFindChangedEventHandler(string newValue);

}
