/*
 * Declares a callback reporting a string value and whether it is checked.
 */
namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public delegate void ProductViewSelectionChangedEventHandler(string value, bool isChecked);


}
