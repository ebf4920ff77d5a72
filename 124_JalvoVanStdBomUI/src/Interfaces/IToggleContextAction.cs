/*
 * A context action that also reports whether it is pressed.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
namespace JalvoVan.Std.Bom.UI.Interfaces
{
    public interface IToggleContextAction: IContextAction
    {
        bool IsPressed { get;}
    }
}
