/*
 * Parameterless handler raised for a show action, carrying no data.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ShowEventHandler();

}
