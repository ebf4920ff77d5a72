namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
}
