/*
 * Display mode choices; DisplayAttributes is zero, so it is the default.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    internal enum DisplayMode
    {
        DisplayAttributes = 0,
        Custom,
        Projection
    };
}
