using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// Defines the operations performed by any object type control.
    /// </summary>
    public interface IObjectExternalControl : IExternalControl, ICommonStyle
    {
        /// <summary>
        /// Gets or sets the related object.
        /// </summary>
        ISmObject RelatedObject { get; set; }

        /// <summary>
        /// Gets or sets the related link object.
        /// </summary>
        ISmObject RelatedLinkObject { get; set; }

        /// <summary>
        /// Gets or sets the related node.
        /// </summary>
        ISmNode RelatedNode { get; set; }
    }
}
