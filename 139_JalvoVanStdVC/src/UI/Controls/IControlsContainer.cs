/*
 * Control that holds a collection of child controls.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IControlsContainer : IControl
    {
        IControlCollection Controls { get; }
    }
}
