/*
 * Data control for an external control, carrying a custom data string.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IExternalControl : IDataControl
    {
        string CustomData { get; set; }
    }
}
