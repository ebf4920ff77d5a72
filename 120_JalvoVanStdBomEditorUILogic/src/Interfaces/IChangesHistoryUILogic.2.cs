namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
}
