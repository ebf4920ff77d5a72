/*
 * Defines link direction and link grouping choices, and a link description that names its source
 * class, its link class and the direction followed.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Foundation.Data.Queries;

namespace JalvoVan.Std.VC.Data.Object
{
    public enum LinkDirection
    {
        /// <summary>
        /// Both is zero, so a default LinkDirection value means both directions.
        /// </summary>
        Both = 0,
        Normal,
        Reverse
    };

    public enum LinkGroupEnum
    {
        None = 0,
        HierarchicalLinks,
        Links,
        GeneralLinks,
        CFO
    }

    public interface IGeneralLinkInfo : ILinkInfo
    {
        ISmClass SourceClass { get; }
        ISmClass LinkClass { get; }
        LinkDirection LinkDirection { get; }
    }
}
