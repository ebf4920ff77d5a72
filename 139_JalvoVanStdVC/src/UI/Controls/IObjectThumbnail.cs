/*
 * Internal contract for a thumbnail that adds a settable related object.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IObjectThumbnail : IThumbnail
    {
        ISmObject RelatedObject { get; set; }
    }
}
