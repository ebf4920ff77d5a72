/*
 * Control contract for a button with settable text.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IButton : IControl
    {
        string Text { get; set; }
    }
}
