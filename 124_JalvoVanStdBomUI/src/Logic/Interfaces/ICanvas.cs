/*
 * Declares a surface onto which IControl instances can be added.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public interface ICanvas
    {
        void AddControl(IControl control);
    }
}
